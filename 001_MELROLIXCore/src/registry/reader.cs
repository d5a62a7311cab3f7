using Microsoft.Win32;

namespace MELROLIX.Core.registry
{
	/// <summary>
	/// Summary description for registryreader.
	/// </summary>
	public class reader
	{
		/// <summary>
		/// CreateSubKey opens the key and creates it when absent, so reading has the side effect of
		/// making empty keys; a missing value returns null, and a non-string value throws on the
		/// cast.
		/// </summary>
		public static string readLocalMachineRegistryKey(string keylocation, string keyname)
		{
			RegistryKey rkStore = (Registry.LocalMachine).CreateSubKey(keylocation);
			return (string)rkStore.GetValue(keyname);
		}

		public static string readClassesRootRegistryKey(string keylocation, string keyname)
		{
			RegistryKey rkStore = (Registry.ClassesRoot).CreateSubKey(keylocation);
			return (string)rkStore.GetValue(keyname);
		}
		public static string readUsersRegistryKey(string keylocation, string keyname)
		{
			RegistryKey rkStore = (Registry.Users).CreateSubKey(keylocation);
			return (string)rkStore.GetValue(keyname);
		}

		public static string readCurrentUserRegistryKey(string keylocation, string keyname)
		{
			RegistryKey rkStore = (Registry.CurrentUser).CreateSubKey(keylocation);
			return (string)rkStore.GetValue(keyname);
		}
		public static string readCurrentConfigRegistryKey(string keylocation, string keyname)
		{
			RegistryKey rkStore = (Registry.CurrentConfig).CreateSubKey(keylocation);
			return (string)rkStore.GetValue(keyname);
		}
	}
}

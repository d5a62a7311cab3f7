using Microsoft.Win32;

namespace MELROLIX.Core.registry
{
	/// <summary>
	/// Summary description for registryreader.
	/// </summary>
	public class reader
	{
		/// <summary>
		/// The key is opened for reading only; a missing key or value returns null, and a
		/// non-string value throws on the cast.
		/// </summary>
		public static string readLocalMachineRegistryKey(string keylocation, string keyname)
		{
			using (RegistryKey rkStore = Registry.LocalMachine.OpenSubKey(keylocation))
			{
				return (string)rkStore?.GetValue(keyname);
			}
		}

		public static string readClassesRootRegistryKey(string keylocation, string keyname)
		{
			using (RegistryKey rkStore = Registry.ClassesRoot.OpenSubKey(keylocation))
			{
				return (string)rkStore?.GetValue(keyname);
			}
		}
		public static string readUsersRegistryKey(string keylocation, string keyname)
		{
			using (RegistryKey rkStore = Registry.Users.OpenSubKey(keylocation))
			{
				return (string)rkStore?.GetValue(keyname);
			}
		}

		public static string readCurrentUserRegistryKey(string keylocation, string keyname)
		{
			using (RegistryKey rkStore = Registry.CurrentUser.OpenSubKey(keylocation))
			{
				return (string)rkStore?.GetValue(keyname);
			}
		}
		public static string readCurrentConfigRegistryKey(string keylocation, string keyname)
		{
			using (RegistryKey rkStore = Registry.CurrentConfig.OpenSubKey(keylocation))
			{
				return (string)rkStore?.GetValue(keyname);
			}
		}
	}
}

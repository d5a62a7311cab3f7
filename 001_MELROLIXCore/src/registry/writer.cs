/*
 * Writes string values to, and deletes values or keys from, five registry hives: LocalMachine,
 * CurrentUser, Users, CurrentConfig and ClassesRoot. Writes open the key path with CreateSubKey,
 * which creates any missing keys on the way, then store the value as a string. Each delete method
 * comes in two forms. With only a path it removes the whole key; with a value name it opens the
 * key for writing and removes that value. Errors such as denied access are not caught and reach
 * the caller.
 */
using Microsoft.Win32;

namespace MELROLIX.Core.registry
{
	/// <summary>
	/// Summary description for registrywriter.
	/// </summary>
	public class writer
	{
		public static void writeLocalMachineRegistryKey(string keylocation, string KeyName, string KeyValue)
		{
			using (RegistryKey rkStore = Registry.LocalMachine.CreateSubKey(keylocation))
			{
				// SetValue with a string stores a string value and overwrites any existing value
				// of that name, whatever its type.
				rkStore.SetValue(KeyName,KeyValue);
			}
		}
		public static void writeCurrentUserRegistryKey(string keylocation, string keyname, string keyvalue)
		{
			using (RegistryKey rkStore = Registry.CurrentUser.CreateSubKey(keylocation))
			{
				rkStore.SetValue(keyname, keyvalue);
			}
		}
		public static void writeUserRegistryKey(string keylocation, string KeyName, string KeyValue)
		{
			using (RegistryKey rkStore = Registry.Users.CreateSubKey(keylocation))
			{
				rkStore.SetValue(KeyName,KeyValue);
			}
		}
		public static void writeCurrentConfigRegistryKey(string keylocation, string KeyName, string KeyValue)
		{
			using (RegistryKey rkStore = Registry.CurrentConfig.CreateSubKey(keylocation))
			{
				rkStore.SetValue(KeyName,KeyValue);
			}
		}
		public static void writeRootRegistryKey(string keylocation, string KeyName, string KeyValue)
		{
			using (RegistryKey rkStore = Registry.ClassesRoot.CreateSubKey(keylocation))
			{
				rkStore.SetValue(KeyName,KeyValue);
			}
		}
		public static void deleteLocalMachineRegistryKey(string keylocation)
		{
			// DeleteSubKey throws if the key is missing or still has subkeys.
			Registry.LocalMachine.DeleteSubKey(keylocation);
		}
		public static void deleteLocalMachineRegistryKey(string keylocation, string keyName)
		{
			// Opening through CreateSubKey gives write access but also creates the key if it is
			// absent; DeleteValue then throws because the value is not there.
			using (RegistryKey rkStore = Registry.LocalMachine.CreateSubKey(keylocation))
			{
				rkStore.DeleteValue(keyName);
			}
		}
		public static void deleteCurrentUserRegistryKey(string keylocation)
		{
			Registry.CurrentUser.DeleteSubKey(keylocation);
		}
		public static void deleteCurrentUserRegistryKey(string keylocation, string keyName)
		{
			using (RegistryKey rkStore = Registry.CurrentUser.CreateSubKey(keylocation))
			{
				rkStore.DeleteValue(keyName);
			}
		}
		public static void deleteCurrentConfigRegistryKey(string keylocation)
		{
			Registry.CurrentConfig.DeleteSubKey(keylocation);
		}
		public static void deleteCurrentConfigRegistryKey(string keylocation, string keyName)
		{
			using (RegistryKey rkStore = Registry.CurrentConfig.CreateSubKey(keylocation))
			{
				rkStore.DeleteValue(keyName);
			}
		}
		public static void deleteUsersRegistryKey(string keylocation)
		{
			Registry.Users.DeleteSubKey(keylocation);
		}
		public static void deleteUsersRegistryKey(string keylocation, string keyName)
		{
			using (RegistryKey rkStore = Registry.Users.CreateSubKey(keylocation))
			{
				rkStore.DeleteValue(keyName);
			}
		}
		public static void deleteClassesRootRegistryKey(string keylocation)
		{
			Registry.ClassesRoot.DeleteSubKey(keylocation);
		}
		public static void deleteClassesRootRegistryKey(string keylocation, string keyName)
		{
			using (RegistryKey rkStore = Registry.ClassesRoot.CreateSubKey(keylocation))
			{
				rkStore.DeleteValue(keyName);
			}
		}
	}
}

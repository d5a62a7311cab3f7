/*
 * Writes, reads and deletes registry values and keys in each of five hives through the library's
 * reader and writer, picking the matching set of methods for each hive. The same key path is used
 * in every hive and deleted at the end, so repeated runs start from nothing.
 */
using System;
using System.IO;
using Xunit;
using reader = MELROLIX.Core.registry.reader;
using writer = MELROLIX.Core.registry.writer;

namespace MELROLIXCore.Tests
{
    public class RegistryTests
    {
        /// <summary>
        /// The static constructor runs before any test in the class touches the registry.
        /// </summary>
        static RegistryTests()
        {
            // Mono keeps the registry in files; these tests keep theirs in a fresh folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "melrolix-registry-" + Guid.NewGuid().ToString("N")));
        }

        [Theory]
        [InlineData("LocalMachine")]
        [InlineData("CurrentUser")]
        [InlineData("Users")]
        [InlineData("CurrentConfig")]
        [InlineData("ClassesRoot")]
        public void ValuesAndKeysAreWrittenReadAndDeleted(string hive)
        {
            const string key = @"SOFTWARE\MelrolixTests\Settings";
            // Only the innermost conditional needs a cast, because two method groups have no type
            // of their own; the outer branches then convert to that delegate type.
            Action<string, string, string> write =
                hive == "LocalMachine" ? writer.writeLocalMachineRegistryKey : hive == "CurrentUser" ? writer.writeCurrentUserRegistryKey :
                hive == "Users" ? writer.writeUserRegistryKey : hive == "CurrentConfig" ? (Action<string, string, string>)writer.writeCurrentConfigRegistryKey : writer.writeRootRegistryKey;
            Func<string, string, string> read =
                hive == "LocalMachine" ? reader.readLocalMachineRegistryKey : hive == "CurrentUser" ? reader.readCurrentUserRegistryKey :
                hive == "Users" ? reader.readUsersRegistryKey : hive == "CurrentConfig" ? (Func<string, string, string>)reader.readCurrentConfigRegistryKey : reader.readClassesRootRegistryKey;
            // deleteValue and deleteKey bind the same method names. The two-argument overload
            // removes one value, and the one-argument overload removes the whole key.
            Action<string, string> deleteValue =
                hive == "LocalMachine" ? writer.deleteLocalMachineRegistryKey : hive == "CurrentUser" ? writer.deleteCurrentUserRegistryKey :
                hive == "Users" ? writer.deleteUsersRegistryKey : hive == "CurrentConfig" ? (Action<string, string>)writer.deleteCurrentConfigRegistryKey : writer.deleteClassesRootRegistryKey;
            Action<string> deleteKey =
                hive == "LocalMachine" ? writer.deleteLocalMachineRegistryKey : hive == "CurrentUser" ? writer.deleteCurrentUserRegistryKey :
                hive == "Users" ? writer.deleteUsersRegistryKey : hive == "CurrentConfig" ? (Action<string>)writer.deleteCurrentConfigRegistryKey : writer.deleteClassesRootRegistryKey;

            write(key, "Server", "SQLPROD01");
            write(key, "Port", "1433");
            Assert.Equal("SQLPROD01", read(key, "Server"));

            deleteValue(key, "Server");
            // A deleted value reads as null while its sibling stays.
            Assert.Null(read(key, "Server"));
            Assert.Equal("1433", read(key, "Port"));

            deleteKey(key);
            Assert.Null(read(key, "Port"));
            // Reading does not make the key again.
            Assert.Null(((Microsoft.Win32.RegistryKey)typeof(Microsoft.Win32.Registry).GetField(hive).GetValue(null)).OpenSubKey(key));
        }
    }
}

using System;
using System.IO;
using MELROLIX.Core.security;
using MELROLIX.Core.xml;

namespace MELROLIXCore.Example
{
    /// <summary>
    /// Calls a few of MELROLIX Core's jobs as a caller would: an Rfc2898 round trip, and an XML
    /// setting written and read back.
    /// </summary>
    class Program
    {
        static void Main()
        {
            string secret = enc64.Rfc2898Encrypt("Server=SQLPROD01;Database=SalesDB", "example passphrase");
            Console.WriteLine("Encrypted: " + secret);
            Console.WriteLine("Decrypted: " + enc64.Rfc2898Decrypt(secret, "example passphrase"));

            string file = Path.Combine(Path.GetTempPath(), "melrolix-example.xml");
            writer.WriteXML(file, "Settings", "example", "Server", new[] { "Name", "Port" }, new[] { "SQLPROD01", "1433" });
            Console.WriteLine("Setting Port: " + reader.ReadXMLString(file, "Port"));
            File.Delete(file);
        }
    }
}

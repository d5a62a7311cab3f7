/*
 * Exercises the library's static helpers for XML settings files, DES and passphrase encryption,
 * hashing, S2ML name assertions, hex and image Base64 conversion, file comparison and string
 * conversion. Each test calls them directly and checks either the returned values or the shared
 * static fields main.sError, main.sMessage and main.XMLString. xUnit builds a new class instance
 * per test, so every test gets a fresh temporary folder from the constructor, and Dispose removes
 * it. The constructor also clears the two status fields, so a message left by an earlier test
 * cannot satisfy a later assertion.
 */
using MELROLIX.Core;
using MELROLIX.Core.security;
using MELROLIX.Core.security.common;
using MELROLIX.Core.security.s2ml;
using System;
using System.Drawing;
using System.IO;
using Xunit;
using xmlreader = MELROLIX.Core.xml.reader;
using xmlwriter = MELROLIX.Core.xml.writer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELROLIXCore.Tests
{
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// A GUID without hyphens makes each instance's folder unique, so files from one test never
        /// meet another's.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "melrolix-" + Guid.NewGuid().ToString("N"));

        public CoreTests()
        {
            Directory.CreateDirectory(folder);
            main.sError = main.sMessage = null;
        }

        public void Dispose()
        {
            // The recursive delete removes every file the test wrote, together with the folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void XmlSettingsAreWrittenAndReadBack()
        {
            string file = Path.Combine(folder, "settings.xml");
            // Writes a Settings root holding a Server element whose children take their names and
            // values pairwise from the two arrays, giving Name=db1 and Port=1433.
            xmlwriter.WriteXML(file, "Settings", "test", "Server", new[] { "Name", "Port" }, new[] { "db1", "1433" });
            Assert.Equal("db1", xmlreader.ReadXMLString(file, "Name"));
            Assert.Equal("1433", xmlreader.ReadXMLString(file, "Port"));

            // The first AppendXML names Settings as the parent of the new Customs element. The
            // second names no parent, yet its element must still be where the XPath
            // /Settings/License finds it.
            xmlwriter.AppendXML(file, "Settings", "Customs", new[] { "Disclaimer", "Footer" }, new[] { "internal", "page" });
            xmlwriter.AppendXML(file, "License", new[] { "Count" }, new[] { "3" });
            // The attribute is checked below through the predicate License[@Type='Trial'], which
            // matches only if Type was set on that element.
            xmlwriter.AppendXMLAttribute(file, "/Settings/License", "Type", "Trial");
            // Replaces the value db1 at that path with db2; the later lookup by name must see the
            // new value.
            xmlwriter.EditXMLNode(file, "/Settings/Server/Name", new[] { "db1" }, new[] { "db2" });

            Assert.Equal("internal", xmlreader.searchString(file, "Customs/Disclaimer"));
            Assert.Equal("page", xmlreader.searchString(file, "Customs/Footer"));
            Assert.Equal("3", xmlreader.searchString(file, "License[@Type='Trial']/Count"));
            // The value comes back through main.XMLString rather than as a return value, so each
            // read is checked before the next one overwrites it.
            xmlreader.XML_ReadString(file, "Name");
            Assert.Equal("db2", main.XMLString);
            // Read by position, index 1 yields Port's value, the field written second under
            // Server.
            xmlreader.XML_ReadString(file, 1);
            Assert.Equal("1433", main.XMLString);
            Assert.Equal("XML Variable has been read!", main.sMessage);
        }

        [Fact]
        public void XmlWithSeveralTopNodesGivesEachElementItsOwnValue()
        {
            string file = Path.Combine(folder, "servers.xml");
            // With an array of top nodes, Primary and Secondary each receive the full Host/Port
            // pair, so either path finds the same values.
            xmlwriter.WriteXML(file, "Settings", "test", new[] { "Primary", "Secondary" }, new[] { "Host", "Port" }, new[] { "srv", "1433" });
            Assert.Equal("srv", xmlreader.searchString(file, "Secondary/Host"));
            Assert.Equal("1433", xmlreader.searchString(file, "Primary/Port"));
            // A missing file gives null instead of an exception, and the reason is left in
            // main.sError.
            Assert.Null(xmlreader.ReadXMLString(Path.Combine(folder, "missing.xml"), "Host"));
            Assert.NotNull(main.sError);
        }

        [Fact]
        public void EncryptionRoundTripsOnlyWithTheKey()
        {
            // The accepted key has eight characters; the refused key below has nine.
            string des = enc64.Encrypt("licence|3", "secret12");
            Assert.Equal("licence|3", enc64.Decrypt(des, "secret12"));
            // A wrong key or a key DES cannot take gives no text.
            Assert.Null(enc64.Decrypt(des, "other123"));
            Assert.Null(enc64.Encrypt("licence|3", "secret123"));
            // Replacing '+' with a space copies what query-string decoding does to the cipher
            // text. Finalize_decryptionString must undo that for the round trip to return a=1&b=2.
            Assert.Equal("a=1&b=2", enc64.decryptQueryString(enc64.Finalize_decryptionString(enc64.encryptQueryString("a=1&b=2").Replace("+", " "))));

            string aes = enc64.Rfc2898Encrypt("company|mail", "passphrase");
            Assert.NotEqual("company|mail", aes);
            Assert.Equal("company|mail", enc64.Rfc2898Decrypt(aes, "passphrase"));
            // For a wrong passphrase only inequality is asserted, so the method may return null or
            // any text other than the plaintext.
            Assert.NotEqual("company|mail", enc64.Rfc2898Decrypt(aes, "wrong"));
        }

        [Fact]
        public void HashesAndTimestamp()
        {
            // This is the MD5 digest of abc written as lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", hash.createMD5Hash("abc"));
            // GenerateHash is pinned to the MD5 of the prefix hashvalue followed by the input
            // twice, so abc is hashed as hashvalueabcabc.
            Assert.Equal(hash.createMD5Hash("hashvalueabcabc"), hash.GenerateHash("abc"));
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // returnTimestamp gives Unix seconds as text; the five-second window absorbs the time
            // between the two clock reads.
            Assert.InRange(long.Parse(hash.returnTimestamp()), now - 5, now + 5);
        }

        [Fact]
        public void S2mlNameAssertionAndHexStrings()
        {
            // ClientID, Issuer and IdentityToken fill ID, Issuer and AuthData. The & in ExitURL is
            // escaped as &amp;, and the true flag is written as yes.
            assertion a = new assertion { ClientID = "client-7", Issuer = "portal", IdentityToken = "tok", ExitURL = "https://exit.example/?from=portal&lang=en", IsEndReasonNeeded = true };
            // The Date element reuses conversion.FormatDate on the assertion's own TimeStamp, so
            // the expected text does not depend on when the test runs.
            Assert.Equal("<NameAssertion><ID>client-7</ID><Issuer>portal</Issuer><Date>" + conversion.FormatDate(a.TimeStamp) +
                "</Date><AuthData><AuthType>Login</AuthType><IdentityToken>tok</IdentityToken></AuthData><ExitURL>https://exit.example/?from=portal&amp;lang=en</ExitURL><IsEndReasonNeeded>yes</IsEndReasonNeeded></NameAssertion>", a.ToS2ML());
            // An empty Issuer makes ToS2ML throw ArgumentException rather than emit an empty
            // element.
            Assert.Throws<ArgumentException>(() => new assertion { ClientID = "c", Issuer = "", IdentityToken = "t" }.ToS2ML());

            // Hex comes out in uppercase with two digits per byte, and HexToBuffer reads the same
            // form back.
            Assert.Equal("0AFF10", hexstring.BufferToHex(new byte[] { 0x0A, 0xFF, 0x10 }));
            Assert.Equal(new byte[] { 0x0A, 0xFF, 0x10 }, hexstring.HexToBuffer("0AFF10"));
        }

        [Theory]
        [InlineData("PNG")]
        [InlineData("BMP")]
        [InlineData("GIF")]
        [InlineData("JPEG")]
        [InlineData("TIFF")]
        public void ImagesGoToBase64AndBack(string format)
        {
            // A blank 6 by 4 bitmap is enough, because only its size is compared after the round
            // trip.
            Bitmap bitmap = new Bitmap(6, 4);
            // Reflection picks the static ConvertImageToBinary method named by the format, for
            // example ConvertImageToBinaryPNG. A format with no such method fails here with a
            // NullReferenceException rather than at an assertion.
            string base64 = (string)typeof(MELROLIX.Core.imghandler.binary).GetMethod("ConvertImageToBinary" + format).Invoke(null, new object[] { bitmap });
            Image image = MELROLIX.Core.imghandler.binary.convertFromBase64(base64);
            Assert.Equal(new Size(6, 4), image.Size);
        }

        [Fact]
        public void BadBase64GivesNoImage()
        {
            // Text that is not valid Base64 yields null, with the reason in main.sError.
            Assert.Null(MELROLIX.Core.imghandler.binary.convertFromBase64("not base64!"));
            Assert.NotNull(main.sError);
        }

        [Fact]
        public void FilesCompareByteByByteAndByHash()
        {
            string a = Path.Combine(folder, "a.txt"), b = Path.Combine(folder, "b.txt"), c = Path.Combine(folder, "c.txt");
            File.WriteAllText(a, "same text");
            File.WriteAllText(b, "same text");
            // c has the same length as a and differs only in its last byte, so a length check
            // alone cannot pass this test.
            File.WriteAllText(c, "same tex!");
            MELROLIX.Core.file.comparison compare = new MELROLIX.Core.file.comparison();
            Assert.True(compare.FileCompare(a, b));
            Assert.False(compare.FileCompare(a, c));
            // One file under two paths is read twice at once.
            Assert.True(compare.FileCompare(a, Path.Combine(folder, ".", "a.txt")));
            // FileHashCompare takes FileInfo objects and compares the files' hashes instead of
            // their bytes.
            Assert.True(compare.FileHashCompare(new FileInfo(a), new FileInfo(b)));
            Assert.False(compare.FileHashCompare(new FileInfo(a), new FileInfo(c)));
            // The compared files are released afterwards.
            File.WriteAllText(a, "changed");
        }

        [Fact]
        public void ConversionHelpersAndUdl()
        {
            // The UDL path is wrapped as File Name=<path> with a trailing semicolon.
            Assert.Equal("File Name=C:\\data\\link.udl;", MELROLIX.Core.file.udl.CreateUDLConnection("C:\\data\\link.udl"));
            Assert.Equal("Y", conversion.ConvertBoolValue(true));
            Assert.Equal("N", conversion.ConvertBoolValue(false));
            Assert.Equal(new[] { "a", "b" }, conversion.SplitStrings("a;b", ';'));
            // splitStrings splits on dots, giving each part of a version string.
            Assert.Equal(new[] { "13", "0", "2164" }, conversion.splitStrings("13.0.2164"));
            // The expected offset comes from zzz on the same local DateTime, so the check holds in
            // any time zone and on either side of daylight saving.
            Assert.Equal("2001-12-17T09:30:47" + new DateTime(2001, 12, 17, 9, 30, 47).ToString("zzz"), conversion.FormatDate(new DateTime(2001, 12, 17, 9, 30, 47)));
            Assert.True(conversion.ValidateEmailAddress("dba@contoso.com"));
            Assert.False(conversion.ValidateEmailAddress("not an address"));
            Assert.True(conversion.ValidateEmailAddress("dba@sql-01.contoso.com"));
            // An address inside other text is rejected, so the whole input must be an address; the
            // hyphenated subdomain above shows hyphens are accepted.
            Assert.False(conversion.ValidateEmailAddress("reply to dba@contoso.com"));
            conversion c = new conversion();
            // StringCompare ignores case but not length.
            Assert.True(c.StringCompare("Server", "SERVER"));
            Assert.False(c.StringCompare("Server", "Servers"));
            // The length comes as an int from iStringLength and as text from sStringLength.
            Assert.Equal(6, c.iStringLength("server"));
            Assert.Equal("6", c.sStringLength("server"));
        }
    }
}

/*
 * Runs the report generator end to end against the SQL Server process started by the StandIn
 * fixtures. Each test fills the form, ticks check boxes, clicks Start, then reopens the .docx and
 * searches its text. Run is the shared path: it opens the form if needed, sets server, company and
 * file name, checks the status label, and checks the package structure. It then returns body text
 * followed by footer text. The EmptyMsdb fixture serves the same instance data on port 14331 with
 * every msdb count forced to zero, so the mail and Agent test can tell which sub-tables depend on
 * rows or on force display.
 */
using DocumentFormat.OpenXml.Packaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Word = DocumentFormat.OpenXml.Wordprocessing;

namespace SQLRecorder.Tests
{
    /// <summary>
    /// Documentation runs end to end: boxes ticked, Start clicked, then the .docx read back for
    /// text that came from the stand-in's instance.xml.
    /// </summary>
    public class DocumentTests : FormTest, IClassFixture<StandIn>, IClassFixture<DocumentTests.EmptyMsdb>
    {
        /// <summary>The same instance, but with no Database Mail or Agent rows in msdb.</summary>
        public class EmptyMsdb : StandIn
        {
            /// <summary>
            /// Port 14331 keeps this instance apart from the default fixture on 1433, since both
            /// fixtures are attached to the same class.
            /// </summary>
            public EmptyMsdb() : base(14331, Instance()) { }

            static string Instance()
            {
                XDocument instance = XDocument.Load(Path.Combine(Stubs, "SqlServer", "instance.xml"));
                // The new result set answers any query beginning SELECT COUNT(*) FROM msdb.dbo.
                // with one row holding 0. It is added as the root's first child, ahead of every
                // result set loaded from the file.
                instance.Root.AddFirst(new XElement("ResultSet", new XAttribute("match", @"^SELECT COUNT\(\*\) FROM msdb\.dbo\."), new XElement("Column"), new XElement("Row", new XElement("Value", "0"))));
                // The file name is fixed, so each construction overwrites the previous file. The
                // path is handed to the base constructor as the instance file.
                string file = Path.Combine(Path.GetTempPath(), "empty-msdb-instance.xml");
                instance.Save(file);
                return file;
            }
        }

        string Run(string server, params string[] boxes)
        {
            // Tests that must set options before Run (a ticked tree node, force display) call Open
            // themselves. Run opens the form only when none is open, so those settings survive.
            if (Form == null) Open();
            string file = Path.Combine(Folder, "report.docx");
            Get<TextBox>("txtserverinstance").Text = server;
            Get<TextBox>("txtcompanyname").Text = "Contoso Ltd";
            Get<TextBox>("txtfilename").Text = file;
            foreach (string box in boxes)
                Get<CheckBox>(box).Checked = true;
            // The status check right after this assumes the whole document was written inside the
            // click handler.
            Get<Button>("btnStart").PerformClick();

            // Any other status text fails the test here, before the file is opened.
            Assert.Equal("Document Created " + file, Get<ToolStripStatusLabel>("lblstatus").Text);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
            {
                // Well formed for Word: one body, whose section properties (the footers) come
                // last; a table's style directly in its properties; colours "auto" or hex.
                Word.Body body = Assert.Single(doc.MainDocumentPart.Document.Elements<Word.Body>());
                // Each SectionProperties child must be the body's last child, so at most one can
                // exist and no content can follow it.
                Assert.All(body.Elements<Word.SectionProperties>(), s => Assert.Same(body.LastChild, s));
                // A TableStyle nested inside TableBorders fails the test; the style has to sit
                // directly in the table properties.
                Assert.Empty(body.Descendants<Word.TableBorders>().SelectMany(b => b.Elements<Word.TableStyle>()));
                // Every Color in the style part must be "auto" or exactly six hex digits: "1F3864"
                // passes, while "#1F3864" fails.
                Assert.All(doc.MainDocumentPart.StyleDefinitionsPart.Styles.Descendants<Word.Color>(), c => Assert.Matches("^(auto|[0-9A-Fa-f]{6})$", c.Val.Value));
                // Footer text is appended after body text, so the same Contains checks also find
                // footer lines.
                return body.InnerText + string.Concat(doc.MainDocumentPart.FooterParts.Select(f => f.Footer.InnerText));
            }
        }

        static void AssertHolds(string text, params string[] parts)
        {
            // Assert.All reports every missing part together instead of stopping at the first one.
            Assert.All(parts, part => Assert.Contains(part, text));
        }

        [Fact]
        public void DocumentationPages()
        {
            string text = Run("localhost", "chktitlepage", "chkdisclaimer", "chkfooter", "chktoc", "chkpolicy", "chksqlinfo", "chktrigger");
            AssertHolds(text, "SQL Server Documentation For localhost", "internal use of Contoso Ltd employees", "Table of Contents",
                "Trigger Information....", "Policy Information");
            // The trailing dots match a contents entry, like "Trigger Information...." above.
            // Linked servers were not ticked, so they must have no entry.
            Assert.DoesNotContain("Linked Servers....", text);
        }

        [Fact]
        public void ServerInformationWithStorageAndNetwork()
        {
            string text = Run("localhost", "chkserverinfo", "chkstorageinfo", "chknetworkinfo");
            // The free-space line is expected as the server name joined directly to the drive root
            // of the test folder; a folder under C:\ gives "localhostC:\".
            AssertHolds(text, "SQLPROD01", "Enterprise Edition (64-bit)",
                "Default Data Path:", @"D:\SQLData\", "Free Space(%)", "localhost" + Path.GetPathRoot(Folder),
                "CONTOSO", "10.10.20.15", "fe80::5d2c:1a4e:8b3f:2c11%4", "::1", "127.0.0.1",
                "SQL Shared Memory Properties", @"\\.\pipe\sql\query", "1434",
                "Network Connection Information", "HOSTNAME:\tAPPSRV01(IP ADDRESS: 10.10.20.31)");
        }

        [Fact]
        public void SqlInstanceInformationWithSelectAll()
        {
            string text = Run("localhost", "chksqlinfo", "chkSelectAll");
            // Select All ticks every SQL sub-box, so one run covers services, triggers, audits,
            // linked servers, certificates, roles, configuration, mail, Agent, patches and the
            // database list.
            AssertHolds(text, "SQL Server (MSSQLSERVER)", "Shared Memor", "trg_audit_logon", "LoginAudit", "LoginAuditSpec", "LoginMode",
                "REPORTSRV", "ARCHIVE01\\HIST", "report_reader", "CERTIFICATE NAME: TDECert", "sysadmin", "VIEW SERVER STATE",
                "max server memory (MB)", "Database Mail Enabled: ", "smtp.contoso.example", "DBA Account", "Profile for DBA alerts",
                "SQLAGENT.OUT", "dba@contoso.example", "Severity 017 Alert", "Nightly Full Backup", "EXEC dbo.BackupAll",
                "Current SQL Build Version is 13.0.2164.0", "Build Number: 13.0.2186.600", "Total Missing SQL Patches: 11",
                "SQL Server Instance Database List", "InventoryDB");
            // A build below the current 13.0.2164.0 must not be listed among the missing patches.
            Assert.DoesNotContain("Build Number: 13.0.2149.000", text);
        }

        [Fact]
        public void DatabaseInformationForATickedDatabase()
        {
            // Ticking chkdbinfo loads the tree from the server, so the form has to be open and the
            // box ticked before any node can be found.
            Open();
            Get<TextBox>("txtserverinstance").Text = "localhost";
            Get<CheckBox>("chkdbinfo").Checked = true;
            // Nodes[0] is the single "Databases" root. Single fails if SalesDB is absent or
            // appears twice.
            TreeNode sales = Get<TreeView>("treeView1").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "SalesDB");
            sales.Checked = true;
            // Every object group under SalesDB is ticked, so the object names asserted below are
            // expected in the report.
            foreach (TreeNode group in sales.Nodes) group.Checked = true;

            // Run finds Form already open and does not reopen it, so the ticks above are kept; no
            // extra boxes are passed.
            string text = Run("localhost");
            AssertHolds(text, "Database Information", "SalesDB", "SQL Server 2016", "CHECKSUM", "Published:", " Encrypted", "TDECert",
                @"D:\SQLData\SalesDB.mdf", @"L:\SQLLogs\SalesDB_log.ldf", "PRIMARY", "Nightly Full Backup", "SalesClr", "sales_app",
                "dbo.Customers", "usp_GetCustomerOrders", "fn_OrderTotal", "vw_OpenOrders", "trg_Orders_Audit");
            // Only the ticked database is documented, so InventoryDB must not appear.
            Assert.DoesNotContain("InventoryDB", text);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MailAndAgentSubTablesNeedRowsOrForceDisplay(bool force)
        {
            Open();
            // Set on the open form before Run, which keeps it because it does not reopen the form.
            if (force) Menu("forceDisplayToolStripMenuItem").PerformClick();
            // Connects to the EmptyMsdb instance on 14331, where every msdb count query returns 0.
            string text = Run("localhost,14331", "chksqlinfo", "chkdbmail", "chkagentinfo");
            string[] subTables = { "Database Mail Server", "Database Mail Accounts", "Database Mail Profiles", "SQL Agent Operators", "SQL Server Alerts" };
            // With force false, every sub-table title must be absent; with force true, every one
            // must be present.
            Assert.All(subTables, title => Assert.Equal(force, text.Contains(title)));
            // The parent headings appear in both cases despite the zero counts.
            AssertHolds(text, "Database Mail Configurations", "SQL Agent Properties", "SQL Agent Jobs (Detail)");
        }
    }
}

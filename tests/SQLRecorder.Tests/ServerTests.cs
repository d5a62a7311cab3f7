/*
 * Exercises the form parts that talk to the server run by the StandIn fixture on port 1433.
 * Ticking the database box loads the database tree. Start rejects a bad company or file name while
 * still storing the server once. A title-page-only Start writes a .docx.
 */
using DocumentFormat.OpenXml.Packaging;
using SQLRecorder.shared;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLRecorder.Tests
{
    public class ServerTests : FormTest, IClassFixture<StandIn>
    {
        [Fact]
        public void DatabaseInfoFillsTheTreeFromTheServer()
        {
            Open();
            Get<TextBox>("txtserverinstance").Text = "localhost";
            Get<CheckBox>("chkdbinfo").Checked = true;

            TreeNode root = Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Databases", root.Text);
            // Databases keep the server's order, with system databases first; they are not sorted
            // by name.
            Assert.Equal(new[] { "master", "model", "msdb", "SalesDB", "InventoryDB", "HRDB" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Every database gets the same five group nodes, in this order.
            Assert.All(root.Nodes.Cast<TreeNode>(), db => Assert.Equal(new[] { "Tables", "Stored Procedures", "Functions", "Views", "Triggers" }, db.Nodes.Cast<TreeNode>().Select(n => n.Text)));
        }

        [Fact]
        public void DatabaseInfoLeavesTheTreeEmptyWhenTheServerDoesNotAnswer()
        {
            Open();
            Get<TextBox>("txtserverinstance").Text = "127.0.0.1,9";
            Get<CheckBox>("chkdbinfo").Checked = true;
            // A failed connection leaves no root at all, not even an empty "Databases" node.
            Assert.Empty(Get<TreeView>("treeView1").Nodes);
        }

        [Fact]
        public void StartChecksCompanyAndFileNameAfterStoringTheServerOnce()
        {
            Open();
            Get<TextBox>("txtserverinstance").Text = "localhost";
            // Sets company and file name, clicks Start and returns the status text, so each call
            // checks a single validation.
            string Start(string company, string file)
            {
                Get<TextBox>("txtcompanyname").Text = company;
                Get<TextBox>("txtfilename").Text = file;
                Get<Button>("btnStart").PerformClick();
                return Get<ToolStripStatusLabel>("lblstatus").Text;
            }

            // Company is checked before file name: here the file name is acceptable but the
            // company is blank.
            Assert.Equal("You must identify the Company Name for Auditing.", Start("", "report.docx"));
            Assert.Equal("A valid filename must be entered.", Start("Contoso", ""));
            // A path with no extension and a path ending in .doc give two different messages.
            Assert.Equal("File extension must be used.", Start("Contoso", Path.Combine(Folder, "report")));
            Assert.Equal("docx file extension must be used.", Start("Contoso", Path.Combine(Folder, "report.doc")));
            // Four refused Starts for one server leave exactly one stored entry. The server is
            // therefore stored before these checks run, and it is not duplicated.
            Assert.Equal(new[] { "localhost" }, registration.ReadSubscriptions());
            // None of the refused runs created a report file.
            Assert.Empty(Directory.GetFiles(Folder, "report*"));
        }

        [Fact]
        public void StartWritesTheTitlePage()
        {
            Open();
            string file = Path.Combine(Folder, "report.docx");
            Get<TextBox>("txtserverinstance").Text = "localhost";
            Get<TextBox>("txtfilename").Text = file;
            Get<CheckBox>("chktitlepage").Checked = true;
            Get<Button>("btnStart").PerformClick();

            Assert.Equal("Document Created " + file, Get<ToolStripStatusLabel>("lblstatus").Text);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
                Assert.Contains("SQL Server Documentation For localhost", doc.MainDocumentPart.Document.InnerText);
        }
    }
}

/*
 * Checks the form's own wiring without producing a document: which tabs follow the left-hand check
 * boxes, how Select All relates to the SQL boxes, the force-display toggle, and the status text
 * when Start cannot reach a server. No StandIn fixture is attached to this class.
 */
using SQLRecorder.shared;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLRecorder.Tests
{
    public class FormTests : FormTest
    {
        /// <summary>
        /// The fourteen SQL sub-boxes that Select All must tick.
        /// </summary>
        static readonly string[] SqlBoxes = { "chksqlservices", "chksqlregistry", "chktrigger", "chklinkedservers", "chkdbmail", "chkpatchinfo", "chkagentinfo", "chkmgmtinfo", "chksqlauditinfo", "chkspconfig", "chksqllogins", "chkcertificates", "chkroleinfo", "chksqlperms" };

        [Fact]
        public void LeftBoxesShowAndHideTheirTabs()
        {
            Open();
            TabControl tabs = Get<TabControl>("tabControl1");

            Get<CheckBox>("chkserverinfo").Checked = true;
            Get<CheckBox>("chksqlinfo").Checked = true;
            // Unticking documentation removes its tab, leaving exactly the server and SQL tabs, in
            // that order.
            Get<CheckBox>("chkdocumentation").Checked = false;
            Assert.Equal(new[] { Get<TabPage>("tbserver"), Get<TabPage>("tbsql") }, tabs.TabPages.Cast<TabPage>());

            Get<CheckBox>("chkserverinfo").Checked = false;
            Assert.Equal(new[] { Get<TabPage>("tbsql") }, tabs.TabPages.Cast<TabPage>());
        }

        [Fact]
        public void SelectAllTicksEverySqlBoxAndUntickingOneClearsIt()
        {
            Open();
            Get<CheckBox>("chkSelectAll").Checked = true;
            Assert.All(SqlBoxes, name => Assert.True(Get<CheckBox>(name).Checked, name));

            Get<CheckBox>("chkdbmail").Checked = false;
            // Clearing one box unticks Select All but leaves the other boxes ticked, as
            // chksqlperms shows.
            Assert.False(Get<CheckBox>("chkSelectAll").Checked);
            Assert.True(Get<CheckBox>("chksqlperms").Checked);
        }

        [Fact]
        public void ForceDisplayTogglesTheSetting()
        {
            Open();
            ToolStripMenuItem force = Menu("forceDisplayToolStripMenuItem");
            force.PerformClick();
            // The menu check mark and detail.ForceDisplay move together, and a second click
            // returns both to false.
            Assert.True(detail.ForceDisplay && force.Checked);
            force.PerformClick();
            Assert.False(detail.ForceDisplay || force.Checked);
        }

        [Theory]
        [InlineData("", "SQL Server Connection Information is missing.")]
        [InlineData("127.0.0.1,9", "Failed to Connect to SQL Server.")]
        public void StartReportsAMissingOrSilentServer(string server, string status)
        {
            Open();
            Get<TextBox>("txtserverinstance").Text = server;
            Get<Button>("btnStart").PerformClick();
            Assert.Equal(status, Get<ToolStripStatusLabel>("lblstatus").Text);
            // Neither a blank server nor a failed connection stores a subscription, so the list
            // stays a single empty string.
            Assert.Equal(new[] { "" }, registration.ReadSubscriptions());
        }
    }
}

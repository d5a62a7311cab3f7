/*
 * Connects to a SQL Server instance with Windows authentication and writes a Word .docx report
 * covering the server, the instance and selected databases. On load it seeds or reconciles licence
 * data through registration, builds the Set Instance menu from the stored server names, and hides
 * every option tab until its checkbox is ticked. The database tab fills a checkable tree from
 * sys.databases. Start checks the inputs, records the server, creates the document and its
 * paragraph styles, then writes each ticked section in a fixed order. Settings such as the server
 * name, connection string and file path pass between methods through the shared detail members,
 * which testConnectionStrings and the writers read.
 */
using SQLRecorder.shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace SQLRecorder
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            // The controls must exist before Form1_Load touches them, so this call stays first.
            InitializeComponent();
        }

        #region Form Events
        /// <summary>
        /// Runs once when the form loads. It creates trial licence data when the XML config file is
        /// missing, and rewrites registry data from the stored licence key when the XML and
        /// registry copies disagree. It then builds the Set Instance menu, hides all option tabs
        /// and fills in the company name. The file, server list and company name stages each have
        /// their own try block, so a failure in one is shown and logged while the later stages
        /// still run.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            DateTime current_time = DateTime.Now;
            // The trial ends 30 days after the moment of loading, for example noon to noon. Both
            // times are stored as DateTime.ToString text in the current culture's format.
            DateTime end_time = current_time.AddDays(30d);
            try
            {

                // Only a missing config file triggers the trial seed. An existing file is left as
                // it is.
                if (!System.IO.File.Exists(common.xmlpath))
                {

                    // The same seven trial values are passed in the same order to both the XML
                    // file and the registry, so the two stores start out holding the same values.
                    registration.writeXMLConfig("trial@vendor.example", "Example Software Vendor, LLC.", "Trial", end_time.ToString(), "3", current_time.ToString(), "N");
                    registration.WriteFullRegistry("trial@vendor.example", "Example Software Vendor, LLC.", "Trial", end_time.ToString(), "3", current_time.ToString(), "N");

                }
            }
            catch (Exception ss)
            {
                MessageBox.Show("" + ss.Message, "Error Message");
                exceptions.writeExceptions(ss.Message.ToString());
            }


            // When the two stores disagree, the stored licence key is decoded and written back to
            // the registry. With no key at all, the user is told and Close is requested.
            if (!registration.MatchXMLRegistry())
            {
                string sm = registration.getLicenseKey();

                if (sm != null)
                {

                    // decregistration is given the key and common._defaultKey. A null result skips
                    // the rewrite entirely.
                    string msg = registration.decregistration(sm, common._defaultKey);
                    if (msg != null)
                    {
                        string[] values = msg.Split('|');
                        // The decoded '|' fields are in a different order from WriteFullRegistry's
                        // parameters, so they are remapped: field 1 goes first, field 0 second,
                        // field 2 third, then fields 4, 5, 3 and 6. The record needs at least
                        // seven fields, or indexing throws.
                        registration.WriteFullRegistry(values[1].ToString(), values[0].ToString(), values[2].ToString(), values[4].ToString(), values[5].ToString(), values[3].ToString(), values[6].ToString());
                        registration.CopySubscriptionsToReg();
                    }
                }
                else
                {
                    MessageBox.Show("You have a license Key mismatch and the application will close.");
                    exceptions.writeExceptions("You have a license key mismatch and the application will close.");
                    Close();
                }
            }

            try
            {
                string[] serverlist = registration.ReadSubscriptions();
                int serverlistlength = serverlist.Count();

                // The test is <=, so with a licence count of 3 and three stored servers the
                // warning already shows. This only warns; every stored server is still listed
                // below.
                if (Convert.ToInt32(registration.getLicenseCount()) <= serverlist.Count())
                {
                    MessageBox.Show("You have reached you License Limit and will no longer be able to add any additional Servers to be Documented.");
                }

                foreach (var i in serverlist)
                {
                    // Each stored server becomes a submenu item. Clicking it copies its own text
                    // into the server box.
                    ToolStripItem subItem = new ToolStripMenuItem(i);
                    this.setInstanceToolStripMenuItem.DropDownItems.Add(subItem);
                    // subItem is declared inside the loop, so each handler captures its own item
                    // rather than the last one added.
                    subItem.Click += delegate { txtserverinstance.Text = subItem.Text; };
                }

            }
            catch (Exception ss)
            {
                MessageBox.Show("" + ss.Message, "Error Message");
                exceptions.writeExceptions(ss.Message.ToString());
            }

            // All four option tabs start hidden. Each one is shown only while its checkbox under
            // Documentation Settings is ticked.
            tabControl1.TabPages.Remove(tbserver);
            tabControl1.TabPages.Remove(tbdoc);
            tabControl1.TabPages.Remove(tbdb);
            tabControl1.TabPages.Remove(tbsql);
            // Ticking Documentation here raises chkdocumentation_CheckedChanged, which adds tbdoc
            // back, so the form opens with only the Documentation tab visible. This must come
            // after the removals above.
            chkdocumentation.Checked = true;

            try
            {
                // Prefills the company name from the licence data. The user can still edit it
                // before pressing Start.
                this.txtcompanyname.Text = SQLRecorder.shared.registration.getCompanyName();
            }
            catch (Exception eb)
            {
                MessageBox.Show("" + eb.Message, "Error Message");
                exceptions.writeExceptions(eb.Message.ToString());
            }

        }
        /// <summary>
        /// Returns the name and id of every database except tempdb. It reads from master on the
        /// instance typed in the server box, using Windows integrated authentication. Connection or
        /// query errors propagate to the caller.
        /// </summary>
        private DataTable SelectData()
        {

            string connString = "Data source = " + txtserverinstance.Text + " ; Initial Catalog=master ; Trusted_Connection=true;";

            DataTable dt = new DataTable();
            using (SqlConnection con = new SqlConnection(connString))
            {
                SqlCommand cmd = new SqlCommand("SELECT name, database_id FROM sys.databases where name != 'tempdb'", con);
                con.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(dt);
            }
            return dt;
        }
        /// <summary>
        /// Builds a single Databases root with one child per database, plus five fixed category
        /// children under each. GetDBItems matches these category texts exactly, so renaming one
        /// here means changing its test there too. The caller clears the tree first; calling this
        /// twice without clearing adds a second root.
        /// </summary>
        private void FillTree()
        {
            DataTable dt = SelectData();

            TreeNode tNode = new TreeNode();
            tNode.Text = "Databases";
            treeView1.Nodes.Add(tNode);

            foreach (DataRow row in dt.Rows)
            {
                TreeNode cNode = new TreeNode();
                cNode.Text = row["name"].ToString();
                cNode.Nodes.Add("Tables");
                cNode.Nodes.Add("Stored Procedures");
                cNode.Nodes.Add("Functions");
                cNode.Nodes.Add("Views");
                cNode.Nodes.Add("Triggers");

                tNode.Nodes.Add(cNode);
            }
            // Expanding the root and all its descendants makes every database and category
            // checkbox visible at once.
            tNode.ExpandAll();
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Shows the Server Information tab while its box is ticked and removes it when cleared.
        /// Re-adding appends the tab at the end of the strip, so the tab order follows the order in
        /// which the boxes were ticked.
        /// </summary>
        private void chkserverinfo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkserverinfo.Checked)
            { tabControl1.TabPages.Add(tbserver); tbserver.Select(); tbserver.Focus(); }
            else tabControl1.TabPages.Remove(tbserver);
        }
        /// <summary>
        /// Same show/hide pattern for the Documentation tab. Form1_Load relies on this handler to
        /// make the tab visible at startup.
        /// </summary>
        private void chkdocumentation_CheckedChanged(object sender, EventArgs e)
        {
            if (chkdocumentation.Checked)
            { tabControl1.TabPages.Add(tbdoc); tbdoc.Select(); tbdoc.Focus(); }
            else tabControl1.TabPages.Remove(tbdoc);
        }
        /// <summary>
        /// Same pattern for the SQL Information tab. Hiding the tab keeps the state of the boxes on
        /// it, and btnStart_Click still counts them as progress steps.
        /// </summary>
        private void chksqlinfo_CheckedChanged(object sender, EventArgs e)
        {
            if (chksqlinfo.Checked)
            { tabControl1.TabPages.Add(tbsql); tbsql.Select(); tbsql.Focus(); }
            else tabControl1.TabPages.Remove(tbsql);
        }
        /// <summary>
        /// Besides showing the tab, this rebuilds the database tree from the instance currently
        /// typed in. If the connection test fails, any earlier tree stays in place.
        /// </summary>
        private void chkdbinfo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkdbinfo.Checked)
            {
                tabControl1.TabPages.Add(tbdb);
                tbdb.Select();
                tbdb.Focus();

                // Must be set before testConnectionStrings, which builds its connection string
                // from detail.servername.
                detail.servername = txtserverinstance.Text;

                if (testConnectionStrings())
                {
                    treeView1.Nodes.Clear();
                    FillTree();
                }
            }
            else
            {
                tabControl1.TabPages.Remove(tbdb);
            }
        }
        /// <summary>
        /// Only fills the file name box; nothing is written until Start. Cancelling the dialog
        /// leaves any earlier name in place.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Word Files | *.docx";
            if (sfd.ShowDialog() == DialogResult.OK)
                txtfilename.Text = sfd.FileName;

        }

        /// <summary>
        /// Generates the whole report synchronously on the UI thread. It checks inputs, records a
        /// new server, creates the .docx and its styles, and sizes the progress bar to the number
        /// of ticked boxes. It then writes documentation pages, server, SQL instance, database,
        /// network connection and policy sections, in that order. The first check that fails is
        /// shown in the status label, and the method returns before anything is created.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {


            // The shared fields are set before any check, so testConnectionStrings and the writers
            // see the current text.
            detail.company = txtcompanyname.Text;
            detail.servername = txtserverinstance.Text;
            detail.filename = txtfilename.Text;

            // A single space counts as missing, but other whitespace-only text, such as two
            // spaces, goes on to the connection test.
            if (txtserverinstance.Text.Length <= 0 || txtserverinstance.Text == " ")
            {
                lblstatus.Text = "SQL Server Connection Information is missing.";
                return;
            }


            // The connection string built by this test is also the one GetDBItems later uses.
            bool teststatus = testConnectionStrings();

            if (teststatus == false)
            {
                lblstatus.Text = "Failed to Connect to SQL Server.";
                return;
            }

            if (teststatus == true)
            {
                // A new server is added to the stored list after a successful connection but
                // before the company and file checks, so a run stopped by those checks has still
                // recorded it. ResetServerInstances then rebuilds the Set Instance menu with the
                // new entry.
                string[] serverlist = registration.ReadSubscriptions();
                bool exists = false;

                foreach (var i in serverlist)
                {
                    if (txtserverinstance.Text == i)
                    {
                        exists = true;
                    }
                }

                if (exists == false)
                {
                    registration.writesubscriptions(detail.servername);
                    ResetServerInstances();
                }
            }

            if (txtcompanyname.Text.Length <= 0)
            {
                lblstatus.Text = "You must identify the Company Name for Auditing.";
                return;
            }

            if (txtfilename.Text.Length <= 0)
            {
                lblstatus.Text = "A valid filename must be entered.";
                return;
            }

            if (txtfilename.Text.Length >= 1)
            {

                try
                {
                    // GetExtension returns an empty string when there is no extension and "." for
                    // a trailing dot, and the length test rejects both. The comparison is case
                    // sensitive, so report.DOCX is refused while report.docx passes.
                    string getextension = System.IO.Path.GetExtension(txtfilename.Text);
                    if (getextension.Length <= 1)
                    {
                        lblstatus.Text = "File extension must be used.";
                        return;
                    }
                    if (getextension != ".docx")
                    {
                        lblstatus.Text = "docx file extension must be used.";
                        return;
                    }
                }
                catch
                {
                    // Any exception from GetExtension, such as one for characters not allowed in a
                    // path, is reported as a missing extension.
                    lblstatus.Text = "File extension must be used.";
                    return;
                }

            }

            // Every writer call below passes detail.FilePath, so CreateDocument must run first to
            // create that file.
            detail.FilePath = txtfilename.Text;
            recorder.CreateDocument(detail.FilePath);

            // The six paragraph styles are added before any content. Later calls refer to them by
            // name (Section, SubTitle, SubSection, Paragraph), so renaming a style means changing
            // every CreateParagraph call that uses it.
            recorder.CreateAndAddParagraphStyle(detail.FilePath, "Title", "Courier", 32, "#0413fa", "Title", true, false);
            recorder.CreateAndAddParagraphStyle(detail.FilePath, "SubTitle", "Courier", 16, "#0413fa", "SubTitle", false, false);
            recorder.CreateAndAddParagraphStyle(detail.FilePath, "Section", "Courier", 24, "#0413fa", "Section", false, false);
            recorder.CreateAndAddParagraphStyle(detail.FilePath, "SubSection", "Courier", 12, "#0413fa", "SubSection", false, false);
            recorder.CreateAndAddParagraphStyle(detail.FilePath, "Paragraph", "Times New Roman", 12, "default", "Paragraph", false, false);
            recorder.CreateAndAddParagraphStyle(detail.FilePath, "HorizontalLine", "Times New Roman", 12, "#0413fa", "HorizontalLine", false, false);

            //Reset Progress Bar
            prgstatus.Value = 0;
            // Clears the bar left over from a previous run before the new step count is known.
            prgstatus.Maximum = 0;
            prgstatus.Minimum = 0;

            //Count Controls
            int msgstep = 0;
            // Adds one step per ticked box on every tab, even when the tab holding the box is
            // hidden. chkdocumentation and chksqlinfo add nothing themselves. For example, ticking
            // Server Information, Storage and Network gives 3 steps, and the server block below
            // takes exactly 3.
            if (chkserverinfo.Checked)
                msgstep = msgstep + 1;
            if (chktitlepage.Checked)
                msgstep = msgstep + 1;
            if (chktoc.Checked)
                msgstep = msgstep + 1;
            if (chkdisclaimer.Checked)
                msgstep = msgstep + 1;
            if (chkfooter.Checked)
                msgstep = msgstep + 1;
            if (chkpolicy.Checked)
                msgstep = msgstep + 1;
            if (chknetworkinfo.Checked)
                msgstep = msgstep + 1;
            if (chkstorageinfo.Checked)
                msgstep = msgstep + 1;
            if (chkmgmtinfo.Checked)
                msgstep = msgstep + 1;
            if (chkagentinfo.Checked)
                msgstep = msgstep + 1;
            if (chksqlservices.Checked)
                msgstep = msgstep + 1;
            if (chksqlregistry.Checked)
                msgstep = msgstep + 1;
            if (chktrigger.Checked)
                msgstep = msgstep + 1;
            if (chklinkedservers.Checked)
                msgstep = msgstep + 1;
            if (chkdbmail.Checked)
                msgstep = msgstep + 1;
            if (chkpatchinfo.Checked)
                msgstep = msgstep + 1;
            if (chksqlauditinfo.Checked)
                msgstep = msgstep + 1;
            if (chkspconfig.Checked)
                msgstep = msgstep + 1;
            if (chksqllogins.Checked)
                msgstep = msgstep + 1;
            if (chkcertificates.Checked)
                msgstep = msgstep + 1;
            if (chkroleinfo.Checked)
                msgstep = msgstep + 1;
            if (chksqlperms.Checked)
                msgstep = msgstep + 1;
            if (chkdbinfo.Checked)
                msgstep = msgstep + 1;


            // Step is set, but the code below moves the bar by assigning Value directly.
            prgstatus.Maximum = msgstep;
            prgstatus.Step = 1;
            prgstatus.Minimum = 0;


            // The documentation pages come first: title, disclaimer, footers, then the table of
            // contents. Each is written only if both its own box and Documentation are ticked.
            if (chkdocumentation.Checked)
            {

                if (chktitlepage.Checked)
                {
                    lblstatus.Text = "Creating Title Page";
                    // The report runs on the UI thread without pumping messages. Update repaints
                    // the status strip now; otherwise the label would not change until the end.
                    statusStrip1.Update();

                    docs.CreateTitlePage();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chkdisclaimer.Checked)
                {
                    lblstatus.Text = "Creating Disclaimer Page";
                    statusStrip1.Update();

                    // The disclaimer takes the company name from the text box, which matches
                    // detail.company at this point.
                    docs.CreateDisclaimer(txtcompanyname.Text);

                    prgstatus.Value = prgstatus.Value + 1;
                }

                if (chkfooter.Checked)
                {
                    lblstatus.Text = "Creating Footers";
                    statusStrip1.Update();

                    docs.CreateFooters();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chktoc.Checked)
                {
                    lblstatus.Text = "Creating Table of Contents";
                    statusStrip1.Update();

                    // The contents page is built from checkbox captions, not from headings in the
                    // document, so its entries are caption texts with dot leaders and no page
                    // numbers.
                    recorder.CreateParagraph(detail.FilePath, "Table of Contents", "Section");
                    docs.CreateLineReturn();

                    // Each entry is padded with dots through PadRight(140 - length). "Server
                    // Information" has 18 characters, so the total width is 122 and 104 dots
                    // follow it. A caption of 70 or more characters gets no dots.
                    if (chkserverinfo.Checked)
                        recorder.CreateParagraph(detail.FilePath, chkserverinfo.Text.PadRight(140 - chkserverinfo.Text.Length, '.'), "Paragraph");

                    // Only direct children of the tab are read, in the order they were added to
                    // its Controls collection. The four security boxes sit inside groupBox2 on the
                    // SQL tab, so they are not listed here.
                    foreach (Control d in tbserver.Controls)
                    {
                        if (d is CheckBox)
                        {
                            CheckBox c = (CheckBox)d;
                            if (c.Checked)
                            {
                                recorder.CreateParagraph(detail.FilePath, c.Text.PadRight(140 - c.Text.Length, '.'), "Paragraph");
                            }
                        }
                    }
                    // SQL Information Controls Only
                    foreach (Control d in tbsql.Controls)
                    {
                        if (d is CheckBox)
                        {
                            CheckBox c = (CheckBox)d;
                            // Select All is itself a CheckBox on this tab, so it is skipped by its
                            // caption.
                            if (c.Checked && c.Text != "Select All")
                            {
                                recorder.CreateParagraph(detail.FilePath, c.Text.PadRight(140 - c.Text.Length, '.'), "Paragraph");
                            }
                        }
                    }

                    recorder.CreatePageBreak(detail.FilePath);
                    prgstatus.Value = prgstatus.Value + 1;

                }
            }


            // Server section: the property section and the server information table, then the
            // optional storage and network parts. Up to three progress steps are taken here: one
            // each for storage and network, and one for the section itself.
            if (chkserverinfo.Checked)
            {
                lblstatus.Text = "Creating Server Information";
                statusStrip1.Update();

                // Errors from CreateServerPropertySection are swallowed without logging, so the
                // information table below is still written.
                try
                {
                    docs.CreateServerPropertySection();
                    docs.CreateLineReturn();
                }
                catch
                {

                }

                docs.CreateFormattedTransposedTable(sqlscripts.ServerInformation);
                docs.CreateLineReturn();


                if (chkstorageinfo.Checked)
                {

                    recorder.CreateParagraph(detail.FilePath, "Storage Information", "Section");
                    docs.CreateLineReturn();

                    lblstatus.Text = "Writing Storage Information";
                    statusStrip1.Update();

                    recorder.CreateParagraph(detail.FilePath, "Server Storage", "SubTitle");
                    // The storage table and the volume information each have their own try block.
                    // A failure in one is logged, first with a label and then with its message,
                    // and the other is still written.
                    try
                    {
                        docs.CreateUnformattedTable(sqlscripts.FileLocations);
                        docs.CreateLineReturn();
                    }
                    catch (Exception ex)
                    {
                        exceptions.writeExceptions("Write Server Storage Error");
                        exceptions.writeExceptions(ex.Message.ToString());
                    }

                    try
                    {

                        recorder.CreateParagraph(detail.FilePath, "Volume Information", "SubTitle");
                        docs.writeVolumeInfo();
                    }
                    catch (Exception ex)
                    {
                        exceptions.writeExceptions("Write Volume Info Error");
                        exceptions.writeExceptions(ex.Message.ToString());
                    }
                    docs.CreateLineReturn();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chknetworkinfo.Checked)
                {
                    docs.CreateLineReturn();

                    lblstatus.Text = "Writing Network Information";
                    statusStrip1.Update();

                    docs.WriteNetworkInformation();
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL IP1 Network Properties", "SubSection");
                    docs.CreateLineReturn();
                    // The same IP properties query is reused for IP1 to IP4 by replacing its {IPX}
                    // placeholder; the second call, for example, runs it with 2.
                    docs.CreateUnformattedTable(sqlscripts.getIPx.Replace("{IPX}", "1"));
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL IP2 Network Properties", "SubSection");
                    docs.CreateLineReturn();
                    docs.CreateUnformattedTable(sqlscripts.getIPx.Replace("{IPX}", "2"));
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL IP3 Network Properties", "SubSection");
                    docs.CreateLineReturn();
                    docs.CreateUnformattedTable(sqlscripts.getIPx.Replace("{IPX}", "3"));
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL IP4 Network Properties", "SubSection");
                    docs.CreateLineReturn();
                    docs.CreateUnformattedTable(sqlscripts.getIPx.Replace("{IPX}", "4"));
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL Shared Memory Properties", "SubSection");
                    docs.CreateLineReturn();
                    docs.CreateUnformattedTable(sqlscripts.getShareMemory);
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL Named Pipes Network Properties", "SubSection");
                    docs.CreateLineReturn();
                    docs.CreateUnformattedTable(sqlscripts.getNamedPipes);
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL Admin Connections Network Properties", "SubSection");
                    docs.CreateLineReturn();
                    docs.CreateUnformattedTable(sqlscripts.getAdminConnection);
                    docs.CreateLineReturn();

                    recorder.CreatePageBreak(detail.FilePath);

                    prgstatus.Value = prgstatus.Value + 1;
                }

                // Counts the Server Information step itself, matching chkserverinfo in the tally
                // above.
                prgstatus.Value = prgstatus.Value + 1;
            }

            // SQL instance section. Each ticked box on the SQL tab adds one subsection and one
            // progress step, and the database list at the end is always written while this box is
            // ticked. If this box is clear, none of them run, though their boxes were counted; the
            // fix-up at the end still brings the bar to full.
            if (chksqlinfo.Checked)
            {

                lblstatus.Text = "Writing SQL Server Information";
                statusStrip1.Update();

                recorder.CreateParagraph(detail.FilePath, "SQL Server Instance Information", "Section");
                docs.CreateLineReturn();


                if (chksqlservices.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Services";
                    statusStrip1.Update();

                    // Services and protocols are written together under a single progress step.
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "SQL Server Services", "SubTitle");
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, headings.sqlservicesdetail, "Paragraph");
                    recorder.CreateParagraph(detail.FilePath, "This section includes the SQL Server Services.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLServices);
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL Server Protocols", "SubTitle");
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "This section includes the SQL Server Protocols that are enabled.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLProtocolsEnabled);
                    docs.CreateLineReturn();
                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chktrigger.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Trigger Information";
                    statusStrip1.Update();

                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "SQL Server Trigger Information", "SubTitle");
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "Server triggers are triggers that target the entire instance and all databases that reside on the instance.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.ServerTriggers);
                    docs.CreateLineReturn();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chksqlauditinfo.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Audit Information";
                    statusStrip1.Update();

                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "SQL Server Audit Information", "SubTitle");
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "The SQL Server Audit object collects a single instance of server or database-level actions and groups of actions to monitor. The audit is at the SQL Server instance level. You can have multiple audits per SQL Server instance.\r\nWhen you define an audit, you specify the location for the output of the results. This is the audit destination. The audit is created in a disabled state, and does not automatically audit any actions. After the audit is enabled, the audit destination receives data from the audit.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLServerAudits);
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "The Server Audit Specification object belongs to an audit. You can create one server audit specification per audit, because both are created at the SQL Server instance scope.\r\nThe server audit specification collects many server-level action groups raised by the Extended Events feature. You can include audit action groups in a server audit specification. Audit action groups are predefined groups of actions, which are atomic events occurring in the Database Engine. These actions are sent to the audit, which records them in the target.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLServerAuditSpecs);
                    docs.CreateLineReturn();


                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chksqlregistry.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Registry Information";
                    statusStrip1.Update();

                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "SQL Server Registry Settings", "SubTitle");
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "This section includes the SQL Server Registry Settings linked to the Instance.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLRegistrySettings);
                    docs.CreateLineReturn();
                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chklinkedservers.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Linked Servers";
                    statusStrip1.Update();

                    recorder.CreateParagraph(detail.FilePath, "Linked Servers", "SubTitle");
                    recorder.CreateParagraph(detail.FilePath, headings.linkedserverdetail, "Paragraph");
                    recorder.CreateParagraph(detail.FilePath, "This section includes all the linked servers within the server instance along with their connection details.", "Paragraph");

                    docs.CreateLineReturn();
                    docs.WriteIndividualRow(sqlscripts.LinkedServers, "name");
                    docs.CreateLineReturn();
                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chksqllogins.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Login Information";
                    statusStrip1.Update();

                    recorder.CreateParagraph(detail.FilePath, "Login Information", "SubTitle");
                    recorder.CreateParagraph(detail.FilePath, "This section includes all the login information for the sql server instance.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLServerLogins);
                    docs.CreateLineReturn();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chkcertificates.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Certificate Information";
                    statusStrip1.Update();

                    recorder.CreateParagraph(detail.FilePath, "Certificate Information", "SubTitle");
                    recorder.CreateParagraph(detail.FilePath, "This section includes all the sql server certificates applied to the instance.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.ServerCertificates);
                    docs.CreateLineReturn();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chkroleinfo.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Role Information";
                    statusStrip1.Update();

                    recorder.CreateParagraph(detail.FilePath, "Server Role Information", "SubTitle");
                    recorder.CreateParagraph(detail.FilePath, headings.sqlrolesdetail, "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLServerRoles);
                    docs.CreateLineReturn();


                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chksqlperms.Checked)
                {

                    lblstatus.Text = "Writing SQL Server Permissions Information";
                    statusStrip1.Update();

                    recorder.CreateParagraph(detail.FilePath, "Server Permissions", "SubTitle");
                    recorder.CreateParagraph(detail.FilePath, "This section includes the sql server permissions for the instance.", "Paragraph");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLServerPermissions);
                    docs.CreateLineReturn();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chkspconfig.Checked)
                {

                    lblstatus.Text = "Writing SQL Server System Configurations";
                    statusStrip1.Update();

                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "SQL Server System Configurations", "SubTitle");
                    recorder.CreateParagraph(detail.FilePath, headings.sqlconfigdetail, "Paragraph");
                    docs.CreateLineReturn();
                    // The configuration list is queried inline from sys.configurations, sorted by
                    // name, with columns renamed for the report headings.
                    docs.CreateTableWithHeadersAlternatingRows("SELECT Name, Value [Config Value], value_in_use [Run Value], Description FROM sys.configurations order by name");
                    docs.CreateLineReturn();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chkdbmail.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Database Mail Information";
                    statusStrip1.Update();

                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "Database Mail Information", "SubTitle");
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, headings.dbmaildetail, "Paragraph");
                    docs.CreateLineReturn();
                    docs.WriteDBMail();
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DBMailQuery);
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "Database Mail Configurations", "SubSection");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DBMailConfigurations);
                    docs.CreateLineReturn();

                    // Each optional mail subsection is gated by detail.DisplaySection on a
                    // COUNT(*) over the matching msdb table. It is written only when
                    // DisplaySection returns true for that query.
                    if (detail.DisplaySection("SELECT COUNT(*) FROM msdb.dbo.sysmail_server"))
                    {
                        recorder.CreateParagraph(detail.FilePath, "Database Mail Server", "SubSection");
                        docs.CreateLineReturn();
                        docs.CreateFormattedTransposedTable(sqlscripts.DBMailServer);
                        docs.CreateLineReturn();
                    }

                    if (detail.DisplaySection("SELECT COUNT(*) FROM msdb.dbo.sysmail_account"))
                    {
                        recorder.CreateParagraph(detail.FilePath, "Database Mail Accounts", "SubSection");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DBMailAccounts);
                        docs.CreateLineReturn();

                    }

                    if (detail.DisplaySection("SELECT COUNT(*) FROM msdb.dbo.sysmail_profile"))
                    {
                        recorder.CreateParagraph(detail.FilePath, "Database Mail Profiles", "SubSection");
                        docs.CreateLineReturn();
                        docs.CreateFormattedTransposedTable(sqlscripts.DBMailProfiles);
                        docs.CreateLineReturn();
                    }

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chkagentinfo.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Agent Information";
                    statusStrip1.Update();

                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, "SQL Server Agent Information", "SubTitle");
                    docs.CreateLineReturn();
                    recorder.CreateParagraph(detail.FilePath, headings.sqlagentdetail, "Paragraph");
                    docs.CreateLineReturn();
                    docs.WriteDBMail();
                    docs.CreateLineReturn();

                    recorder.CreateParagraph(detail.FilePath, "SQL Agent Properties", "SubSection");
                    docs.CreateLineReturn();
                    // Agent properties and the job summary each sit in a try block. A failure is
                    // logged and the rest of the agent section is still written.
                    try
                    {
                        docs.CreateFormattedTransposedTable(sqlscripts.SQLAgentProperties);
                        docs.CreateLineReturn();
                    }
                    catch (Exception ex)
                    {
                        exceptions.writeExceptions("SQL Agent Properties Error");
                        exceptions.writeExceptions(ex.Message.ToString());
                    }

                    if (detail.DisplaySection("SELECT COUNT(*) FROM msdb.dbo.sysoperators"))
                    {
                        recorder.CreateParagraph(detail.FilePath, "SQL Agent Operators", "SubSection");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLAgentOperators);
                        docs.CreateLineReturn();
                    }

                    if (detail.DisplaySection("SELECT COUNT(*) FROM msdb.dbo.sysalerts"))
                    {
                        recorder.CreateParagraph(detail.FilePath, "SQL Server Alerts", "SubSection");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLAgentAlerts);
                        docs.CreateLineReturn();
                    }

                    recorder.CreateParagraph(detail.FilePath, "SQL Agent Jobs (Summary)", "SubTitle");
                    docs.CreateLineReturn();
                    try
                    {
                        docs.WriteIndividualRow(sqlscripts.SQLAgentJobs, null);
                        docs.CreateLineReturn();

                    }
                    catch (Exception ex)
                    {
                        exceptions.writeExceptions("SQL Agent Job Summary Error");
                        exceptions.writeExceptions(ex.Message.ToString());
                    }

                    recorder.CreateParagraph(detail.FilePath, "SQL Agent Jobs (Detail)", "SubTitle");
                    docs.CreateLineReturn();
                    docs.CreateTableWithHeadersAlternatingRows(sqlscripts.SQLAgentJobDetails);
                    docs.CreateLineReturn();

                    prgstatus.Value = prgstatus.Value + 1;

                }

                if (chkpatchinfo.Checked)
                {
                    lblstatus.Text = "Writing SQL Server Patch Information";
                    statusStrip1.Update();

                    docs.CreateLineReturn();
                    // Patch data goes on its own pages: the two installed-patch writers run first,
                    // and the missing-patch writer follows after a page break.
                    recorder.CreatePageBreak(detail.FilePath);
                    recorder.CreateParagraph(detail.FilePath, "SQL Server Patch Information", "Section");
                    docs.CreateLineReturn();
                    docs.WriteSQLServerPatches();
                    docs.WriteSQLServerPatchesx86();
                    recorder.CreatePageBreak(detail.FilePath);
                    docs.WriteMissingSQLServerPatches();


                    prgstatus.Value = prgstatus.Value + 1;

                }

                // The instance database list closes the SQL section whether or not any of its
                // boxes are ticked.
                recorder.CreatePageBreak(detail.FilePath);
                lblstatus.Text = "Writing SQL Server Database List";
                statusStrip1.Update();

                docs.CreateLineReturn();
                recorder.CreateParagraph(detail.FilePath, "SQL Server Instance Database List", "Section");
                docs.CreateLineReturn();
                docs.CreateTableWithHeadersAlternatingRows(sqlscripts.databaselist);
                docs.CreateLineReturn();

            }

            // Database details come from the checked nodes of the tree on the Database Information
            // tab. If the tree was never filled, GetDBItems writes nothing.
            if (chkdbinfo.Checked)
            {
                recorder.CreatePageBreak(detail.FilePath);
                lblstatus.Text = "Writing Database Information";
                statusStrip1.Update();

                GetDBItems();

                prgstatus.Value = prgstatus.Value + 1;

            }


            // This second network block lists data connections and takes no progress step, since
            // chknetworkinfo was counted once and stepped in the server block. It runs even when
            // Server Information is not ticked.
            if (chknetworkinfo.Checked)
            {
                lblstatus.Text = "Writing Network Connections Detail";
                statusStrip1.Update();

                recorder.CreatePageBreak(detail.FilePath);
                recorder.CreateParagraph(detail.FilePath, "Network Connection Information", "Section");
                docs.CreateLineReturn();
                docs.CreateTableWithHeadersAlternatingRows(sqlscripts.ListDataConnections);


            }


            if (chkpolicy.Checked)
            {

                recorder.CreatePageBreak(detail.FilePath);
                recorder.CreateParagraph(detail.FilePath, "Policy Information", "Section");

                prgstatus.Value = prgstatus.Value + 1;

            }

            if (chkmgmtinfo.Checked)
            {
                prgstatus.Value = prgstatus.Value + 1;
            }

            // The status label ends on the file name entered, confirming where the report was
            // written.
            lblstatus.Text = "Document Created " + detail.filename;

            // The bar is forced to the step count at the end, so it reads full even when counted
            // boxes were not run. For example, a ticked Storage box with Server Information clear
            // counts one step that nothing takes.
            if (prgstatus.Value != msgstep)
            {
                prgstatus.Value = msgstep;
            }

            statusStrip1.Update();

        }
        /// <summary>
        /// Probes the instance by asking master's sys.databases for database_id 4, which SQL Server
        /// reserves for msdb. Returns true only when a row comes back. Any exception, such as a
        /// failed login or an unreachable server, returns false.
        /// </summary>
        private bool testConnectionStrings()
        {

            try
            {
                // detail.ConnectionString is overwritten on every call. GetDBItems queries with
                // whatever value the last test left.
                detail.ConnectionString = MELROLIX.Core.db.mssql.connection.sql.create_SQLconnectionString(detail.servername, "master", true);
                string query = "Select name from sys.databases where database_id = 4";

                DataTable result = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, query);

                if (result.Rows.Count >= 1)
                {
                    String checkstatus = result.Rows[0][0].ToString();
                    return true;
                } 
                else
                    return false;
                


            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Walks the tree built by FillTree. For each root it writes the Database Information
        /// heading. For each checked database it looks up the id, puts it in place of every
        /// {DATABASEID} placeholder, and writes the overview and a fixed list of subsections. For
        /// each checked category child it then adds the matching object list.
        /// </summary>
        private void GetDBItems()
        {
            string dbid = "";
            foreach (TreeNode td in treeView1.Nodes)
            {
                docs.CreateLineReturn();
                recorder.CreateParagraph(detail.FilePath, "Database Information", "Section");
                docs.CreateLineReturn();
                recorder.CreateParagraph(detail.FilePath, "This section provides information relating to the databases hosted on this SQL instance.", "Paragraph");
                docs.CreateLineReturn();

                foreach (TreeNode tn in td.Nodes)
                {
                    // Marks the root checked in the tree display; this does not change which
                    // databases are written.
                    td.Checked = true;

                    if (tn.Checked)
                    {

                        // The node text is matched as a quoted SQL literal with any single quote
                        // doubled, so a database named a'b becomes 'a''b'. The first row's
                        // database_id is used, and an empty result throws.
                        string dbidq = "SELECT database_id from sys.databases where name = '" + tn.Text.Replace("'", "''") + "'";
                        DataTable dbidTable = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, dbidq);
                        dbid = dbidTable.Rows[0]["database_id"].ToString();

                        //Database Overview
                        string q_dboverview = sqlscripts.databaseInformation;
                        q_dboverview = q_dboverview.Replace("{DATABASEID}", dbid);
                        DataTable overview = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, q_dboverview);
                        // The section heading comes from the "Database Name:" column of the
                        // overview's first row. The databaseInformation script must return that
                        // exact column name.
                        string dbname = overview.Rows[0]["Database Name:"].ToString();

                        recorder.CreateParagraph(detail.FilePath, dbname, "Section");

                        docs.CreateLineReturn();
                        recorder.CreateParagraph(detail.FilePath, "This section provides detailed information relating to the database.", "Paragraph");

                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString();
                        statusStrip1.Update();

                        // Here the transposed table is given the DataTable already queried rather
                        // than a query string, so the overview query runs only once.
                        docs.CreateFormattedTransposedTable(overview);
                        docs.CreateLineReturn();


                        // -- Database Advanced Settings
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Advanced Settings)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Advanced Settings", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateFormattedTransposedTable(sqlscripts.DatabaseAdvancedSettings.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();

                        // -- Database Replication Settings
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Replication Settings)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Replication Settings", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateFormattedTransposedTable(sqlscripts.DatabasesReplicationSettings.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();


                        // -- Database Encryption Status
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (TDE)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Transparent Data Encryption Information", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateFormattedTransposedTable(sqlscripts.DatabaseEncryptionState.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();

                        // -- Database Certificates
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Certificates)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Database Certificate Information", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseCertificates.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();

                        // -- Database Data Files
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Data Files)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Data Files", "SubTitle");
                        docs.CreateLineReturn();
                        // Data files and log files are written with WriteIndividualRow, with null
                        // as the second argument.
                        docs.WriteIndividualRow(sqlscripts.DatabaseDataFiles.Replace("{DATABASEID}", dbid), null);
                        docs.CreateLineReturn();

                        // -- Database Log Files
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Log Files)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Log Files", "SubTitle");
                        docs.CreateLineReturn();
                        docs.WriteIndividualRow(sqlscripts.DatabaseLogFiles.Replace("{DATABASEID}", dbid), null);
                        docs.CreateLineReturn();

                        // -- Database File Groups
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (File Groups)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "File Group Information", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseFileGroups.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();



                        //Backups
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Backups)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Backup Information", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateUnformattedTable(sqlscripts.DatabaseLastBackup.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();


                        // -- Database Assemblies

                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Assembly Information)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Assembly Information", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseAssemblies.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();

                        // -- Database Users
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (User Information)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "User Information", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseUsers.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();

                        // -- Database Schemas
                        lblstatus.Text = "Writing Database Information for " + tn.Text.ToString() + " (Schema Information)";
                        statusStrip1.Update();

                        recorder.CreateParagraph(detail.FilePath, "Database Schemas", "SubTitle");
                        docs.CreateLineReturn();
                        docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseSchemas.Replace("{DATABASEID}", dbid));
                        docs.CreateLineReturn();



                    }
                    
                    // The five category children are read after the database's own section. Their
                    // texts must match the ones FillTree adds.
                    foreach (TreeNode dbx in tn.Nodes)
                    {
                       
                        if (dbx.Checked)
                        {

                            // A ticked category also marks its database node checked in the tree.
                            tn.Checked = true;
                            // -- Tables
                            if (dbx.Text == "Tables")
                            {
                                lblstatus.Text = "Writing Database Tables for " + tn.Text.ToString();
                                statusStrip1.Update();

                                recorder.CreateParagraph(detail.FilePath, "Database Tables", "SubTitle");
                                docs.CreateLineReturn();
                                docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseTables.Replace("{DATABASEID}", dbid.ToString()));
                                docs.CreateLineReturn();
                            }

                            //Stored Procedures
                            if (dbx.Text == "Stored Procedures")
                            {
                                lblstatus.Text = "Writing Database Stored Procedures for " + tn.Text.ToString();
                                statusStrip1.Update();

                                recorder.CreateParagraph(detail.FilePath, "Stored Procedures", "SubTitle");
                                docs.CreateLineReturn();
                                docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseProcedures.Replace("{DATABASEID}", dbid.ToString()));
                                docs.CreateLineReturn();
                            }

                            //Functions
                            if (dbx.Text == "Functions")
                            {
                                lblstatus.Text = "Writing Database Functions for " + tn.Text.ToString();
                                statusStrip1.Update();

                                recorder.CreateParagraph(detail.FilePath, "Database Functions", "SubTitle");
                                docs.CreateLineReturn();
                                docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseFunctions.Replace("{DATABASEID}", dbid.ToString()));
                                docs.CreateLineReturn();
                            }

                            //Views
                            if (dbx.Text == "Views")
                            {
                                lblstatus.Text = "Writing Database Views for " + tn.Text.ToString();
                                statusStrip1.Update();

                                recorder.CreateParagraph(detail.FilePath, "Database Views", "SubTitle");
                                docs.CreateLineReturn();
                                docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseViews.Replace("{DATABASEID}", dbid.ToString()));
                                docs.CreateLineReturn();
                            }

                            //Triggers
                            if (dbx.Text == "Triggers")
                            {
                                lblstatus.Text = "Writing Database Triggers for " + tn.Text.ToString();
                                statusStrip1.Update();

                                recorder.CreateParagraph(detail.FilePath, "Database Triggers", "SubTitle");
                                docs.CreateLineReturn();
                                docs.CreateTableWithHeadersAlternatingRows(sqlscripts.DatabaseTriggers.Replace("{DATABASEID}", dbid.ToString()));
                                docs.CreateLineReturn();
                            }
                        }
                    }

                }


            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            GetDBItems();
        }

        /// <summary>
        /// Refuses to open frmDB once the stored server count reaches the licence count, using the
        /// same &lt;= test as on load. After the dialog closes, the menu is rebuilt and the server
        /// box takes whatever detail.servername holds then.
        /// </summary>
        private void newInstanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] serverlist = registration.ReadSubscriptions();

            if (Convert.ToInt32(registration.getLicenseCount()) <= serverlist.Count())
            {
                MessageBox.Show("You have reached you License Limit and will no longer be able to add any additional Servers to be Documented.");
                return;
            }
            frmDB db = new frmDB();
            db.ShowDialog();
            ResetServerInstances();
            txtserverinstance.Text = detail.servername;
        }
        /// <summary>
        /// Rebuilds the Set Instance submenu from the stored list. Clearing first avoids duplicate
        /// entries when this runs after a server is added. It repeats the limit warning, so adding
        /// the server that reaches the limit shows the warning right away.
        /// </summary>
        public void ResetServerInstances()
        {
            this.setInstanceToolStripMenuItem.DropDownItems.Clear();

            string[] serverlist = registration.ReadSubscriptions();

            if (Convert.ToInt32(registration.getLicenseCount()) <= serverlist.Count())
            {
                MessageBox.Show("You have reached your License Limit and will no longer be able to add any additional Servers to be Documented.");
            }

            foreach (var i in serverlist)
            {
                ToolStripItem subItem = new ToolStripMenuItem(i);
                this.setInstanceToolStripMenuItem.DropDownItems.Add(subItem);
                subItem.Click += delegate { txtserverinstance.Text = subItem.Text; };
            }

        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNewRegistry nr = new frmNewRegistry();
            nr.ShowDialog();
        }

        /// <summary>
        /// Keeps the tree's checks consistent on each mouse click, reading the node's current
        /// Checked state. Ticking a node ticks its parent, plus all its children and grandchildren.
        /// Clearing a node clears its children and grandchildren but leaves its parent ticked. Two
        /// levels are enough because FillTree builds three levels in all.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Checked)
            {
                // The root is skipped by its text because it has no parent.
                if (e.Node.Text != "Databases")
                    e.Node.Parent.Checked = true;

                if (e.Node.Nodes.Count > 0)
                {
                    foreach (TreeNode t in e.Node.Nodes)
                    {
                        t.Checked = true;

                        if (t.Nodes.Count > 0)
                        {
                            foreach (var o in t.Nodes)
                            {
                                ((TreeNode)o).Checked = true;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (TreeNode t in e.Node.Nodes)
                {
                    t.Checked = false;

                    if (t.Nodes.Count > 0)
                    {
                        foreach (var o1 in t.Nodes)
                        {
                            ((TreeNode)o1).Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ticking Select All ticks all 14 SQL and security boxes. Clearing it changes none of
        /// them.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked)
            {
                //SQL Information
                chksqlservices.Checked = true;
                chksqlregistry.Checked = true;
                chktrigger.Checked = true;
                chklinkedservers.Checked = true;
                chkdbmail.Checked = true;
                chkpatchinfo.Checked = true;
                chkagentinfo.Checked = true;
                chkmgmtinfo.Checked = true;
                chksqlauditinfo.Checked = true;
                chkspconfig.Checked = true;

                //Security
                chksqllogins.Checked = true;
                chkcertificates.Checked = true;
                chkroleinfo.Checked = true;
                chksqlperms.Checked = true;
            }
        }

        /// <summary>
        /// Shared by those 14 boxes: clearing any one clears Select All. Because
        /// chkSelectAll_CheckedChanged acts only when ticked, this does not cascade. After Select
        /// All, for example, clearing Linked Servers clears Select All and the other 13 stay
        /// ticked.
        /// </summary>
        private void chkDeselected(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            if (c.Checked == false)
                chkSelectAll.Checked = false;
        }

        private void disclaimerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 ab = new AboutBox1();
            ab.ShowDialog();
        }



        /// <summary>
        /// Toggles by hand, since the designer does not set CheckOnClick on this item. The menu
        /// check mark and detail.ForceDisplay are kept equal.
        /// </summary>
        private void forceDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (forceDisplayToolStripMenuItem.Checked == false)
            {
                forceDisplayToolStripMenuItem.Checked = true;
                detail.ForceDisplay = true;
            }
            else
            {
                forceDisplayToolStripMenuItem.Checked = false;
                detail.ForceDisplay = false;
            }

        }

        #endregion

    }
}

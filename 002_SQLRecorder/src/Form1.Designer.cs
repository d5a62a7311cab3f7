namespace SQLRecorder
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setInstanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newInstanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disclaimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkdocumentation = new System.Windows.Forms.CheckBox();
            this.chkdbinfo = new System.Windows.Forms.CheckBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.chksqlinfo = new System.Windows.Forms.CheckBox();
            this.chkserverinfo = new System.Windows.Forms.CheckBox();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.txtfilename = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtcompanyname = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtserverinstance = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbdoc = new System.Windows.Forms.TabPage();
            this.chktitlepage = new System.Windows.Forms.CheckBox();
            this.chkdisclaimer = new System.Windows.Forms.CheckBox();
            this.chkpolicy = new System.Windows.Forms.CheckBox();
            this.chkfooter = new System.Windows.Forms.CheckBox();
            this.chktoc = new System.Windows.Forms.CheckBox();
            this.tbserver = new System.Windows.Forms.TabPage();
            this.chknetworkinfo = new System.Windows.Forms.CheckBox();
            this.chkstorageinfo = new System.Windows.Forms.CheckBox();
            this.tbsql = new System.Windows.Forms.TabPage();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chkdbmail = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chksqlperms = new System.Windows.Forms.CheckBox();
            this.chkroleinfo = new System.Windows.Forms.CheckBox();
            this.chksqllogins = new System.Windows.Forms.CheckBox();
            this.chkcertificates = new System.Windows.Forms.CheckBox();
            this.chkspconfig = new System.Windows.Forms.CheckBox();
            this.chklinkedservers = new System.Windows.Forms.CheckBox();
            this.chktrigger = new System.Windows.Forms.CheckBox();
            this.chkpatchinfo = new System.Windows.Forms.CheckBox();
            this.chksqlregistry = new System.Windows.Forms.CheckBox();
            this.chksqlservices = new System.Windows.Forms.CheckBox();
            this.chkagentinfo = new System.Windows.Forms.CheckBox();
            this.chkmgmtinfo = new System.Windows.Forms.CheckBox();
            this.chksqlauditinfo = new System.Windows.Forms.CheckBox();
            this.tbdb = new System.Windows.Forms.TabPage();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.prgstatus = new System.Windows.Forms.ToolStripProgressBar();
            this.lblstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.forceDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tbdoc.SuspendLayout();
            this.tbserver.SuspendLayout();
            this.tbsql.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tbdb.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(148)))), ((int)(((byte)(201)))));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.databaseToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1081, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setInstanceToolStripMenuItem,
            this.newInstanceToolStripMenuItem});
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.databaseToolStripMenuItem.Text = "Database";
            // 
            // setInstanceToolStripMenuItem
            // 
            this.setInstanceToolStripMenuItem.Name = "setInstanceToolStripMenuItem";
            this.setInstanceToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.setInstanceToolStripMenuItem.Text = "Set Instance";
            // 
            // newInstanceToolStripMenuItem
            // 
            this.newInstanceToolStripMenuItem.Name = "newInstanceToolStripMenuItem";
            this.newInstanceToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.newInstanceToolStripMenuItem.Text = "New Instance";
            this.newInstanceToolStripMenuItem.Click += new System.EventHandler(this.newInstanceToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forceDisplayToolStripMenuItem,
            this.registerToolStripMenuItem,
            this.disclaimerToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.registerToolStripMenuItem.Text = "Register";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // disclaimerToolStripMenuItem
            // 
            this.disclaimerToolStripMenuItem.Name = "disclaimerToolStripMenuItem";
            this.disclaimerToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.disclaimerToolStripMenuItem.Text = "Disclaimer";
            this.disclaimerToolStripMenuItem.Click += new System.EventHandler(this.disclaimerToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.btnSaveAs);
            this.splitContainer1.Panel1.Controls.Add(this.txtfilename);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.txtcompanyname);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.txtserverinstance);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1081, 660);
            this.splitContainer1.SplitterDistance = 360;
            this.splitContainer1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkdocumentation);
            this.groupBox1.Controls.Add(this.chkdbinfo);
            this.groupBox1.Controls.Add(this.btnStart);
            this.groupBox1.Controls.Add(this.chksqlinfo);
            this.groupBox1.Controls.Add(this.chkserverinfo);
            this.groupBox1.Location = new System.Drawing.Point(12, 193);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(334, 423);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Documentation Settings";
            // 
            // chkdocumentation
            // 
            this.chkdocumentation.AutoSize = true;
            this.chkdocumentation.Location = new System.Drawing.Point(11, 32);
            this.chkdocumentation.Name = "chkdocumentation";
            this.chkdocumentation.Size = new System.Drawing.Size(98, 17);
            this.chkdocumentation.TabIndex = 13;
            this.chkdocumentation.Text = "Documentation";
            this.chkdocumentation.UseVisualStyleBackColor = true;
            this.chkdocumentation.CheckedChanged += new System.EventHandler(this.chkdocumentation_CheckedChanged);
            // 
            // chkdbinfo
            // 
            this.chkdbinfo.AutoSize = true;
            this.chkdbinfo.Location = new System.Drawing.Point(11, 101);
            this.chkdbinfo.Name = "chkdbinfo";
            this.chkdbinfo.Size = new System.Drawing.Size(93, 17);
            this.chkdbinfo.TabIndex = 12;
            this.chkdbinfo.Text = "Database Info";
            this.chkdbinfo.UseVisualStyleBackColor = true;
            this.chkdbinfo.CheckedChanged += new System.EventHandler(this.chkdbinfo_CheckedChanged);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(11, 363);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(314, 23);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // chksqlinfo
            // 
            this.chksqlinfo.AutoSize = true;
            this.chksqlinfo.Location = new System.Drawing.Point(11, 78);
            this.chksqlinfo.Name = "chksqlinfo";
            this.chksqlinfo.Size = new System.Drawing.Size(146, 17);
            this.chksqlinfo.TabIndex = 1;
            this.chksqlinfo.Text = "SQL Instance Information";
            this.chksqlinfo.UseVisualStyleBackColor = true;
            this.chksqlinfo.CheckedChanged += new System.EventHandler(this.chksqlinfo_CheckedChanged);
            // 
            // chkserverinfo
            // 
            this.chkserverinfo.AutoSize = true;
            this.chkserverinfo.Location = new System.Drawing.Point(11, 55);
            this.chkserverinfo.Name = "chkserverinfo";
            this.chkserverinfo.Size = new System.Drawing.Size(112, 17);
            this.chkserverinfo.TabIndex = 0;
            this.chkserverinfo.Text = "Server Information";
            this.chkserverinfo.UseVisualStyleBackColor = true;
            this.chkserverinfo.CheckedChanged += new System.EventHandler(this.chkserverinfo_CheckedChanged);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(18, 145);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(319, 23);
            this.btnSaveAs.TabIndex = 8;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // txtfilename
            // 
            this.txtfilename.Location = new System.Drawing.Point(12, 119);
            this.txtfilename.Name = "txtfilename";
            this.txtfilename.Size = new System.Drawing.Size(334, 20);
            this.txtfilename.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "File Name";
            // 
            // txtcompanyname
            // 
            this.txtcompanyname.Location = new System.Drawing.Point(12, 71);
            this.txtcompanyname.Name = "txtcompanyname";
            this.txtcompanyname.Size = new System.Drawing.Size(334, 20);
            this.txtcompanyname.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Company Name";
            // 
            // txtserverinstance
            // 
            this.txtserverinstance.Location = new System.Drawing.Point(12, 32);
            this.txtserverinstance.Name = "txtserverinstance";
            this.txtserverinstance.Size = new System.Drawing.Size(334, 20);
            this.txtserverinstance.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Server Name";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbdoc);
            this.tabControl1.Controls.Add(this.tbserver);
            this.tabControl1.Controls.Add(this.tbsql);
            this.tabControl1.Controls.Add(this.tbdb);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(717, 660);
            this.tabControl1.TabIndex = 0;
            // 
            // tbdoc
            // 
            this.tbdoc.Controls.Add(this.chktitlepage);
            this.tbdoc.Controls.Add(this.chkdisclaimer);
            this.tbdoc.Controls.Add(this.chkpolicy);
            this.tbdoc.Controls.Add(this.chkfooter);
            this.tbdoc.Controls.Add(this.chktoc);
            this.tbdoc.Location = new System.Drawing.Point(4, 22);
            this.tbdoc.Name = "tbdoc";
            this.tbdoc.Size = new System.Drawing.Size(709, 634);
            this.tbdoc.TabIndex = 2;
            this.tbdoc.Text = "Documentation";
            this.tbdoc.UseVisualStyleBackColor = true;
            // 
            // chktitlepage
            // 
            this.chktitlepage.AutoSize = true;
            this.chktitlepage.Location = new System.Drawing.Point(24, 33);
            this.chktitlepage.Name = "chktitlepage";
            this.chktitlepage.Size = new System.Drawing.Size(74, 17);
            this.chktitlepage.TabIndex = 7;
            this.chktitlepage.Text = "Title Page";
            this.chktitlepage.UseVisualStyleBackColor = true;
            // 
            // chkdisclaimer
            // 
            this.chkdisclaimer.AutoSize = true;
            this.chkdisclaimer.Location = new System.Drawing.Point(24, 56);
            this.chkdisclaimer.Name = "chkdisclaimer";
            this.chkdisclaimer.Size = new System.Drawing.Size(74, 17);
            this.chkdisclaimer.TabIndex = 8;
            this.chkdisclaimer.Text = "Disclaimer";
            this.chkdisclaimer.UseVisualStyleBackColor = true;
            // 
            // chkpolicy
            // 
            this.chkpolicy.AutoSize = true;
            this.chkpolicy.Location = new System.Drawing.Point(24, 125);
            this.chkpolicy.Name = "chkpolicy";
            this.chkpolicy.Size = new System.Drawing.Size(109, 17);
            this.chkpolicy.TabIndex = 11;
            this.chkpolicy.Text = "Policy Information";
            this.chkpolicy.UseVisualStyleBackColor = true;
            // 
            // chkfooter
            // 
            this.chkfooter.AutoSize = true;
            this.chkfooter.Location = new System.Drawing.Point(24, 79);
            this.chkfooter.Name = "chkfooter";
            this.chkfooter.Size = new System.Drawing.Size(111, 17);
            this.chkfooter.TabIndex = 9;
            this.chkfooter.Text = "Footer Information";
            this.chkfooter.UseVisualStyleBackColor = true;
            // 
            // chktoc
            // 
            this.chktoc.AutoSize = true;
            this.chktoc.Location = new System.Drawing.Point(24, 102);
            this.chktoc.Name = "chktoc";
            this.chktoc.Size = new System.Drawing.Size(110, 17);
            this.chktoc.TabIndex = 10;
            this.chktoc.Text = "Table of Contents";
            this.chktoc.UseVisualStyleBackColor = true;
            // 
            // tbserver
            // 
            this.tbserver.Controls.Add(this.chknetworkinfo);
            this.tbserver.Controls.Add(this.chkstorageinfo);
            this.tbserver.Location = new System.Drawing.Point(4, 22);
            this.tbserver.Name = "tbserver";
            this.tbserver.Padding = new System.Windows.Forms.Padding(3);
            this.tbserver.Size = new System.Drawing.Size(709, 634);
            this.tbserver.TabIndex = 0;
            this.tbserver.Text = "Server Information";
            this.tbserver.UseVisualStyleBackColor = true;
            // 
            // chknetworkinfo
            // 
            this.chknetworkinfo.AutoSize = true;
            this.chknetworkinfo.Location = new System.Drawing.Point(27, 56);
            this.chknetworkinfo.Name = "chknetworkinfo";
            this.chknetworkinfo.Size = new System.Drawing.Size(121, 17);
            this.chknetworkinfo.TabIndex = 3;
            this.chknetworkinfo.Text = "Network Information";
            this.chknetworkinfo.UseVisualStyleBackColor = true;
            // 
            // chkstorageinfo
            // 
            this.chkstorageinfo.AutoSize = true;
            this.chkstorageinfo.Location = new System.Drawing.Point(27, 33);
            this.chkstorageinfo.Name = "chkstorageinfo";
            this.chkstorageinfo.Size = new System.Drawing.Size(118, 17);
            this.chkstorageinfo.TabIndex = 2;
            this.chkstorageinfo.Text = "Storage Information";
            this.chkstorageinfo.UseVisualStyleBackColor = true;
            // 
            // tbsql
            // 
            this.tbsql.Controls.Add(this.chkSelectAll);
            this.tbsql.Controls.Add(this.chkdbmail);
            this.tbsql.Controls.Add(this.groupBox2);
            this.tbsql.Controls.Add(this.chkspconfig);
            this.tbsql.Controls.Add(this.chklinkedservers);
            this.tbsql.Controls.Add(this.chktrigger);
            this.tbsql.Controls.Add(this.chkpatchinfo);
            this.tbsql.Controls.Add(this.chksqlregistry);
            this.tbsql.Controls.Add(this.chksqlservices);
            this.tbsql.Controls.Add(this.chkagentinfo);
            this.tbsql.Controls.Add(this.chkmgmtinfo);
            this.tbsql.Controls.Add(this.chksqlauditinfo);
            this.tbsql.Location = new System.Drawing.Point(4, 22);
            this.tbsql.Name = "tbsql";
            this.tbsql.Size = new System.Drawing.Size(709, 634);
            this.tbsql.TabIndex = 3;
            this.tbsql.Text = "SQL Information";
            this.tbsql.UseVisualStyleBackColor = true;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(571, 32);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(70, 17);
            this.chkSelectAll.TabIndex = 16;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // chkdbmail
            // 
            this.chkdbmail.AutoSize = true;
            this.chkdbmail.Location = new System.Drawing.Point(37, 123);
            this.chkdbmail.Name = "chkdbmail";
            this.chkdbmail.Size = new System.Drawing.Size(149, 17);
            this.chkdbmail.TabIndex = 15;
            this.chkdbmail.Text = "Database Mail Information";
            this.chkdbmail.UseVisualStyleBackColor = true;
            this.chkdbmail.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chksqlperms);
            this.groupBox2.Controls.Add(this.chkroleinfo);
            this.groupBox2.Controls.Add(this.chksqllogins);
            this.groupBox2.Controls.Add(this.chkcertificates);
            this.groupBox2.Location = new System.Drawing.Point(37, 155);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(448, 100);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Security Information";
            // 
            // chksqlperms
            // 
            this.chksqlperms.AutoSize = true;
            this.chksqlperms.Location = new System.Drawing.Point(228, 58);
            this.chksqlperms.Name = "chksqlperms";
            this.chksqlperms.Size = new System.Drawing.Size(139, 17);
            this.chksqlperms.TabIndex = 16;
            this.chksqlperms.Text = "SQL Server Permissions";
            this.chksqlperms.UseVisualStyleBackColor = true;
            this.chksqlperms.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chkroleinfo
            // 
            this.chkroleinfo.AutoSize = true;
            this.chkroleinfo.Location = new System.Drawing.Point(228, 35);
            this.chkroleinfo.Name = "chkroleinfo";
            this.chkroleinfo.Size = new System.Drawing.Size(161, 17);
            this.chkroleinfo.TabIndex = 15;
            this.chkroleinfo.Text = "SQL Server Role Information";
            this.chkroleinfo.UseVisualStyleBackColor = true;
            this.chkroleinfo.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chksqllogins
            // 
            this.chksqllogins.AutoSize = true;
            this.chksqllogins.Location = new System.Drawing.Point(6, 35);
            this.chksqllogins.Name = "chksqllogins";
            this.chksqllogins.Size = new System.Drawing.Size(131, 17);
            this.chksqllogins.TabIndex = 14;
            this.chksqllogins.Text = "SQL Login Information";
            this.chksqllogins.UseVisualStyleBackColor = true;
            this.chksqllogins.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chkcertificates
            // 
            this.chkcertificates.AutoSize = true;
            this.chkcertificates.Location = new System.Drawing.Point(6, 58);
            this.chkcertificates.Name = "chkcertificates";
            this.chkcertificates.Size = new System.Drawing.Size(136, 17);
            this.chkcertificates.TabIndex = 13;
            this.chkcertificates.Text = "SQL Server Certificates";
            this.chkcertificates.UseVisualStyleBackColor = true;
            this.chkcertificates.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chkspconfig
            // 
            this.chkspconfig.AutoSize = true;
            this.chkspconfig.Location = new System.Drawing.Point(265, 123);
            this.chkspconfig.Name = "chkspconfig";
            this.chkspconfig.Size = new System.Drawing.Size(130, 17);
            this.chkspconfig.TabIndex = 12;
            this.chkspconfig.Text = "System Configurations";
            this.chkspconfig.UseVisualStyleBackColor = true;
            this.chkspconfig.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chklinkedservers
            // 
            this.chklinkedservers.AutoSize = true;
            this.chklinkedservers.Location = new System.Drawing.Point(37, 100);
            this.chklinkedservers.Name = "chklinkedservers";
            this.chklinkedservers.Size = new System.Drawing.Size(97, 17);
            this.chklinkedservers.TabIndex = 11;
            this.chklinkedservers.Text = "Linked Servers";
            this.chklinkedservers.UseVisualStyleBackColor = true;
            this.chklinkedservers.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chktrigger
            // 
            this.chktrigger.AutoSize = true;
            this.chktrigger.Location = new System.Drawing.Point(37, 77);
            this.chktrigger.Name = "chktrigger";
            this.chktrigger.Size = new System.Drawing.Size(114, 17);
            this.chktrigger.TabIndex = 10;
            this.chktrigger.Text = "Trigger Information";
            this.chktrigger.UseVisualStyleBackColor = true;
            this.chktrigger.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chkpatchinfo
            // 
            this.chkpatchinfo.AutoSize = true;
            this.chkpatchinfo.Location = new System.Drawing.Point(265, 32);
            this.chkpatchinfo.Name = "chkpatchinfo";
            this.chkpatchinfo.Size = new System.Drawing.Size(167, 17);
            this.chkpatchinfo.TabIndex = 9;
            this.chkpatchinfo.Text = "SQL Server Patch Information";
            this.chkpatchinfo.UseVisualStyleBackColor = true;
            this.chkpatchinfo.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chksqlregistry
            // 
            this.chksqlregistry.AutoSize = true;
            this.chksqlregistry.Location = new System.Drawing.Point(37, 55);
            this.chksqlregistry.Name = "chksqlregistry";
            this.chksqlregistry.Size = new System.Drawing.Size(143, 17);
            this.chksqlregistry.TabIndex = 8;
            this.chksqlregistry.Text = "SQL Registry Information";
            this.chksqlregistry.UseVisualStyleBackColor = true;
            this.chksqlregistry.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chksqlservices
            // 
            this.chksqlservices.AutoSize = true;
            this.chksqlservices.Location = new System.Drawing.Point(37, 32);
            this.chksqlservices.Name = "chksqlservices";
            this.chksqlservices.Size = new System.Drawing.Size(91, 17);
            this.chksqlservices.TabIndex = 7;
            this.chksqlservices.Text = "SQL Services";
            this.chksqlservices.UseVisualStyleBackColor = true;
            this.chksqlservices.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chkagentinfo
            // 
            this.chkagentinfo.AutoSize = true;
            this.chkagentinfo.Location = new System.Drawing.Point(265, 55);
            this.chkagentinfo.Name = "chkagentinfo";
            this.chkagentinfo.Size = new System.Drawing.Size(133, 17);
            this.chkagentinfo.TabIndex = 4;
            this.chkagentinfo.Text = "SQL Agent Information";
            this.chkagentinfo.UseVisualStyleBackColor = true;
            this.chkagentinfo.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chkmgmtinfo
            // 
            this.chkmgmtinfo.AutoSize = true;
            this.chkmgmtinfo.Location = new System.Drawing.Point(265, 77);
            this.chkmgmtinfo.Name = "chkmgmtinfo";
            this.chkmgmtinfo.Size = new System.Drawing.Size(143, 17);
            this.chkmgmtinfo.TabIndex = 3;
            this.chkmgmtinfo.Text = "Management Information";
            this.chkmgmtinfo.UseVisualStyleBackColor = true;
            this.chkmgmtinfo.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // chksqlauditinfo
            // 
            this.chksqlauditinfo.AutoSize = true;
            this.chksqlauditinfo.Location = new System.Drawing.Point(265, 100);
            this.chksqlauditinfo.Name = "chksqlauditinfo";
            this.chksqlauditinfo.Size = new System.Drawing.Size(129, 17);
            this.chksqlauditinfo.TabIndex = 6;
            this.chksqlauditinfo.Text = "SQL Audit Information";
            this.chksqlauditinfo.UseVisualStyleBackColor = true;
            this.chksqlauditinfo.CheckedChanged += new System.EventHandler(this.chkDeselected);
            // 
            // tbdb
            // 
            this.tbdb.Controls.Add(this.treeView1);
            this.tbdb.Location = new System.Drawing.Point(4, 22);
            this.tbdb.Name = "tbdb";
            this.tbdb.Padding = new System.Windows.Forms.Padding(3);
            this.tbdb.Size = new System.Drawing.Size(709, 634);
            this.tbdb.TabIndex = 1;
            this.tbdb.Text = "Database Information";
            this.tbdb.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(6, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(421, 547);
            this.treeView1.TabIndex = 1;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(148)))), ((int)(((byte)(201)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.prgstatus,
            this.lblstatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 648);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1081, 36);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 31);
            this.toolStripStatusLabel1.Text = "Status:";
            // 
            // prgstatus
            // 
            this.prgstatus.Name = "prgstatus";
            this.prgstatus.Size = new System.Drawing.Size(300, 30);
            // 
            // lblstatus
            // 
            this.lblstatus.AutoSize = false;
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(600, 31);
            this.lblstatus.Text = "Session being processed";
            // 
            // forceDisplayToolStripMenuItem
            // 
            this.forceDisplayToolStripMenuItem.Name = "forceDisplayToolStripMenuItem";
            this.forceDisplayToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.forceDisplayToolStripMenuItem.Text = "Force Display";
            this.forceDisplayToolStripMenuItem.Click += new System.EventHandler(this.forceDisplayToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1081, 684);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Example Software Vendor - SQL Recorder";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tbdoc.ResumeLayout(false);
            this.tbdoc.PerformLayout();
            this.tbserver.ResumeLayout(false);
            this.tbserver.PerformLayout();
            this.tbsql.ResumeLayout(false);
            this.tbsql.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tbdb.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setInstanceToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtserverinstance;
        private System.Windows.Forms.TextBox txtcompanyname;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar prgstatus;
        private System.Windows.Forms.ToolStripStatusLabel lblstatus;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.TextBox txtfilename;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkmgmtinfo;
        private System.Windows.Forms.CheckBox chkstorageinfo;
        private System.Windows.Forms.CheckBox chksqlinfo;
        private System.Windows.Forms.CheckBox chkserverinfo;
        private System.Windows.Forms.CheckBox chkpolicy;
        private System.Windows.Forms.CheckBox chktoc;
        private System.Windows.Forms.CheckBox chkfooter;
        private System.Windows.Forms.CheckBox chkdisclaimer;
        private System.Windows.Forms.CheckBox chktitlepage;
        private System.Windows.Forms.CheckBox chksqlauditinfo;
        private System.Windows.Forms.CheckBox chkagentinfo;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disclaimerToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbserver;
        private System.Windows.Forms.TabPage tbdb;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.CheckBox chkdbinfo;
        private System.Windows.Forms.CheckBox chkdocumentation;
        private System.Windows.Forms.TabPage tbdoc;
        private System.Windows.Forms.TabPage tbsql;
        private System.Windows.Forms.CheckBox chknetworkinfo;
        private System.Windows.Forms.CheckBox chksqlregistry;
        private System.Windows.Forms.CheckBox chksqlservices;
        private System.Windows.Forms.CheckBox chkcertificates;
        private System.Windows.Forms.CheckBox chkspconfig;
        private System.Windows.Forms.CheckBox chklinkedservers;
        private System.Windows.Forms.CheckBox chktrigger;
        private System.Windows.Forms.CheckBox chkpatchinfo;
        private System.Windows.Forms.CheckBox chkdbmail;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chksqlperms;
        private System.Windows.Forms.CheckBox chkroleinfo;
        private System.Windows.Forms.CheckBox chksqllogins;
        private System.Windows.Forms.ToolStripMenuItem newInstanceToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ToolStripMenuItem forceDisplayToolStripMenuItem;
    }
}

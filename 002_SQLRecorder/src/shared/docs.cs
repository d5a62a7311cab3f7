/*
 * Builds a Word report about one SQL Server instance by appending headings, paragraphs and tables
 * to the .docx at detail.FilePath. It reads from the instance through detail.ConnectionString,
 * from the host's registry, and from WMI through PowerShell. Each table writer opens the package,
 * inserts one table ahead of the body's trailing section properties, and saves on dispose.
 * Headings and paragraphs go through recorder, which receives the same path. Every call therefore
 * adds to the end of what earlier calls wrote, so the order of calls is the order of the report.
 * GenerateTransposedTable turns query results into name/value layouts for the transposed and
 * per-row writers.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
 

namespace SQLRecorder.shared
{
    /// <summary>
    /// All members are static and share no fields of their own. Their shared state is the detail
    /// settings (FilePath, ConnectionString, servername), read on every call. No method returns the
    /// document or keeps it open. A caller can therefore mix these writers with recorder calls in
    /// any sequence, as long as none overlaps another's open handle on the file.
    /// </summary>
    public class docs
    {
        /// <summary>
        /// Writes the cover page. The title template from headings gets the server name spliced in,
        /// and a page break follows so the next section starts on a fresh page.
        /// </summary>
        public static void CreateTitlePage()
        {
            string HTitle = headings.Title;
            // Replace is case-sensitive and swaps every occurrence. For a template of "Report for
            // {SERVERNAME}" and servername "HOST\INST", the result is "Report for HOST\INST". A
            // template without the exact token comes through unchanged.
            HTitle = HTitle.Replace("{SERVERNAME}", detail.servername);
            recorder.CreateParagraph(detail.FilePath, HTitle, "Title");
            // Without this break, whatever is written next would share the title page.
            recorder.CreatePageBreak(detail.FilePath);
        }

        /// <summary>
        /// Adds the page footer through recorder. The existing comment in CreateServerInfo relies
        /// on the footer step supplying the final section properties that every table is inserted
        /// ahead of.
        /// </summary>
        public static void CreateFooters()
        {
            recorder.CreateJustifiedFooter(detail.FilePath);
        }
     
        /// <summary>
        /// Writes the disclaimer page: a Section-style heading from headings.disclaimer, then the
        /// disclaimer body with the caller's company name filled in, then a page break.
        /// </summary>
        public static void CreateDisclaimer(string companyname)
        {
            string HDisclaimer = registration.getDisclaimer();
            // The token here is "{CompanyName}", with different casing from the title's
            // "{SERVERNAME}". Replace matches case exactly, so each template must use its own
            // spelling.
            HDisclaimer = HDisclaimer.Replace("{CompanyName}", companyname);
            // The heading is written before the body and the break comes last. Reordering these
            // calls would move the heading below the text or onto the next page.
            recorder.CreateParagraph(detail.FilePath, headings.disclaimer, "Section");
            recorder.CreateParagraph(detail.FilePath, HDisclaimer, "Paragraph");
            recorder.CreatePageBreak(detail.FilePath);
        }



        
        /// <summary>
        /// Writes only the heading and fixed introduction for the server properties part. The data
        /// tables come from separate calls such as CreateServerInfo and WriteServerInfo, made after
        /// this one.
        /// </summary>
        public static void CreateServerPropertySection()
        {
            recorder.CreateParagraph(detail.FilePath, "Server Properties", "Section");
            string introlines = "Provides General Server Information for the SQL Server Instance. This Section will List all the SQL Server Instance Settings for Volume Information, File Locations, Instance Configuration Settings, and Global SQL Server Trace Settings.";
            recorder.CreateParagraph(detail.FilePath, introlines, "Paragraph");
        }

        /// <summary>
        /// Reads sys.configurations directly through SqlClient rather than through SQL_returnQuery.
        /// It writes a styled table with one shaded header row and one row per setting. There is no
        /// try block, so a connection, query or file failure propagates to the caller. When the
        /// failure comes before the table is inserted, nothing from this method reaches the
        /// document.
        /// </summary>
        public static void CreateServerInfo()
        {
            
            string connstring = detail.ConnectionString;
            // Ordering by name in SQL is what puts the table rows in alphabetical order; the loop
            // below keeps reader order.
            string query = "SELECT * FROM sys.configurations order by name";
            using (SqlConnection conn = new SqlConnection(connstring))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                conn.Open();

                // The reader stays open while the Word package is open, and rows are streamed
                // straight into table rows without being buffered first.
                SqlDataReader reader = cmd.ExecuteReader();
                // Create a document by supplying the filepath. 
                using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
                {
                    // The table goes at the end of the document's one body, before the final
                    // section properties that the footers add, which must stay last.
                    Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                    Table table1 = new Table();
                    // Every styled table in this class repeats this block. It names the table
                    // style id "accent1" and sets single borders on all outer and inner edges.
                    // Border Size is in eighths of a point, so 12 draws 1.5-point lines. How
                    // "accent1" looks depends on the styles defined in the target document.
                    TableProperties prp = new TableProperties(
                        new TableStyle() { Val = "accent1" },
                        new TableBorders(
                            new TopBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new BottomBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new LeftBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new RightBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideHorizontalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideVerticalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            }
                        )
                    );


                    // The properties are appended before any row, which keeps them as the table's
                    // first child.
                    table1.AppendChild<TableProperties>(prp);


                    // 1. Create shading element
                    Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                    // 2. Add shading to cell properties
                    TableCellProperties cellProperties = new TableCellProperties();
                    // This TableCellProperties instance serves only as a template. It is never
                    // placed in the tree itself; each shaded cell receives a deep copy.
                    cellProperties.Append(shading);

                    // These four labels must stay in the same order as the four reader columns
                    // appended per row below. Otherwise headers and values would be misaligned.
                    string[] headName = new string[]
                                {"Name",
                                 "Config Value",
                                 "Run Value",
                                 "Description"};

                    TableRow row = new TableRow();
                    foreach (string item in headName)
                    {
                        TableCell cell = new TableCell(
                                    new Paragraph(
                                    new Run(
                                    new Text((item)))));
                        // An Open XML element can have only one parent, and appending one that
                        // already sits in the tree throws. CloneNode(true) gives each header cell
                        // its own copy of the shading.
                        cell.Append(cellProperties.CloneNode(true));
                        row.Append(cell);
                    }

                    table1.Append(row);


                    // Each configuration row from the reader becomes one unshaded table row. An
                    // empty result leaves a table with only the header row.
                    while (reader.Read())
                    {

                        TableRow row2 = new TableRow();

                        // The cells follow the columns name, value, value_in_use and description,
                        // matching "Name", "Config Value", "Run Value" and "Description" in the
                        // header.
                        row2.Append(new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(reader["name"].ToString())))));

                        row2.Append(new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(reader["value"].ToString())))));

                        row2.Append(new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(reader["value_in_use"].ToString())))));


                        row2.Append(new TableCell(
                           new Paragraph(
                           new Run(
                           new Text((reader["description"].ToString()))))));

                        table1.Append(row2);
                    }

                    Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
                }


            }
        }

        /// <summary>
        /// Writes a "Server Information" subtitle followed by the ServerInformation query result,
        /// turned sideways by GenerateTransposedTable. Each original column becomes a table row
        /// whose first cell is the column name. A spacer paragraph follows the table.
        /// </summary>
        public static void WriteServerInfo()
        {
            recorder.CreateParagraph(detail.FilePath, "Server Information", "SubTitle");
            //select table
            string sqlStr = sqlscripts.ServerInformation;
            // SQL_returnQuery runs sqlscripts.ServerInformation against the same connection string
            // that the other writers use.
            DataTable objDataTable = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sqlStr);
            //transpose it 
            objDataTable = GenerateTransposedTable(objDataTable);
            //get rows and columns
            int rows = objDataTable.Rows.Count;
            // The counts are taken after transposing. An input of 2 columns × 3 rows gives 2 rows
            // × 4 columns here: a name column plus one column per original row.
            int cols = objDataTable.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                // The table gets no properties and no header row. The DataTable's own column names
                // are never rendered, so the first transposed row, which holds the original column
                // names, is the only label row.
                Table table1 = new Table();
                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(objDataTable.Rows[ir][ic].ToString()))));

                        row.Append(cell);
                    }

                    table1.Append(row);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }
            // The spacer keeps the next heading from sitting directly under the table.
            CreateLineReturn();
        }

        /// <summary>
        /// Writes a "Network Information" subtitle and the serverRegReadInfo result as a plain
        /// grid. Rows are not transposed and column names are not printed, so only cell values
        /// appear. Unlike WriteServerInfo, no spacer follows.
        /// </summary>
        public static void WriteNetworkInformation()
        {
            recorder.CreateParagraph(detail.FilePath, "Network Information", "SubTitle");

            //select table
            string sqlStr = sqlscripts.serverRegReadInfo;
            DataTable objDataTable = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sqlStr);
            //get rows and columns
            int rows = objDataTable.Rows.Count;
            int cols = objDataTable.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();
                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(objDataTable.Rows[ir][ic].ToString()))));

                        row.Append(cell);
                    }

                    table1.Append(row);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }
        }

        /// <summary>
        /// Lists disk volumes of the instance's host, using a PowerShell script that queries WMI
        /// win32_volume on that machine. The result is a styled table with a shaded header. No
        /// heading is written here, so callers supply one first.
        /// </summary>
        public static void writeVolumeInfo()
        {

            // This catch takes every exception, from name parsing, PowerShell, or building the
            // document. A failure before the insert leaves the report without this table and
            // raises no error.
            try
            {
                string servername = detail.servername;
                try
                {
                    // Strips an instance name to get the machine for WMI. For example, "HOST\INST"
                    // becomes "HOST", and "HOST\INST,1433" also becomes "HOST", because the comma
                    // check below then tests the shortened value.
                    if (servername.Contains("\\")) { servername = detail.servername.Split('\\')[0].ToString(); }
                    // This test runs on the already trimmed servername but splits the original
                    // detail.servername. "HOST,1433" becomes "HOST" through this line. Null
                    // servername makes Contains throw, and the catch reassigns the same value.
                    if (servername.Contains(",")) { servername = detail.servername.Split(',')[0].ToString(); }
                }
                catch
                {
                    servername = detail.servername;
                }

                //execute the queries
                using (PowerShell PowerShellInstance = PowerShell.Create())
                {
                    // use "AddScript" to add the contents of a script file to the end of the execution pipeline.
                    // use "AddCommand" to add individual commands/cmdlets to the end of the execution pipeline.
                    string vscript = @"
                        param($ServerName)
                        $volumes = Get-WmiObject -computer $ServerName win32_volume 
                        $volumes | foreach{
                                $systemname = ($_.SystemName)
                                $Label = If($_.DriveLetter -eq $null) {$_.Label} else {$_.DriveLetter}
                                $total = [math]::round(($_.Capacity/ 1073741824),2)
                                $free = [math]::round(($_.FreeSpace / 1073741824),2)
                                $freeperc =If($_.Capacity -eq $null) {0} else { [math]::round(((($_.FreeSpace / 1073741824)/($_.Capacity / 1073741824)) * 100),0)}
                                """"
                                


                                 } | Select-Object @{Expression={$systemname};Label=""Server""},
                                      @{ Expression ={$Label}; Label = ""Label""}, 
                                      @{ Expression ={$total}; Label = ""Total Space(GB)""},
                                      @{ Expression ={$free}; Label = ""Free Space(GB)""}, 
                                      @{ Expression ={$freeperc}; Label = ""Free Space(%)""}
                        $volumes
                        
                        
                   
                    ";

                    // For each volume, the script sets its variables and emits one empty string.
                    // Select-Object turns that string into an object with five labeled properties
                    // read from those variables. Because the pipeline handles each item as it is
                    // emitted, the variables still hold that volume's values. Label is the drive
                    // letter, or the volume label when there is no letter. Sizes are bytes divided
                    // by 2^30 (1073741824) and rounded to 2 places. Free space is a whole
                    // percentage, or 0 when Capacity is null. For example, 107374182400 bytes
                    // total with 26843545600 free gives 100, 25 and 25.
                    PowerShellInstance.AddScript(vscript);
                    // Binds the trimmed host name to the script's param($ServerName) block.
                    PowerShellInstance.AddParameter("ServerName", servername);
                    // Invoke returns the emitted objects. A WMI error that PowerShell treats as
                    // non-terminating goes to the error stream instead of throwing, so the result
                    // can simply be empty, and the table then has only its header row.
                    System.Collections.ObjectModel.Collection<PSObject> PSOutput = PowerShellInstance.Invoke();

                    //write the items


                    // Create a document by supplying the filepath. 
                    using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
                    {
                        Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                        Table table1 = new Table();
                        TableProperties prp = new TableProperties(
                        new TableStyle() { Val = "accent1" },
                        new TableBorders(
                            new TopBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new BottomBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new LeftBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new RightBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideHorizontalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideVerticalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            }
                        )
                    );


                        table1.AppendChild<TableProperties>(prp);
                                                // 1. Create shading element
                        Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                        // 2. Add shading to cell properties
                        TableCellProperties cellProperties = new TableCellProperties();
                        cellProperties.Append(shading);

                        // Header row
                        TableRow hrow = new TableRow();
                        // These header texts follow the order of the five cells appended for each
                        // volume below. The cells are looked up by the Select-Object labels in the
                        // script, so renaming a label there requires the same rename in those
                        // lookups.
                        string[] headers = new string[] { "Server Name", "Label", "Total Space(GB)", "Free Space(GB)", "Free Space(%)" };

                        foreach(string item in headers)
                        {
                            TableCell cell = new TableCell(
                                    new Paragraph(new Run(new Text(item))));
                            cell.Append(cellProperties.CloneNode(true));
                            hrow.Append(cell);
                        }

                        table1.Append(hrow);

                        // One table row per returned object. An exception while building any row
                        // skips the insert below, so the table is lost as a whole rather than cut
                        // short.
                        foreach (PSObject volume in PSOutput)
                        {
                            TableRow row = new TableRow();

                            // The Properties indexer yields null for a missing name, so objects
                            // without a Server property are skipped rather than producing an empty
                            // row.
                            if (!(volume.Properties["Server"] == null))
                            {


                                TableCell cell = new TableCell(
                                        new Paragraph(
                                        new Run(
                                        new Text((volume.Properties["Server"].Value).ToString()))));
                                row.Append(cell);

                                // Convert.ToString turns a null label into an empty string. The
                                // other cells call ToString on Value, so a null value there throws
                                // and the outer catch takes over.
                                cell = new TableCell(
                                        new Paragraph(
                                        new Run(
                                        new Text(Convert.ToString(volume.Properties["Label"].Value)))));
                                row.Append(cell);


                                cell = new TableCell(
                                        new Paragraph(
                                        new Run(
                                        new Text((volume.Properties["Total Space(GB)"].Value).ToString()))));
                                row.Append(cell);


                                cell = new TableCell(
                                        new Paragraph(
                                        new Run(
                                        new Text((volume.Properties["Free Space(GB)"].Value).ToString()))));
                                row.Append(cell);


                                cell = new TableCell(
                                        new Paragraph(
                                        new Run(
                                        new Text((volume.Properties["Free Space(%)"].Value).ToString()))));
                                row.Append(cell);




                                table1.Append(row);
                            }
                        }
                        // The header row is always present, so even when nothing is returned the
                        // report gets a header-only table.
                        Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
                    }
                }

            }
            catch (Exception)
            {

            }


        }

        /// <summary>
        /// Writes the DatabaseMailEnabled query result as a plain grid of values, with no heading,
        /// column names or styling. The caller must write any heading first.
        /// </summary>
        public static void WriteDBMail()
        {
            //select table
            string sqlStr = sqlscripts.DatabaseMailEnabled;
            DataTable objDataTable = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sqlStr);
      
       

                //get rows and columns
                int rows = objDataTable.Rows.Count;
            // Empty query results give a table with no rows at all.
            int cols = objDataTable.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();
                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(objDataTable.Rows[ir][ic].ToString()))));

                        row.Append(cell);
                    }

                    table1.Append(row);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }

        }

        /// <summary>
        /// Lists installed products whose uninstall DisplayName contains "SQL", read from HKLM on
        /// the instance's host through the remote registry. Each match becomes five labeled
        /// paragraphs and a dashed separator. All registry failures are swallowed by the final
        /// catch.
        /// </summary>
        public static void WriteSQLServerPatches()
        {
            string servername = detail.servername;
            try
            {
                // Uses the same host extraction as writeVolumeInfo: the text before a backslash,
                // or else the text before a comma, so that the registry is opened on the machine,
                // not on the instance.
                if (servername.Contains("\\")) { servername = detail.servername.Split('\\')[0].ToString(); }
                if (servername.Contains(",")) { servername = detail.servername.Split(',')[0].ToString(); }
            }
            catch
            {
                servername = detail.servername;
            }
            // The subtitle is written before any registry access, so it remains in the report even
            // if the host cannot be reached and nothing is listed under it.
            recorder.CreateParagraph(detail.FilePath, "SQL Server Component Installations", "SubTitle");
            try
            {
                // OpenRemoteBaseKey connects to the named machine's LocalMachine hive. A
                // connection or permission failure throws here and goes straight to the empty
                // catch.
                var remoteKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(
                Microsoft.Win32.RegistryHive.LocalMachine, servername);

                string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                Microsoft.Win32.RegistryKey registryKey = remoteKey.OpenSubKey(uninstallKey);

                if (registryKey != null)
                {
                    // Every uninstall entry is opened in turn. A subkey that cannot be opened
                    // returns null and is skipped.
                    foreach (string subkeyName in registryKey.GetSubKeyNames())
                    {
                        Microsoft.Win32.RegistryKey subkey = registryKey.OpenSubKey(subkeyName);
                        if (subkey != null)
                        {
                            // The "as string" cast yields null for a missing DisplayName or a
                            // value of another type, so such entries are skipped by the test
                            // below.
                            string displayName = subkey.GetValue("DisplayName") as string;
                            // string.Contains is ordinal and case-sensitive, so only names with
                            // uppercase "SQL" match. "Microsoft SQL Server 2019" is listed;
                            // "mysql" is not.
                            if (!string.IsNullOrEmpty(displayName) && displayName.Contains("SQL"))
                            {

                                // A missing value leaves null, and concatenating null adds
                                // nothing, so the paragraph shows only the label, such as "Install
                                // Date: ".
                                string displayVersion = subkey.GetValue("DisplayVersion")?.ToString();
                                string installDate = subkey.GetValue("InstallDate")?.ToString();
                                string publisher = subkey.GetValue("Publisher")?.ToString();
                                string helpLink = subkey.GetValue("HelpLink")?.ToString();

                                recorder.CreateParagraph(detail.FilePath, "Display Name: " + displayName, "Paragraph");
                                recorder.CreateParagraph(detail.FilePath, "Display Version: " + displayVersion, "Paragraph");

                                recorder.CreateParagraph(detail.FilePath, "Install Date: " + installDate, "Paragraph");
                                recorder.CreateParagraph(detail.FilePath, "Publisher: " + publisher, "Paragraph");
                                recorder.CreateParagraph(detail.FilePath, "Help Link: " + helpLink, "Paragraph");
                                // PadRight(116, '-') extends "--" to 116 characters, giving a line
                                // of 116 dashes. The same separator is used throughout the patch
                                // sections.
                                recorder.CreateParagraph(detail.FilePath, "--".PadRight(116, '-'), "HorizontalLine");

                            }
                            // Each subkey is closed inside the loop, including those that did not
                            // match.
                            subkey.Close();
                        }
                    }
                    registryKey.Close();
                }
                else
                {
                    // Written when the Uninstall key itself does not exist on the host.
                    recorder.CreateParagraph(detail.FilePath, "Registry Entry Not Found", "Paragraph");
                }
                remoteKey.Close();

            }
            catch { }
        }

        /// <summary>
        /// Same scan as WriteSQLServerPatches, but over the WOW6432Node view. There is no subtitle,
        /// so its entries appear under whatever heading was written before this call.
        /// </summary>
        public static void WriteSQLServerPatchesx86()
        {
            string servername = detail.servername;
            try
            {
                if (servername.Contains("\\")) { servername = detail.servername.Split('\\')[0].ToString(); }
                if (servername.Contains(",")) { servername = detail.servername.Split(',')[0].ToString(); }
            }
            catch
            {
                servername = detail.servername;
            }
            try
            {
                var remoteKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(
                Microsoft.Win32.RegistryHive.LocalMachine, servername);

                // On 64-bit Windows, uninstall entries for 32-bit programs are kept under
                // WOW6432Node, apart from the 64-bit list read by the other method.
                string uninstallKey = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
                Microsoft.Win32.RegistryKey registryKey = remoteKey.OpenSubKey(uninstallKey);

                if (registryKey != null)
                {
                    foreach (string subkeyName in registryKey.GetSubKeyNames())
                    {
                        Microsoft.Win32.RegistryKey subkey = registryKey.OpenSubKey(subkeyName);
                        if (subkey != null)
                        {
                            string displayName = subkey.GetValue("DisplayName") as string;
                            if (!string.IsNullOrEmpty(displayName) && displayName.Contains("SQL"))
                            {

                                string displayVersion = subkey.GetValue("DisplayVersion")?.ToString();
                                string installDate = subkey.GetValue("InstallDate")?.ToString();
                                string publisher = subkey.GetValue("Publisher")?.ToString();
                                string helpLink = subkey.GetValue("HelpLink")?.ToString();

                                recorder.CreateParagraph(detail.FilePath, "Display Name: " + displayName, "Paragraph");
                                recorder.CreateParagraph(detail.FilePath, "Display Version: " + displayVersion, "Paragraph");

                                recorder.CreateParagraph(detail.FilePath, "Install Date: " + installDate, "Paragraph");
                                recorder.CreateParagraph(detail.FilePath, "Publisher: " + publisher, "Paragraph");
                                recorder.CreateParagraph(detail.FilePath, "Help Link: " + helpLink, "Paragraph");
                                recorder.CreateParagraph(detail.FilePath, "--".PadRight(116, '-'), "HorizontalLine");

                            }
                            subkey.Close();
                        }
                    }
                    registryKey.Close();


                }
                else
                {
                    recorder.CreateParagraph(detail.FilePath, "Registry Entry Not Found", "Paragraph");
                }
                remoteKey.Close();

            }
            catch { }
        }
        /// <summary>
        /// Reports builds newer than the instance's current build, taken from an XML catalog at
        /// common.versionpath. For each matched version node it writes each newer build's number,
        /// every child element of that build, and a closing count.
        /// </summary>
        public static void WriteMissingSQLServerPatches()
        {
            recorder.CreateParagraph(detail.FilePath, "Missing SQL Server Patches", "SubTitle");

            string sql = sqlscripts.getSQLBuildVersion;
            // Only the first row is read, for both BuildVersion and SQLVersion. An empty result
            // throws from Rows[0] outside the try, so the error reaches the caller after the
            // subtitle has been written.
            DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);
            string BuildVersion = odt.Rows[0]["BuildVersion"].ToString();
            recorder.CreateParagraph(detail.FilePath, "Current SQL Build Version is " + BuildVersion, "SubSection");
            recorder.CreateParagraph(detail.FilePath, "--".PadRight(116, '-'), "HorizontalLine");
            // The SQLVersion text is matched against the ID attribute of Version nodes in the
            // catalog.
            string Version = odt.Rows[0]["SQLVersion"].ToString();
            try
            {
                // Load the XML document

                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the XmlDocument from fetching external DTDs or entities
                // while the catalog loads.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(common.versionpath);
                // Pad the build version with 0s to a fixed length
                BuildVersion = BuildVersion.PadRight(13, '0');
                // The value "2008 R2" is mapped to the ID "20081" before the XPath lookup. Any
                // other version text is used as it stands.
                if (Version == "2008 R2") { Version = "20081"; }

                // Select the Version nodes matching the SQL version
                XmlNodeList versionNodes = xmlDoc.SelectNodes("/SQLVersions/Version[@ID='" + Version + "']");

                // Loop through the selected nodes
                foreach (XmlElement versionNode in versionNodes)
                {
                    // The counter restarts for each matching Version node, so each node gets its
                    // own total line.
                    int count = 0;
                    // The padded build loses its dots and is parsed as an int. For example,
                    // "15.0.4236.7" pads to "15.0.4236.700", which becomes 1504236700. A digit
                    // string above Int32.MaxValue (2147483647) throws OverflowException, the empty
                    // catch absorbs it, and no builds are listed.
                    int buildnumber = System.Convert.ToInt32(BuildVersion.Replace(".", ""));
                    // Access the Build nodes within the Version node
                    XmlNodeList buildNodes = versionNode.SelectNodes("Build");

                    foreach (XmlElement buildNode in buildNodes)
                    {
                        // Only the dots are removed from the catalog's BuildNumber; no padding is
                        // applied. A missing attribute gives an empty string, and Convert.ToInt32
                        // then throws into the catch.
                        int buildnumberNode = System.Convert.ToInt32(buildNode.GetAttribute("BuildNumber").ToString().Replace(".", ""));
                        // Only catalog builds whose number is strictly greater than the current
                        // one count as missing. An equal build is not listed.
                        if (buildnumber < buildnumberNode)
                        {
                            count = count + 1;
                            recorder.CreateParagraph(detail.FilePath, "Build Number: " + buildNode.GetAttribute("BuildNumber").ToString(), "SubSection");
                            // Access child nodes within the Build node
                            foreach (XmlElement childNode in buildNode)
                            {
                                // The foreach casts each child node to XmlElement. A text or
                                // comment child directly inside a Build node would throw
                                // InvalidCastException and end the listing in the catch.
                                recorder.CreateParagraph(detail.FilePath, childNode.Name + ": " + childNode.InnerText.ToString(), "Paragraph");
                            }
                            recorder.CreateParagraph(detail.FilePath, "--".PadRight(116, '-'), "HorizontalLine");
                        }
                    }
                    // This total is written only when a Version node matched. With no match, the
                    // section shows just the current build and its separator.
                    recorder.CreateParagraph(detail.FilePath, "Total Missing SQL Patches: " + count.ToString(), "SubSection");

                }
            }
            catch { }
        }

        /// <summary>
        /// Turns each row of the query result into its own mini-section: a spacer, a heading, a
        /// spacer, then a two-column name/value table. The heading is the row's first column, or
        /// the named column when headername is given.
        /// </summary>
        public static void WriteIndividualRow(string sql, string headername = null)
        {
            DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);
            foreach (DataRow row in odt.Rows)
            {
                CreateLineReturn();
                // Indexing a DataRow with a name that is not a column throws ArgumentException,
                // which stops this method at that row.
                if (headername == null) { recorder.CreateParagraph(detail.FilePath, row[0].ToString(), "SubSection"); }
                else { recorder.CreateParagraph(detail.FilePath, row[headername].ToString(), "SubSection"); }
                CreateLineReturn();

                DataTable odtTemp = new DataTable();
                // Clone copies only the schema, so odtTemp starts with the same columns and no
                // rows.
                odtTemp = odt.Clone();
                DataRow drTemp = odtTemp.NewRow();
                // Copying ItemArray places all of this row's values into the single new row in
                // column order.
                drTemp.ItemArray = row.ItemArray;
                odtTemp.Rows.Add(drTemp);

                // A one-row table transposes to one line per column. Columns (Name, State) with
                // the row (db1, ONLINE) give [Name | db1] and [State | ONLINE]. Even-indexed
                // columns are shaded, so the names column gets the shading.
                CreateFormattedTransposedTable(odtTemp);
            }
        }

        /// <summary>
        /// Same per-row layout as the SQL overload, for a DataTable the caller already holds. The
        /// caller's table is only read; each row is copied into a fresh one-row clone.
        /// </summary>
        public static void WriteIndividualRow(DataTable odt, string headername = null)
        {
            foreach (DataRow row in odt.Rows)
            {
                CreateLineReturn();
                if (headername == null) { recorder.CreateParagraph(detail.FilePath, row[0].ToString(), "SubSection"); }
                else { recorder.CreateParagraph(detail.FilePath, row[headername].ToString(), "SubSection"); }
                CreateLineReturn();

                DataTable odtTemp = new DataTable();
                odtTemp = odt.Clone();
                DataRow drTemp = odtTemp.NewRow();
                drTemp.ItemArray = row.ItemArray;
                odtTemp.Rows.Add(drTemp);

                CreateFormattedTransposedTable(odtTemp);
            }
        }

        /// <summary>
        /// Runs the query and writes its values as a bare grid, with no properties, header row or
        /// shading. Column names do not appear anywhere.
        /// </summary>
        public static void CreateUnformattedTable(string sql)
        {

            DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);

            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();
           
          
                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        // Database NULLs held as DBNull turn into empty strings through ToString,
                        // so they show as blank cells rather than failing.
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(odt.Rows[ir][ic].ToString()))));

                        row.Append(cell);
                    }

                    table1.Append(row);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }


        }


        /// <summary>
        /// DataTable overload of the bare grid. Zero rows still inserts an empty table element.
        /// </summary>
        public static void CreateUnformattedTable(DataTable odt)
        {


            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();


                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(odt.Rows[ir][ic].ToString()))));

                        row.Append(cell);
                    }

                    table1.Append(row);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }


        }

        /// <summary>
        /// Writes the query result as a styled table. The header row holds the DataTable's column
        /// names, shaded; data rows are unshaded. Errors are not caught here.
        /// </summary>
        public static void CreateTableWithHeaders(string sql)
        {
            
            DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);

            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();



                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);


                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };
                // The Bold element is added to the cell-properties template next to the shading,
                // so each header cell's cloned copy carries both.
                Bold b = new Bold() { Val = OnOffValue.FromBoolean(true) }; 

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);
              cellProperties.Append(b);

                TableRow row = new TableRow();
                // The header follows the DataTable's column order, which is the same order the
                // data loop uses by index, so labels and values stay aligned.
                foreach (DataColumn dc in odt.Columns)
                {
                    TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text((dc.ColumnName).ToString()))));
                    cell.Append(cellProperties.CloneNode(true));
                    row.Append(cell);
                }


                table1.Append(row);


                // A result with no rows leaves just the header row.
                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(odt.Rows[ir][ic].ToString()))));

                        row2.Append(cell);
                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }

        }


        /// <summary>
        /// DataTable overload of the headed, styled table. It reads the table without changing it.
        /// </summary>
        public static void CreateTableWithHeaders(DataTable odt)
        {

      

            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();



                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);

                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };
                Bold b = new Bold() { Val = OnOffValue.FromBoolean(true) };

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);
                cellProperties.Append(b);
                TableRow row = new TableRow();
                foreach (DataColumn dc in odt.Columns)
                {
                   
                    TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text((dc.ColumnName).ToString()))));
                    cell.Append(cellProperties.CloneNode(true));
                    row.Append(cell);
                }


                table1.Append(row);


                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(odt.Rows[ir][ic].ToString()))));

                        row2.Append(cell);
                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }

        }

        /// <summary>
        /// Writes the query result in the bordered "accent1" table style, with data rows only and
        /// no header row and no cell shading.
        /// </summary>
        public static void CreateTableWithoutHeaders(string sql)
        {
            DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);

            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();



                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);


 
                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };
                Bold b = new Bold() { Val = OnOffValue.FromBoolean(true) };

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);
                cellProperties.Append(b);
 

                // Rows and cells follow the DataTable's order exactly. Column names are not shown,
                // so the query must put a label into its own values if one is needed.
                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(odt.Rows[ir][ic].ToString()))));

                        row2.Append(cell);
                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }
        }

        /// <summary>
        /// DataTable overload of the styled table without headers.
        /// </summary>
        public static void CreateTableWithoutHeaders(DataTable odt)
        {
          
            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();



                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);


                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };
                Bold b = new Bold() { Val = OnOffValue.FromBoolean(true) };

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);
                cellProperties.Append(b);
                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        TableCell cell = new TableCell(
                            new Paragraph(
                            new Run(
                            new Text(odt.Rows[ir][ic].ToString()))));

                        row2.Append(cell);
                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }
        }

        //alternating rows
        public static void CreateTableWithHeadersAlternatingRows(string sql)
        {
        
// Unlike the plain headed writer, this catch also takes query failures, so a bad query or
// unreachable server leaves no table and raises no error.
try
            {
               

                DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);

                int rows = odt.Rows.Count;
                int cols = odt.Columns.Count;

                // Create a document by supplying the filepath. 
                using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
                {
                    Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                    Table table1 = new Table();



                    TableProperties prp = new TableProperties(
                        new TableStyle() { Val = "accent1" },
                        new TableBorders(
                            new TopBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new BottomBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new LeftBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new RightBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideHorizontalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideVerticalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            }
                        )
                    );


                    table1.AppendChild<TableProperties>(prp);


                    // 1. Create shading element
                    Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                    // 2. Add shading to cell properties
                    TableCellProperties cellProperties = new TableCellProperties();
                    cellProperties.Append(shading);

                    TableRow row = new TableRow();
                    foreach (DataColumn dc in odt.Columns)
                    {
                        TableCell cell = new TableCell(
                                    new Paragraph(
                                    new Run(
                                    new Text((dc.ColumnName).ToString()))));
                        cell.Append(cellProperties.CloneNode(true));
                        row.Append(cell);
                    }


                    table1.Append(row);


                    for (int ir = 0; ir < rows; ir++)
                    {
                        TableRow row2 = new TableRow();
                        for (int ic = 0; ic < cols; ic++)
                        {
                            // Odd data indexes are shaded. With four data rows (0–3), rows 1 and 3
                            // get the header's shading. Because the header is shaded too, the
                            // first data row under it is always plain.
                            if (ir % 2 == 1)
                            {
                                // A cell whose value fails is dropped without notice, so that
                                // table row ends up one cell short instead of the whole table
                                // failing.
                                try
                                {
                                    TableCell cell = new TableCell(
                                    new Paragraph(
                                    new Run(
                                    new Text(odt.Rows[ir][ic].ToString()))));
                                    cell.Append(cellProperties.CloneNode(true));
                                    row2.Append(cell);
                                }
                                catch { }
                            }
                            else
                            {
                                try
                                {
                                    TableCell cell = new TableCell(
                                    new Paragraph(
                                    new Run(
                                    new Text(odt.Rows[ir][ic].ToString()))));

                                    row2.Append(cell);

                                }
                                catch { }
                            }

                        }

                        table1.Append(row2);
                    }

                    Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
                }

            }
            catch { }
        }

     
        /// <summary>
        /// DataTable overload of the alternating headed table, with the same outer catch that hides
        /// any failure.
        /// </summary>
        public static void CreateTableWithHeadersAlternatingRows(DataTable odt)
        {
            try
            {
       

                int rows = odt.Rows.Count;
                int cols = odt.Columns.Count;

                // Create a document by supplying the filepath. 
                using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
                {
                    Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                    Table table1 = new Table();


                    TableProperties prp = new TableProperties(
                        new TableStyle() { Val = "accent1" },
                        new TableBorders(
                            new TopBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new BottomBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new LeftBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new RightBorder
                            {
                                Val =
                                    new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideHorizontalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new InsideVerticalBorder
                            {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            }
                        )
                    );


                    table1.AppendChild<TableProperties>(prp);

                    // 1. Create shading element
                    Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                    // 2. Add shading to cell properties
                    TableCellProperties cellProperties = new TableCellProperties();
                    cellProperties.Append(shading);

                    TableRow row = new TableRow();
                    foreach (DataColumn dc in odt.Columns)
                    {
                        TableCell cell = new TableCell(
                                    new Paragraph(
                                    new Run(
                                    new Text((dc.ColumnName).ToString()))));
                        cell.Append(cellProperties.CloneNode(true));
                        row.Append(cell);
                    }


                    table1.Append(row);


                    for (int ir = 0; ir < rows; ir++)
                    {
                        TableRow row2 = new TableRow();
                        for (int ic = 0; ic < cols; ic++)
                        {
                            if (ir % 2 == 1)
                            {
                                try
                                {
                                    TableCell cell = new TableCell(
                                    new Paragraph(
                                    new Run(
                                    new Text(odt.Rows[ir][ic].ToString()))));
                                    cell.Append(cellProperties.CloneNode(true));
                                    row2.Append(cell);
                                }
                                catch { }
                            }
                            else
                            {
                                try
                                {
                                    TableCell cell = new TableCell(
                                    new Paragraph(
                                    new Run(
                                    new Text(odt.Rows[ir][ic].ToString()))));

                                    row2.Append(cell);

                                }
                                catch { }
                            }
                        }

                        table1.Append(row2);
                    }

                    Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
                }
            }
            catch { }
        }

   
     
        /// <summary>
        /// Alternating shading without a header row. Because data index 0 is unshaded, the banding
        /// starts with a plain row. There is no outer catch, so query or file errors reach the
        /// caller.
        /// </summary>
        public static void CreateTableWithOutHeadersAlternatingRows(string sql)
        {
            DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);

            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();



                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);


                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);
       


                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        // The test is on ir, so whole rows alternate;
                        // CreateFormattedTransposedTable alternates by column instead.
                        if (ir % 2 == 1)
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));
                                cell.Append(cellProperties.CloneNode(true));
                                row2.Append(cell);
                            }
                            catch { }
                        }
                        else
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));

                                row2.Append(cell);
                            }
                            catch { }
                        }

                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }

        }

      
        /// <summary>
        /// DataTable overload of the alternating table without headers.
        /// </summary>
        public static void CreateTableWithOutHeadersAlternatingRows(DataTable odt)
        {
            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();



                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);


                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);
       


                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        if (ir % 2 == 1)
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));
                                cell.Append(cellProperties.CloneNode(true));
                                row2.Append(cell);
                            }
                            catch { }
                        }
                        else
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));

                                row2.Append(cell);
                            }
                            catch { }
                        }

                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }

        }



        /// <summary>
        /// Transposes the table, then shades every even-indexed column. For one-row input (as from
        /// WriteIndividualRow), this shades the name column. For three input rows, output columns
        /// 0–3 come out with 0 and 2 shaded. The caller's table is unchanged because the transpose
        /// builds a new one.
        /// </summary>
        public static void CreateFormattedTransposedTable(DataTable odt)
        {
            // The parameter now points to the new transposed table; later code reads only this
            // copy.
            odt = GenerateTransposedTable(odt);
            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();

                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);

        
                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);
  


                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        // The test is on the column index ic, not the row, so shading runs in
                        // vertical stripes down the table.
                        if (ic % 2 == 0)
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));
                                cell.Append(cellProperties.CloneNode(true));
                                row2.Append(cell);
                            }
                            catch { }
                        }
                        else
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));

                                row2.Append(cell);
                            }
                            catch { }
                        }

                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }
        }

        //write the transpose table
        public static void CreateFormattedTransposedTable(String sql)
        {
            // Same layout as the DataTable overload, fed by running the query first. Query errors
            // are not caught here.
            DataTable odt = MELROLIX.Core.db.mssql.query.SQL_returnQuery(detail.ConnectionString, sql);
            odt = GenerateTransposedTable(odt);

            int rows = odt.Rows.Count;
            int cols = odt.Columns.Count;

            // Create a document by supplying the filepath. 
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(detail.FilePath, true))
            {
                Body Body1 = wordDocument.MainDocumentPart.Document.Body;

                Table table1 = new Table();
                TableProperties prp = new TableProperties(
                    new TableStyle() { Val = "accent1" },
                    new TableBorders(
                        new TopBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new BottomBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new LeftBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new RightBorder
                        {
                            Val =
                                new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideHorizontalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        },
                        new InsideVerticalBorder
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 12
                        }
                    )
                );


                table1.AppendChild<TableProperties>(prp);


                // 1. Create shading element
                Shading shading = new Shading { Color = "White", Fill = "0D94C9" };

                // 2. Add shading to cell properties
                TableCellProperties cellProperties = new TableCellProperties();
                cellProperties.Append(shading);


                for (int ir = 0; ir < rows; ir++)
                {
                    TableRow row2 = new TableRow();
                    for (int ic = 0; ic < cols; ic++)
                    {
                        if (ic % 2 == 0)
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));
                                cell.Append(cellProperties.CloneNode(true));
                                row2.Append(cell);
                            }
                            catch { }
                        }
                        else
                        {
                            try
                            {
                                TableCell cell = new TableCell(
                                new Paragraph(
                                new Run(
                                new Text(odt.Rows[ir][ic].ToString()))));

                                row2.Append(cell);
                            }
                            catch { }
                        }
                    }

                    table1.Append(row2);
                }

                Body1.InsertBefore(table1, Body1.GetFirstChild<SectionProperties>());
            }
        }

        //linereturn
        public static void CreateLineReturn()
        {
            // Adds a Paragraph-style paragraph holding only a line break, used as vertical space
            // between blocks by WriteServerInfo and WriteIndividualRow.
            recorder.CreateParagraph(detail.FilePath, "\r\n", "Paragraph");

        }

        // Helper method to generate a transposed DataTable
        public static System.Data.DataTable GenerateTransposedTable(System.Data.DataTable inputTable)
        {
            //get column header
            System.Data.DataTable outputTable = new System.Data.DataTable();
            // Swaps rows and columns and returns a new table of strings. Output column 0 takes the
            // input's first column name, and each input row adds a column named by its first
            // value. Each input column then becomes one output row: its name first, then that
            // column's value from every input row. Input (Prop, Val) with rows (Edition, Std) and
            // (Ver, 15) gives columns Prop, Edition, Ver and rows [Prop, Edition, Ver] and [Val,
            // Std, 15]. An input with no columns throws at Columns[0].
            outputTable.Columns.Add(inputTable.Columns[0].ColumnName.ToString());

            //add column names based on row name
            foreach (System.Data.DataRow item in inputTable.Rows)
            {
                string columnname = item[0].ToString();
                // Column names must be unique in a DataTable. Two rows with the same first value,
                // or one equal to the first column's name, throw DuplicateNameException here.
                outputTable.Columns.Add(columnname);
            }
            // One output row per input column. An input with no rows still gives one single-cell
            // row per column, holding just the column names.
            for (int i = 0; i <= inputTable.Columns.Count - 1; i++)
            {

                // Create a new row for the transposed DataTable
                DataRow transposedRow = outputTable.NewRow();

                // Set the transposed value in the corresponding column
                transposedRow[0] = inputTable.Columns[i].ColumnName.ToString();

                for (int j = 0; j <= inputTable.Rows.Count - 1; j++)
                {

                    // Values are stored as strings, so the result loses the original types, and
                    // DBNull becomes an empty string.
                    String dr = inputTable.Rows[j][i].ToString();
                    // The offset of one skips output column 0, which holds the input column's
                    // name, so input row j lands in output column j + 1.
                    transposedRow[j + 1] = dr;
                }

                outputTable.Rows.Add(transposedRow);
            }



         

            return outputTable;
        }
    }
}

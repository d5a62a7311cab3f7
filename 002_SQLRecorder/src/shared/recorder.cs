using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using Word = DocumentFormat.OpenXml.Wordprocessing;
using System.Linq;
using System.Management.Automation;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace SQLRecorder.shared {
    /// <summary>
    /// Each public method opens the file, edits it and disposes it, so CreateDocument must run
    /// before the others.
    /// </summary>
    public class recorder {



        /// <summary>
        ///  used to create a template to store our records in 
        /// </summary>
        /// <param name="filePath"></param>

        public static void CreateDocument(string filePath) {
            // Changes made in this block are saved when the document is disposed.
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Create(filePath, WordprocessingDocumentType.Document)) {
                MainDocumentPart mainPart = wordDocument.AddMainDocumentPart();

                // create our document 
                // -> then create out main body 
                // -> then create our paragraph 
                // -> our run 
                // -> lastly 
                // -> add the text to the run & paragraph 
                mainPart.Document = new Document();
                Body body = mainPart.Document.AppendChild(new Body());
                Paragraph para = body.AppendChild(new Paragraph());
                Run run = para.AppendChild(new Run());
                // The empty run gives the body one paragraph and one run, which SetRunFont's
                // First() needs; with no run it throws.
                run.AppendChild(new Word.Text(""));
            }
        }


        /// <summary>
        /// used to create our paragraph and set our text 
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="paragraphtext"></param>
        
        public static void CreateParagraph(string filePath, string paragraphtext , string stylename ) {
            // Edits are written to the file when the using block disposes the document.
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(filePath, true)) {
                // create our paragraph 
                // -> then a run 
                // -> lastly 
                // -> add the text to the run & paragraph 
                // The final section properties (footers) stay the body's last element.
                Body body = wordDocument.MainDocumentPart.Document.Body;
                Paragraph para = body.InsertBefore(new Paragraph(), body.GetFirstChild<Word.SectionProperties>());
                // The style name is passed as both id and name. The properties are prepended, so
                // they stay first even though the run is appended afterwards.
                ApplyStyleToParagraph(wordDocument, stylename , stylename ,  para); 
                Run run = para.AppendChild(new Run());
                
                // This Text has no Space = Preserve, so leading or trailing spaces in
                // paragraphtext are not kept by Word.
                run.AppendChild(new Word.Text(paragraphtext));



            }
        }



        /// <summary>
        /// creates a page break 
        /// </summary>
        /// <param name="filePath"></param>
        public static void CreatePageBreak(string filePath) {
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(filePath, true)) {
                /*
                <w:p>
                    <w:r>
                      <w:br w:type="page" />
                    </w:r>
                </w:p>
                */
                Body body = wordDocument.MainDocumentPart.Document.Body;
                // A page break is a paragraph holding one run with a page-type break.
                body.InsertBefore(new Paragraph(
                    new Run(
                         new Break() { Type = BreakValues.Page })), body.GetFirstChild<Word.SectionProperties>());
                
            }
        }






        /// <summary>
        ///  used to create and add our font type to the pre-built template 
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="stylename"></param>

        public static void CreateAndAddParagraphStyle(string filePath, string stylename, string fontstyle = "Lucida Console" , int fontsize = 12 , string fontcolor = "default" , string aliases = "" , bool Bold = false, bool Italic = false ) {
            using (WordprocessingDocument document = WordprocessingDocument.Open(filePath, true)) {
                /* styles must live in this looks to see if exist
                 * otherwise we add a new stlye part 
                 */
                Styles _styles = (document?.MainDocumentPart?.StyleDefinitionsPart?.Styles ?? AddStylesPartToPackage(document).Styles);
                if (_styles != null) {

                    // StyleId and StyleName are both stylename, so CreateParagraph, which passes
                    // stylename as the id, finds this style by id.
                    Word.Style CustomStyle = new Word.Style() { Type = StyleValues.Paragraph, StyleId = stylename , CustomStyle = true, Default = false } ;
                    // An empty aliases string adds no Aliases element.
                    if (aliases != "") { CustomStyle.Append(new Aliases() { Val = aliases }); }
                    CustomStyle.Append(
                        new AutoRedefine() { Val = OnOffOnlyValues.Off },
                        new BasedOn() { Val = "Normal" },
                        new LinkedStyle() { Val = stylename },
                        new Locked() { Val = OnOffOnlyValues.Off },
                        new PrimaryStyle() { Val = OnOffOnlyValues.On },
                        new Word.StyleHidden() { Val = OnOffOnlyValues.Off },
                        new SemiHidden() { Val = OnOffOnlyValues.Off },
                        new StyleName() { Val = stylename },
                        new NextParagraphStyle() { Val = "Normal" },
                        new UIPriority() { Val = 1 },
                        new UnhideWhenUsed() { Val = OnOffOnlyValues.On }
                    );

                    StyleRunProperties runProperties = new StyleRunProperties();
                    if( Bold) { runProperties.Append(new Word.Bold()); }
                    // A colour is "auto" or six hex digits: "default" means auto, and a leading '#'
                    // as in "#0413fa" is dropped.
                    runProperties.Append(new Color() { Val = fontcolor == "default" ? "auto" : fontcolor.TrimStart('#') });
                    // Only the Ascii font slot is set, so characters outside that range keep the
                    // font inherited from Normal.
                    runProperties.Append(new RunFonts() { Ascii = fontstyle });
                    // FontSize is in half-points, so the point size is doubled: fontsize 12
                    // becomes "24", and 10.5 would not fit because fontsize is an int.
                    runProperties.Append(new FontSize() { Val = (fontsize * 2).ToString() });
                    if (Italic) { runProperties.Append(new Word.Italic()); }

                    CustomStyle.Append(runProperties);

                    // No existing style with this id is looked for; each call appends another
                    // definition with the same id.
                    _styles.Append(CustomStyle);

                }
            }
        }




        /* adds a new style part to the document
         * 
         * 
         * https://learn.microsoft.com/en-us/office/open-xml/structure-of-a-wordprocessingml-document
         */

        public static StyleDefinitionsPart AddStylesPartToPackage(WordprocessingDocument doc) {
            // Throws when either the document or its main part is null.
            if (doc?.MainDocumentPart == null) {
                throw new ArgumentNullException("MainDocumentPart is null.");
            }

            // Declare a variable to hold the new StyleDefinitionsPart.
            StylesPart stylePart;

            // Add a StyleDefinitionsPart to the WordprocessingDocument.
            stylePart = doc.MainDocumentPart.AddNewPart<StyleDefinitionsPart>();

            // Create a Style element and append it to the XML of the
            // StyleDefinitionsPart.
            Styles root = new Styles();
            // Saving an empty Styles root into the new part makes its Styles property readable by
            // the callers that use it straight after.
            root.Save(stylePart);

            // The cast holds because the part was created as a StyleDefinitionsPart.
            return (StyleDefinitionsPart)stylePart;
        }





        /// <summary>
        /// set the font type overall - optional line - not needed 
        /// </summary>
        /// <param name="fileName"></param>
        /// 
        public static void SetRunFont(string fileName) {
            // Open a WordprocessingDocument for editing using the filepath.
            using (WordprocessingDocument wordprocessingDocument =
                WordprocessingDocument.Open(fileName, true)) {
                // Assign a reference to the existing document body.
                if (wordprocessingDocument.MainDocumentPart == null) {
                    // Thrown when the opened package has no main document part.
                    throw new ArgumentNullException("MainDocumentPart is null.");
                }

                // This sets the first run into our font of arial 
                wordprocessingDocument.MainDocumentPart.Document.Descendants<Word.Run>().First()
                        .PrependChild<RunProperties>(
                            new Word.RunProperties(
                                new Word.RunFonts() { Ascii = "Arial"}
                            )
                        );

                // Save the changes to the document.
                wordprocessingDocument.MainDocumentPart.Document.Save();
            }
        }






        /// <summary>
        /// applies the style to the paragraph, adding the style to the document when it is missing 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="styleid"></param>
        /// <param name="stylename"></param>
        /// <param name="p"></param>

        public static void ApplyStyleToParagraph(WordprocessingDocument doc, string styleid, string stylename, Paragraph p) {
            if (doc == null) {
                throw new ArgumentNullException("doc");
            }

            // If the Word.Paragraph contains no ParagraphProperties object, create it.
            if (p.Elements<ParagraphProperties>().Count() == 0) {
                // Paragraph properties must be the first child of a paragraph, so they are
                // prepended, not appended.
                p.PrependChild<ParagraphProperties>(new ParagraphProperties());
            }

            // Get the paragraph properties element of the paragraph.
            ParagraphProperties pPr = p.Elements<ParagraphProperties>().First();

            // Get the Style Definitions Part.
            StylesPart stylePart = doc.MainDocumentPart?.StyleDefinitionsPart;

            // If the Styles Part does not exist, add it and then add the style.
            if (stylePart == null) {
                // A newly added part holds no styles, so the style is added without looking it up.
                stylePart = AddStylesPartToPackage(doc);
                AddNewStyle((StyleDefinitionsPart)stylePart, styleid, stylename);
            }

            else {
                // If the style is not in the document, add it.
                if (IsStyleIdInDocument(doc, styleid) != true) {
                    // The id was not found among paragraph styles, so a paragraph style whose name
                    // matches is looked for instead.
                    string styleid2 = GetStyleIdFromStyleName(doc, stylename);
                    if (styleid2 == null) {
                        // No styleid2, no style with this name in the document.
                        AddNewStyle((StyleDefinitionsPart)stylePart, styleid, stylename);
                    } else {
                        // A style with this name already exists under another id; the paragraph
                        // points at that id and no new style is added.
                        styleid = styleid2;
                    }
                }
            }

            // Set the style of the paragraph.
            pPr.ParagraphStyleId = new ParagraphStyleId() { Val = styleid };
        }





        /// <summary>
        ///  determines if the style used if part of the document already 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="styleid"></param>
        /// <returns></returns>
        public static bool IsStyleIdInDocument(WordprocessingDocument doc, string styleid) {
            // Get access to the Styles element for this document.
            Styles s = doc.MainDocumentPart?.StyleDefinitionsPart?.Styles;

            if (s == null) {
                return false;
            }

            // No styles at all in the document
            if (s.Elements<Word.Style>().Count() == 0) {
                return false;
            }

            // Get the style with the supplied style id
            var style = s.Elements<Word.Style>().Where(st => (st.StyleId != null) && (st.StyleId == styleid) && (st.Type == StyleValues.Paragraph)).FirstOrDefault();

            if (style == null) {
                return false;
            }

            return true;
        }



        /// <summary>
        ///  returns the style id that matches the style name, or null when there is no match 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="styleName"></param>
        /// <returns></returns>
        public static string GetStyleIdFromStyleName(WordprocessingDocument doc, string styleName) {
            StyleDefinitionsPart stylePart = doc.MainDocumentPart?.StyleDefinitionsPart;

            // Returns the id of the first paragraph style whose name matches exactly
            // (case-sensitive), or null when the part, its styles or a match is missing.
            return stylePart?.Styles?.Descendants<StyleName>()
                .Where(s => (s.Val?.Value?.Equals(styleName) ?? false)
                    && (((Style)s.Parent)?.Type == StyleValues.Paragraph))
                .Select(n => ((Style)n.Parent)?.StyleId)
                .FirstOrDefault();
        }





        /// <summary>
        /// used to add a new stle 
        /// </summary>
        /// <param name="styleDefinitionsPart"></param>
        /// <param name="styleid"></param>
        /// <param name="stylename"></param>

        public static void AddNewStyle(StyleDefinitionsPart styleDefinitionsPart, string styleid, string stylename) {
            // Access the root element of the styles part.
            if (styleDefinitionsPart.Styles == null) {
                // A part without a Styles root gets an empty one so the style can be appended.
                styleDefinitionsPart.Styles = new Styles();
            }

            Styles styles = styleDefinitionsPart.Styles;

            // Construct a new Style element
            Style st = new Style() { Type = StyleValues.Paragraph, StyleId = styleid, CustomStyle = true };

            // Create and add child elements
            StyleName stt = new StyleName() { Val = stylename };
            BasedOn bo = new BasedOn() { Val = "Normal" };
            NextParagraphStyle npps = new NextParagraphStyle() { Val = "Normal" };

            st.Append(stt);
            st.Append(bo);
            st.Append(npps);

            StyleRunProperties srp = new StyleRunProperties();
            // The default style is bold and italic in the Accent2 theme color.
            Word.Bold bold = new Word.Bold();


            srp.Append(bold);
            srp.Append(new Color() { ThemeColor = ThemeColorValues.Accent2 });
            srp.Append(new RunFonts() { Ascii = "Lucida Console" });   // default font  type 
            // "24" half-points is a 12 pt default, matching the fontsize default of
            // CreateAndAddParagraphStyle.
            srp.Append(new FontSize() { Val = "24" });                 // default font size      
            srp.Append(new Italic());

            st.Append(srp);

            // Append our constructed Style element to our Styles element.
            styles.Append(st);
        }






        /// <summary>
        /// Reads the server's configuration settings into a three-column bordered table.
        /// </summary>
        public static void CreateTable(string filePath) {

            String Connection_String = @"Data Source=dbhost.example\SQL14DEV;Initial Catalog=master;Integrated Security=SSPI;";
            // SP_CONFIGURE runs as command text; the reader's columns are read by name below, so
            // name, config_value and run_value must be in its result.
            string cmdString = "SP_CONFIGURE";

            using (SqlConnection SQLCon = new SqlConnection(Connection_String)) {
                SqlCommand cmd = new SqlCommand(cmdString, SQLCon);
                // The connection stays open, and the reader is read, while the whole table is
                // built inside the document block.
                SQLCon.Open();
                SqlDataReader sdr = cmd.ExecuteReader();
                using (WordprocessingDocument doc = WordprocessingDocument.Open(filePath, true)) {
                    // Create an empty table.
                    Body body = doc.MainDocumentPart.Document.Body;
                    // Border Size is in eighths of a point: 12 gives 1.5 pt lines here, while 4 in
                    // ApplyTableStyle gives 0.5 pt.
                    Word.Table table = new Word.Table();

                    // Create a TableProperties object and specify its border information.
                    Word.TableProperties tblProp = new Word.TableProperties(
                        new Word.TableStyle() { Val = "LightGrid-Accent4" },

                        new Word.TableBorders(
                            new Word.TopBorder() {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new Word.BottomBorder {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new Word.LeftBorder() {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new Word.RightBorder() {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new Word.InsideHorizontalBorder() {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            },
                            new Word.InsideVerticalBorder() {
                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                Size = 12
                            }
                        )
                    );


                    // Append the TableProperties object to the empty table.
                    table.AppendChild<Word.TableProperties>(tblProp);

                    // The header row is appended before the data, so it is always the first row.
                    Word.TableRow tr = new Word.TableRow();
                    tr.Append(
                        new Word.TableCell(
                            new Word.Paragraph(
                                new Word.Run(
                                    new Word.Text("Name"))))
                    );

                    tr.Append(
                        new Word.TableCell(
                            new Word.Paragraph(
                                new Word.Run(
                                    new Word.Text("Config_Value"))))
                    );

                    tr.Append(
                        new Word.TableCell(
                            new Word.Paragraph(
                                new Word.Run(
                                    new Word.Text("Run_Value"))))
                    );

                    // adding to the table 
                    table.Append(tr);

                    // One row per setting; when nothing is returned, the table holds only the
                    // header row.
                    while (sdr.Read()) {

                        Word.TableRow cr = new Word.TableRow();
                        // A NULL column value gives an empty cell, because DBNull.ToString()
                        // returns an empty string.
                        cr.Append(
                            new Word.TableCell(
                                new Word.Paragraph(
                                    new Word.Run(
                                        new Word.Text(sdr["name"].ToString()))))
                        );

                        cr.Append(
                            new Word.TableCell(
                                new Word.Paragraph(
                                    new Word.Run(
                                        new Word.Text(sdr["config_value"].ToString()))))
                        );

                        cr.Append(
                            new Word.TableCell(
                                new Word.Paragraph(
                                    new Word.Run(
                                        new Word.Text(sdr["run_value"].ToString()))))
                        );

                        // adding to the table 
                        table.Append(cr);
                    }


                    // this has to be appended to the main document to be seen
                    body.InsertBefore(table, body.GetFirstChild<Word.SectionProperties>());
                }
            }
        }


        /// <summary>
        ///  WORKSPACE FOR Table Styles 
        /// </summary>
        /// <param name="filePath"></param>
        public static void ApplyTableStyle(string filePath) {

            // Each call appends another "CustomTableStyle" definition and an empty table with no
            // rows.
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(filePath, true)) {
                // The document body
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                Body body = mainPart.Document.Body;
                Word.Table table = new Word.Table();

                // Define table properties and apply the custom table style
                Word.TableProperties tblProp = new Word.TableProperties(
                    new Word.TableStyle() { Val = "CustomTableStyle" }
                );

                table.AppendChild<Word.TableProperties>(tblProp);

                // Ensure StyleDefinitionsPart exists
                StyleDefinitionsPart stylePart = mainPart.StyleDefinitionsPart;
                // A new styles part gets an empty Styles root so the style below can be appended.
                if (stylePart == null) {
                    // If StyleDefinitionsPart doesn't exist, create it
                    stylePart = mainPart.AddNewPart<StyleDefinitionsPart>();
                    stylePart.Styles = new Styles();
                }

                // Get reference to styles element
                Styles styles = stylePart.Styles;

                // Define a custom table style with borders and cell margins
                Word.Style customTableStyle = new Word.Style() {
                    Type = StyleValues.Table,
                    StyleId = "CustomTableStyle",
                    CustomStyle = true
                };

                // The style id "CustomTableStyle" must match the TableStyle value set on the table
                // above, or the table gets no borders or margins from it. Margins of 100 dxa are 5
                // pt on each side of the cell text.
                customTableStyle.Append(
                    new StyleName() { Val = "Custom Table Style" },
                    new BasedOn() { Val = "TableNormal" },
                    new UIPriority() { Val = 99 },
                    new Rsid() { Val = "00000000" },
                    // Define borders for the table
                    new StyleTableProperties(
                        new Word.TableBorders(
                            new Word.TopBorder() {
                                Val = BorderValues.Single,
                                Size = 4
                            },
                            new Word.BottomBorder() {
                                Val = BorderValues.Single,
                                Size = 4
                            },
                            new Word.LeftBorder() {
                                Val = BorderValues.Single,
                                Size = 4
                            },
                            new Word.RightBorder() {
                                Val = BorderValues.Single,
                                Size = 4
                            },
                            new Word.InsideHorizontalBorder() {
                                Val = BorderValues.Single,
                                Size = 4
                            },
                            new Word.InsideVerticalBorder() {
                                Val = BorderValues.Single,
                                Size = 4
                            }
                        ),
                        new TableCellMarginDefault(
                            new Word.TopMargin() {
                                Width = "100",
                                Type = TableWidthUnitValues.Dxa
                            },
                            new Word.TableCellLeftMargin() {
                                Width = 100,
                                Type = TableWidthValues.Dxa
                            },
                            new Word.BottomMargin() {
                                Width = "100",
                                Type = TableWidthUnitValues.Dxa
                            },
                            new Word.TableCellRightMargin() {
                                Width = 100,
                                Type = TableWidthValues.Dxa
                            }
                        )
                    )
                );

                // Add custom table style to styles definition
                styles.Append(customTableStyle);

                // Save styles
                stylePart.Styles.Save();

                // Add table to document body
                body.InsertBefore(table, body.GetFirstChild<Word.SectionProperties>());
                // Styles and document are saved explicitly before the document is disposed.
                mainPart.Document.Save();
            }


        }




        /// <summary>
        /// file path = location to save to 
        /// footerText = text to go to the footer 
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="footerText"></param>

        public static void CreateFooter(string filePath, string footerText) {
            // Each call adds another footer part and another default footer reference to the last
            // section properties.
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(filePath, true)) {
                // Get the MainDocumentPart
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;

                // Add a new FooterPart to the document
                FooterPart footerPart = mainPart.AddNewPart<FooterPart>();

                // Generate an ID for the footer part
                string footerId = mainPart.GetIdOfPart(footerPart);

                // Create a footer element
                Word.Footer footer = new Word.Footer();

                // Create a paragraph and add text to it
                Word.Paragraph footerParagraph = new Word.Paragraph();
                // The paragraph properties are appended before the run so they are the paragraph's
                // first child.
                ParagraphProperties pPr = new ParagraphProperties();

                // Set Justification to left
                Justification justification = new Justification() { Val = JustificationValues.Left };
                pPr.Append(justification);
                footerParagraph.Append(pPr);

                Word.Run footerRun = new Word.Run();
                // Unlike the justified footer, this Text has no Space = Preserve, so leading or
                // trailing spaces in footerText are not kept.
                Word.Text footerTextElement = new Word.Text(footerText);

                // Insert a page number field
                SimpleField simpleField = new SimpleField() { Instruction = "PAGE" };
                // The text is appended before the field, so the page number follows footerText.
                footerRun.Append(footerTextElement);
                footerRun.Append(simpleField);

                footerParagraph.Append(footerRun);

                // Append the paragraph to the footer
                footer.Append(footerParagraph);

                // Add the footer to the footer part
                footerPart.Footer = footer;

                // Save the footer part
                footerPart.Footer.Save();

                // Create a section properties element
                Word.SectionProperties sectionProperties =
                    wordDocument.MainDocumentPart.Document.Body.Elements<Word.SectionProperties>().LastOrDefault();
                // When the body has no section properties yet, new ones are appended at the end of
                // the body.
                if (sectionProperties == null) {
                    sectionProperties = new Word.SectionProperties();
                    wordDocument.MainDocumentPart.Document.Body.Append(sectionProperties);
                }

                // Append the footer reference to the section properties
                FooterReference footerReference = new FooterReference() { Type = HeaderFooterValues.Default, Id = footerId };
                // Default-type references apply to every page of the section that has no
                // first-page or even-page footer.
                sectionProperties.Append(footerReference);

                // Save the document
                mainPart.Document.Save();
            }
        }


        /// <summary>
        ///  create out footer and page numebr and also justify the text to the right 
        /// </summary>
        /// <param name="filePath"></param>
        public static void CreateJustifiedFooter(string filePath) {
            // Left cell holds fixed text and the page number; right cell holds the date,
            // right-justified.
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(filePath, true)) {
                // Get the MainDocumentPart
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;

                // Add a new FooterPart to the document
                FooterPart footerPart = mainPart.AddNewPart<FooterPart>();

                // Generate an ID for the footer part
                string footerId = mainPart.GetIdOfPart(footerPart);

                // Create a footer element
                Word.Footer footer = new Word.Footer();

                // Create a table to hold the footer contents
                Word.Table table = new Word.Table();

                // Define table border properties
                Word.TableProperties tableProperties = new Word.TableProperties(
                    new Word.TableBorders(
                        new Word.TopBorder() { Val = BorderValues.None },
                        new Word.BottomBorder() { Val = BorderValues.None },
                        new Word.LeftBorder() { Val = BorderValues.None },
                        new Word.RightBorder() { Val = BorderValues.None },
                        new Word.InsideHorizontalBorder() { Val = BorderValues.None },
                        new Word.InsideVerticalBorder() { Val = BorderValues.None }
                    )
                );
                // All borders set to None keep the table's lines from showing in the footer.
                table.AppendChild(tableProperties);

                // Create a table row
                Word.TableRow row = new Word.TableRow();

                // Create a table cell for the left-aligned text
                Word.TableCell leftCell = new Word.TableCell(
                    new Word.Paragraph(
                        new Word.Run(
                            new Word.Text("Confidential Document - Page ") { Space = SpaceProcessingModeValues.Preserve },
                            new SimpleField() { Instruction = "PAGE" }
                            )
                    )
                );

                // The width is in dxa (twentieths of a point): 5000 gives 250 pt, about 3.47 in,
                // and the two cells together 10000 dxa, about 6.94 in. The left cell's text is
                // written with Space = Preserve so the trailing space before the page number is
                // kept.
                TableCellProperties leftCellProperties = new TableCellProperties(
                    new TableCellWidth() { Type = TableWidthUnitValues.Dxa, Width = "5000" }
                );

                leftCell.Append(leftCellProperties);
                row.Append(leftCell);

                // Create a table cell for the right-aligned text
                Word.TableCell rightCell = new Word.TableCell(
                    new Word.Paragraph(
                        new ParagraphProperties(
                            new Justification() { Val = JustificationValues.Right }
                        ),
                        new Word.Run(
                            new Word.Text(DateTime.Now.ToString())
                        )
                    )
                );

                // The date is DateTime.Now formatted with the current culture when this runs; it
                // is plain text, so it does not change when the document is reopened.
                TableCellProperties rightCellProperties = new TableCellProperties(
                    new TableCellWidth() { Type = TableWidthUnitValues.Dxa, Width = "5000" }
                );

                rightCell.Append(rightCellProperties);
                row.Append(rightCell);

                // Append the table row to the table
                table.Append(row);

                // Add the table to the footer
                footer.Append(table);

                // Add the footer to the footer part
                footerPart.Footer = footer;

                // Save the footer part
                footerPart.Footer.Save();

                // Create a section properties element
                Word.SectionProperties sectionProperties =
                    wordDocument.MainDocumentPart.Document.Body.Elements<Word.SectionProperties>().LastOrDefault();
                if (sectionProperties == null) {
                    sectionProperties = new Word.SectionProperties();
                    wordDocument.MainDocumentPart.Document.Body.Append(sectionProperties);
                }

                // Append the footer reference to the section properties
                FooterReference footerReference = new FooterReference() { Type = HeaderFooterValues.Default, Id = footerId };
                sectionProperties.Append(footerReference);

                // Save the document
                mainPart.Document.Save();
            }
        }
    }
}

/*
 * Writes and edits XML files on disk in two ways. XmlTextWriter creates or overwrites a file
 * holding only a root element and a comment, and XmlDocument loads a file, changes nodes in memory
 * and saves it back. The three-part WriteXML overloads chain the two: they write the root first
 * and then reopen the file to add children. AppendXML and the edit methods need a file that
 * already has a root element. Every public method catches any exception and stores its message in
 * main.sError, so AppendXML, AppendXMLAttribute and EditXMLNode leave the file unchanged when they
 * fail before Save.
 */
using System;
using System.Xml;
using MELROLIX.Core;

namespace MELROLIX.Core.xml
{
	public class writer
	{


        /// <summary>
        /// Creates or overwrites XMLFile with a root named MainElement whose only child is a
        /// comment; MainElement "config" and Comment "v1" give &lt;config&gt;&lt;!--config
        /// v1--&gt;&lt;/config&gt;.
        /// </summary>
        public static void WriteXML(string XMLFile, string MainElement, string Comment)
        {
            try
            {
                using (XmlTextWriter textWriter = new XmlTextWriter(XMLFile, System.Text.Encoding.UTF8))
                {
                    textWriter.WriteStartElement(MainElement, "");
                    textWriter.WriteComment(MainElement.ToString() + " " + Comment.ToString());
                    textWriter.WriteEndElement();
                    textWriter.Close();
                }
            }//end try
            catch(Exception e)
            {
                MELROLIX.Core.main.sError = e.Message.ToString();
            }//end catch
        }//end WriteXML


        /// <summary>
        /// Same as the overload above, but the target is path and XMLFile joined with a backslash,
        /// so a path already ending in one gets a doubled separator.
        /// </summary>
        public static void WriteXML(string path, string XMLFile, string MainElement, string Comment)
        {
            try
            {
                using (XmlTextWriter textWriter = new XmlTextWriter(path + "\\" + XMLFile, System.Text.Encoding.UTF8))
                {
                    textWriter.WriteStartElement(MainElement, "");
                    textWriter.WriteComment(MainElement.ToString() + " " + Comment.ToString());
                    textWriter.WriteEndElement();
                    textWriter.Close();
                }
            }//end try
            catch(Exception e)
            {
                MELROLIX.Core.main.sError = e.Message.ToString();
            }//end catch
        }//end WriteXML

		
		/// <summary>
		/// Adds one toplevelnode element under the fresh root, with a child per parameters entry
		/// whose text is info at the same index. info needs at least parameters.Length entries. The
		/// inner loop repeats the same assignment and append, and appending a node already in the
		/// tree only moves it. So parameters {a,b} with info {1,2} add one
		/// &lt;top&gt;&lt;a&gt;1&lt;/a&gt;&lt;b&gt;2&lt;/b&gt;&lt;/top&gt;. With an empty info the
		/// inner loop never runs and toplevelnode is never attached.
		/// </summary>
		public static void WriteXML(string XMLFile, string MainElement, string Comment, string toplevelnode, string[] parameters, string[] info)
		{
			try
			{
				using (XmlTextWriter textWriter = new XmlTextWriter(XMLFile, System.Text.Encoding.UTF8))
				{
					textWriter.WriteStartElement(MainElement, "");
					textWriter.WriteComment(MainElement.ToString() + " " + Comment.ToString());
					textWriter.WriteEndElement();
					textWriter.Close();
				}
				// The using block must have closed the writer before this Load, so the file is
				// complete and released.
				XmlDocument doc = new XmlDocument();
				doc.Load(XMLFile);
				XmlNode[] xEM = new XmlNode[parameters.Length];
				XmlNode[] xNode = new XmlNode[info.Length];
				XmlNode xDESC = doc.CreateElement(toplevelnode);
				for(int i=0; i<parameters.Length;i++)
				{
					xEM[i] = doc.CreateElement(parameters[i].ToString());
					xDESC.AppendChild(xEM[i]);
					for(int b=0;b<info.Length;b++)
					{
						xEM[i].InnerText = info[i].ToString();
						doc.DocumentElement.AppendChild(xDESC);
					}//end for
				}//end for
				doc.Save(XMLFile);
			}//end try
			catch(Exception e)
			{
				MELROLIX.Core.main.sError = e.Message.ToString();
			}//end catch
		}//end WriteXMLl

		/// <summary>
		/// Builds one element per toplevelnode name and gives each the full set of parameters
		/// children with the same texts. {t1,t2} with {a} and {1} yield
		/// &lt;t1&gt;&lt;a&gt;1&lt;/a&gt;&lt;/t1&gt;&lt;t2&gt;&lt;a&gt;1&lt;/a&gt;&lt;/t2&gt;.
		/// </summary>
		public static void WriteXML(string XMLFile, string MainElement, string Comment, string[] toplevelnode, string[] parameters, string[] info)
		{
			try
			{
				using (XmlTextWriter textWriter = new XmlTextWriter(XMLFile, System.Text.Encoding.UTF8))
				{
					textWriter.WriteStartElement(MainElement, "");
					textWriter.WriteComment(MainElement.ToString() + " " + Comment.ToString());
					textWriter.WriteEndElement();
					textWriter.Close();
				}
				XmlDocument doc = new XmlDocument();
				doc.Load(XMLFile);
				XmlNode[] xEM = new XmlNode[parameters.Length];
				XmlNode[] xNode = new XmlNode[info.Length];
				XmlNode[] xDESC = new XmlNode[toplevelnode.Length];
				for(int i=0; i<toplevelnode.Length; i++)
				{
					xDESC[i] = doc.CreateElement(toplevelnode[i].ToString());
					for(int j = 0; j < parameters.Length;j++)
					{
						xEM[j] = doc.CreateElement(parameters[j].ToString());
						xDESC[i].AppendChild(xEM[j]);
						for(int k = 0; k < info.Length; k++)
						{
							xEM[j].InnerText = info[j].ToString();
							doc.DocumentElement.AppendChild(xDESC[i]);
						}
					}
				}//end inner for/outter for
				doc.Save(XMLFile);
			}//end try
			catch(Exception e)
			{
				MELROLIX.Core.main.sError = e.Message.ToString();
			}//end catch
		}//end WriteXMLl

		/// <summary>
		/// Adds one toplevelNode element at the end of the existing root, with a child per
		/// Parameters entry holding Info at the same index. Re-appending pNODE each pass only moves
		/// it, and with an empty Parameters it is never attached.
		/// </summary>
		public static void AppendXML(string XMLFile, string toplevelNode, string[] Parameters, string[] Info)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(XMLFile);
				XmlNode pNODE = doc.CreateElement(toplevelNode);
				XmlNode[] pEM = new XmlNode[Parameters.Length];
				
				for(int i=0; i<Parameters.Length; i++)
				{
					pEM[i] = doc.CreateElement(Parameters[i].ToString());
					pNODE.AppendChild(pEM[i]);
					pEM[i].InnerText = Info[i].ToString();
					doc.DocumentElement.AppendChild(pNODE);
				}
				doc.Save(XMLFile);
			}//end try
			catch(Exception e)
			{
				MELROLIX.Core.main.sError = e.Message.ToString();
			}//end catch
		}//end AppendXML


		/// <summary>
		/// Children alternate by index between Parameters and SubParameters names: {p,q} and {s,t}
		/// give &lt;top&gt;&lt;p/&gt;&lt;s/&gt;&lt;q/&gt;&lt;t/&gt;&lt;/top&gt;, with texts from
		/// Info and SubInfo. All four arrays need Parameters.Length entries.
		/// </summary>
		public static void AppendXML(string XMLFile, string toplevelNode, string[] Parameters, string[] Info, string[] SubParameters, string[] SubInfo)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(XMLFile);
				XmlNode pNODE = doc.CreateElement(toplevelNode);
				XmlNode[] pEM = new XmlNode[Parameters.Length];
				XmlNode[] pSM = new XmlNode[Parameters.Length];
				
				for(int i=0; i<Parameters.Length; i++)
				{
					pEM[i] = doc.CreateElement(Parameters[i].ToString());
					pSM[i] = doc.CreateElement(SubParameters[i].ToString());
					pNODE.AppendChild(pEM[i]);
					pNODE.AppendChild(pSM[i]);
					pEM[i].InnerText = Info[i].ToString();
					pSM[i].InnerText = SubInfo[i].ToString();
					doc.DocumentElement.AppendChild(pNODE);
				}
				doc.Save(XMLFile);
			}//end try
			catch(Exception e)
			{
				MELROLIX.Core.main.sError = e.Message.ToString();
			}//end catch
		}//end AppendXML


		/// <summary>
		/// Makes a separate top-level element per index, each holding Parameters[i] and
		/// SubParameters[i]. The loop counts Parameters, so extra toplevelNode names are ignored
		/// and a shorter toplevelNode array throws.
		/// </summary>
		public static void AppendXML(string XMLFile, string[] toplevelNode, string[] Parameters, string[] Info, string[] SubParameters, string[] SubInfo)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(XMLFile);
				XmlNode[] pNODE = new XmlNode[toplevelNode.Length];
				XmlNode[] pEM = new XmlNode[Parameters.Length];
				XmlNode[] pSM = new XmlNode[Parameters.Length];
				
				for(int i=0; i<Parameters.Length; i++)
				{
					pNODE[i] = doc.CreateElement(toplevelNode[i].ToString());
					pEM[i] = doc.CreateElement(Parameters[i].ToString());
					pSM[i] = doc.CreateElement(SubParameters[i].ToString());
					pNODE[i].AppendChild(pEM[i]);
					pNODE[i].AppendChild(pSM[i]);
					pEM[i].InnerText = Info[i].ToString();
					pSM[i].InnerText = SubInfo[i].ToString();
					doc.DocumentElement.AppendChild(pNODE[i]);
				}
				doc.Save(XMLFile);
			}//end try
			catch(Exception e)
			{
				MELROLIX.Core.main.sError = e.Message.ToString();
			}//end catch
		}//end AppendXML

        /// <summary>
        /// Appends one toplevelnode element with a child per parameters entry, as in the first
        /// AppendXML. An empty info array leaves it unattached.
        /// </summary>
        public static void AppendXML(string XMLFile, string mainelement,string toplevelnode, string[] parameters, string[] info)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(XMLFile);
                XmlNode[] pEM = new XmlNode[parameters.Length];
                XmlNode[] pSM = new XmlNode[info.Length];
                XmlNode pNODE = doc.CreateElement(toplevelnode);

                for (int i=0; i<parameters.Length; i++)
                {
                     pEM[i] = doc.CreateElement(parameters[i].ToString());
                    for (int b=0; b<info.Length; b++)
                    {
                        pEM[i].InnerText = info[i].ToString();
                        pNODE.AppendChild(pEM[i]);
						doc.DocumentElement.AppendChild(pNODE);
                    }//end for
                }//end for
                doc.Save(XMLFile);
            }//end try
            catch(Exception e)
            {
                MELROLIX.Core.main.sError = e.Message.ToString();
            }//end catch
        }//end WriteXMLl

        /// <summary>
        /// Sets Attribute on the first node that the XPath sPath matches, replacing an existing
        /// value or adding the attribute. With no match, or on a node without attributes such as a
        /// text node, the document is saved with no change.
        /// </summary>
        public static void AppendXMLAttribute(string xmlFile, string sPath, string Attribute, string attributeValue)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);
                XmlNode node = doc.SelectSingleNode(sPath);
                if (!((node == null) || (node.Attributes == null)))
                {
                    XmlAttribute attr = node.Attributes[Attribute];
                    if (attr != null)
                    {
                        attr.Value = attributeValue;
                    }
                    else
                    {
                        attr = doc.CreateAttribute(Attribute);
                        attr.Value = attributeValue;
                        node.Attributes.Append(attr);
                    }//end if/else
                }//end if
                doc.Save(xmlFile);
            }//end try
            catch(Exception e)
            {
                MELROLIX.Core.main.sError = e.Message.ToString();
            }//end catch
        }//end AppendXMLAttribute



        /// <summary>
        /// Each sNodes entry is an old text value. The first node under sPath with that text gets
        /// sNodeValues at the same index, and x carries the index. Edits apply in memory in order,
        /// so later lookups see earlier replacements. A value with no match throws, Save is skipped
        /// and none of the call's edits reach the file.
        /// </summary>
        public static void EditXMLNode(string xmlFile, string sPath, string[] sNodes, string[] sNodeValues)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);
                XmlNode node;
                int x = 0;

                foreach(string ss in sNodes)
                {  
                    // With sPath //item and old value x, the query is //item[.='x'].
                    node = doc.SelectSingleNode(sPath + "[.=" + XPathLiteral(sNodes[x].ToString()) + "]");
                    node.InnerText = sNodeValues[x].ToString();
                    x++;
                }//end foreach

                doc.Save(xmlFile);
            }//end try
            catch(Exception e)
            {
                MELROLIX.Core.main.sError = e.Message.ToString();
            }//end catch
        }//end EditXMLNode



        /// <summary>
        /// Single-value form: a missing match throws inside the try, so nothing is saved.
        /// </summary>
        public static void EditXMLNode(string xmlFile, string sPath, string sNodes, string sNodeValues)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);
                XmlNode node;

                node = doc.SelectSingleNode(sPath + "[.=" + XPathLiteral(sNodes.ToString()) + "]");
                node.InnerText = sNodeValues.ToString();

                doc.Save(xmlFile);
            }//end try
            catch(Exception e)
            {
                MELROLIX.Core.main.sError = e.Message.ToString();
            }//end catch
        }//end EditXMLNode

        /// <summary>
        /// Quotes a value as an XPath 1.0 string literal. It uses single quotes when the value has
        /// no apostrophe and double quotes when it has no double quote. Otherwise it builds concat
        /// with each apostrophe in double quotes, so it's "x" becomes concat('it',"'",'s "x"').
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }//end XPathLiteral
    }//end class
}//end namespace

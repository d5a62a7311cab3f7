using System;using System.Data;
using System.Xml.XPath;

namespace MELROLIX.Core.xml
{
    /// <summary>
    /// Apart from ReadXMLString, these methods return results through main.XMLString, main.sMessage
    /// and main.sError.
    /// </summary>
    public class reader
    {
        /// <summary>
        /// Retrieves the XMLString from the XML where the XMLVariable
        /// is equal to the XML element name within the file.
        /// </summary>
        /// <param name="XMLFile">The file that hosts the XML</param>
        /// <param name="XMLVariable">The variable name within the XML file.</param>
        public static void XML_ReadString(string XMLFile ,string XMLVariable)
        {
            try
            {
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                // ReadXml infers tables from the file's structure. If it finds none, Tables[0]
                // throws and the catch records the message.
                ds.ReadXml(XMLFile);
                dt = ds.Tables[0];
                
                // Each row overwrites XMLString, so only the last row's value remains. With zero
                // rows, the previous value is left unchanged.
                for(int i = 0; i < dt.Rows.Count; i++)
                {
                    // An unknown column name throws and is recorded in sError. A DBNull cell
                    // becomes an empty string.
                    MELROLIX.Core.main.XMLString = dt.Rows[i][XMLVariable].ToString();
                }//end for

                // On success only sMessage is set. Any earlier sError text is left in place.
                MELROLIX.Core.main.sMessage = "XML Variable has been read!";
            }//end try
            catch (Exception x)
            {
                MELROLIX.Core.main.sError = x.Message.ToString();
            }//end catch
        }//end XML_ReadString



        /// <summary>
        /// Retrieves the XMLString from the XML file based upon its DataSet array 
        /// index.  In order to access the proper index, please use the following 
        /// DataSet.Tables[0].Columns[integer].ColumnName to ascertain the element
        /// to the integer.
        /// </summary>
        /// <param name="XMLFile">The file that hosts the XML</param>
        /// <param name="XMLIndex">The DataSet column number value.</param>
        public static void XML_ReadString(string XMLFile ,int XMLIndex)
        {
            try
            {
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                ds.ReadXml(XMLFile);
                dt = ds.Tables[0];

                for(int i = 0; i < dt.Rows.Count; i++)
                {
                    // XMLIndex is a zero-based column position; one outside the range throws and
                    // is recorded in sError.
                    MELROLIX.Core.main.XMLString = dt.Rows[i][XMLIndex].ToString();
                }//end for

                MELROLIX.Core.main.sMessage = "XML Variable has been read!";
            }//end try
            catch (Exception x)
            {
                MELROLIX.Core.main.sError = x.Message.ToString();
            }//end catch
        }//end XML_ReadString



        /// <summary>
        /// Retrieves the XMLString from the XML where the XMLVariable
        /// is equal to the XML element name within the file.
        /// </summary>
        /// <param name="XMLFile">The file that hosts the XML</param>
        /// <param name="XMLVariable">The variable name within the XML file.</param>
        public static string ReadXMLString(string XMLFile ,string XMLVariable)
        {
            try
            {
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                ds.ReadXml(XMLFile);
                dt = ds.Tables[0];
                
                for(int i = 0; i < dt.Rows.Count; i++)
                {
                    MELROLIX.Core.main.XMLString = dt.Rows[i][XMLVariable].ToString();
                }//end for

                MELROLIX.Core.main.sMessage = "XML Variable has been read!";
                // This returns the shared static, so a file with zero rows returns whatever an
                // earlier call left there.
                return MELROLIX.Core.main.XMLString;
            }//end try
            catch (Exception x)
            {
                MELROLIX.Core.main.sError = x.Message.ToString();
                return null;
            }//end catch
        }//end XML_ReadString

        public static string searchString(string xmlfile, string searchCriteria)
        {
            string result = null;
            // There is no try here, so a missing file or a bad expression throws to the caller.
            XPathDocument doc = new XPathDocument(xmlfile);
            XPathNavigator nav = doc.CreateNavigator();
            // Compile a standard XPath expression
            XPathExpression expr = nav.Compile(@"//" + searchCriteria);
            XPathNodeIterator iterator = nav.Select(expr);
            while (iterator.MoveNext())
            {
                
                XPathNavigator navigator = iterator.Current;
                // The last match wins, and no match returns null. InnerXml includes any child
                // markup.
                result = navigator.InnerXml.ToString();
                
            }//end while
            return result;
        }//end searchString
    }//end class
}//end namespace

/*
 * Stores and reads licence details and a list of subscribed server names, keeping copies both in
 * an XML file beside the executable and under a local-machine registry key. The license fields are
 * joined with '|' in a fixed order and encrypted into one LicenseKey string. The get methods
 * decrypt that string and pick a field by its position, while the set methods change only the
 * matching plain element and registry value. Every method that loads the XML needs the file in the
 * layout writeXMLConfig produces, and each one reloads it on every call. MatchXMLRegistry checks
 * that the XML and registry copies of the encrypted key agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;


using MELROLIX.Core.xml;
using registry = MELROLIX.Core.registry;
using MELROLIX.Core.security;


namespace SQLRecorder.shared
{
    public class registration
    {
        public static void startup()
        {
        }

        /// <summary>
        /// Turns stored ciphertext back into plain text with the given key; the readers below treat
        /// a null result as nothing stored.
        /// </summary>
        public static string decregistration(string password, string key)
        {
            // An empty stored value, such as a new subscription list, decodes to nothing.
            if (string.IsNullOrEmpty(password)) return null;
            // Every caller in this class passes common._defaultKey, so anything written by
            // encregistration here can be read back by any reader below.
            return enc64.Rfc2898Decrypt(password, key);
        }

        public static string encregistration(string password, string key)
        {
            return enc64.Rfc2898Encrypt(password, key);
        }

        /// <summary>
        /// Lays out the XML document in order: License with its plain fields, the encrypted
        /// LicenseKey and a Type attribute, then Customs/Disclaimer, then an empty
        /// Subscriptions/Subscription.
        /// </summary>
        public static void writeXMLConfig(string registeredemail, string companyname, string licensetype, string expirydate, string licensecount, string installdate, string support)
        {
            //Create the Config XML
            writer.WriteXML(common.xmlpath, "Settings", "");
            string encregstring;
            // The getters depend on this field order: index 0 company, 1 email, 2 type, 3 install
            // date, 4 expiry, 5 count, 6 support. A '|' inside any value adds a part and shifts
            // every later field. WriteFullRegistry builds the same string for the registry.
            encregstring = encregistration(companyname + "|" +  registeredemail + "|" + licensetype + "|" + installdate + "|" + expirydate + "|" + licensecount + "|" + support, common._defaultKey);

            // The plain elements are stored beside the key, but the getters in this class read
            // these values from the decrypted key, not from these elements.
            writer.AppendXML(common.xmlpath, "License", new string[] { "RegisteredEmail", "CompanyName", "ExpirationDate", "LicenseKey", "LicenseCount", "InstallDate", "Support" }, new string[] { registeredemail, companyname, expirydate, encregstring, licensecount, installdate, support });
            writer.AppendXMLAttribute(common.xmlpath, "/Settings/License", "Type", licensetype);

            // The {CompanyName} placeholders are stored as literal text; getDisclaimer returns
            // them without replacing them.
            writer.AppendXML(common.xmlpath, "Settings", "Customs", new string[] { "Disclaimer" },
                new string[] { "Internal Use Only Disclaimer\r\nThis document is intended exclusively for the internal use of {CompanyName} employees and authorized personnel. It contains confidential, proprietary, and sensitive information that is critical to the operations and strategies of {CompanyName}.\r\nConfidentiality and Non-Disclosure: The information contained herein must not be disclosed, distributed, or reproduced in any form without the prior written consent of {CompanyName}. Unauthorized use or dissemination of this document, in whole or in part, is strictly prohibited and may result in disciplinary action, including termination of employment, and/or legal consequences.\r\nAccess and Use: Access to this document is restricted to individuals who have been granted explicit permission by {CompanyName}. The contents are to be used solely for the purpose of performing job-related duties and responsibilities. Any misuse or unauthorized access to this document will be subject to investigation and appropriate action.\r\nSecurity Measures: Employees and authorized personnel are required to implement and adhere to all security measures to protect the confidentiality and integrity of the information contained in this document. This includes, but is not limited to, secure storage, password protection, and adherence to company policies regarding data protection.\r\nAcknowledgment: By accessing and using this document, you acknowledge that you understand and agree to comply with the terms and conditions outlined in this disclaimer. Failure to adhere to these terms may result in serious consequences for both the individual and the organization.\r\n" });
            writer.AppendXMLAttribute(common.xmlpath, "/Settings/Customs/Disclaimer", "enabled", "True");
            
            // An empty Subscription node is what writesubscriptions and both read methods treat as
            // an empty list.
            writer.AppendXML(common.xmlpath, "Settings", "Subscriptions", new string[] { "Subscription" }, new string[] { "" });

        }

        public static void writesubscriptions(string servername)
        {
            // Appends one server name to the encrypted subscription list and writes the result to
            // both the registry and the XML file. For example, if the stored text decrypts to
            // "SRV1" and servername is "SRV2", the new list is "SRV1|SRV2", which is encrypted
            // again. A name already in the list is appended a second time.
            string newsubscriptions = "";

            //Get current subscriptions from XML
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // If the node is missing, SelectSingleNode returns null and the InnerText read on the
            // next line throws NullReferenceException.
            XmlNode node = xdoc.DocumentElement.SelectSingleNode("Subscriptions/Subscription");
            string currentsubscriptions = node.InnerText;
            if (currentsubscriptions != null && currentsubscriptions != "")
            {
                newsubscriptions = decregistration(currentsubscriptions, common._defaultKey);
            }
            // Covers both an empty node and a decryption that yields null or empty; in either case
            // the list starts with this name alone.
            if (newsubscriptions != null && newsubscriptions != "")
            {
                newsubscriptions = newsubscriptions + "|" + servername;
            }
            else
            {
                newsubscriptions = servername;
            }
            newsubscriptions = encregistration(newsubscriptions, common._defaultKey);

            //Write to registry and save XML
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\Subscriptions", "Subscription", newsubscriptions);
            // The registry copy is written before the XML is saved, so a failed save leaves the
            // registry ahead of the file.
            node.InnerText = newsubscriptions;
            xdoc.Save(common.xmlpath);
        }

        public static void CopySubscriptionsToReg()
        {
            //sync registry subscriptions from xml
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // Copies the ciphertext unchanged, without decrypting, so after the call both stores
            // hold identical strings, which is what ReadSubscriptions expects to decrypt.
            string currentsubscriptions = xdoc.DocumentElement.SelectSingleNode("Subscriptions/Subscription").InnerText;
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\Subscriptions", "Subscription", currentsubscriptions);
        }

        //Read Subscriptions
        public static string[] ReadXMLSubscriptions()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // The empty-node case reaches decregistration, which returns null for empty input.
            string srv = decregistration(xdoc.DocumentElement.SelectSingleNode("Subscriptions/Subscription").InnerText, common._defaultKey);
            if (srv != null)
            {
                return srv.Split(new char[] { '|' });
            }
            else
            {
                // With no subscriptions, callers get a one-element array holding "", not an empty
                // array, so Length is 1.
                return new string[] {""};
            }
        }

        public static string[] ReadSubscriptions()
        {
            // Works the same way as ReadXMLSubscriptions, but reads the registry copy.
            // WriteFullRegistry sets that copy to "", after which this method returns { "" }.
            string srv = decregistration(registry.reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\Subscriptions", "Subscription"), common._defaultKey);
            if (srv != null)
            {
                return srv.Split(new char[] { '|' });
            }
            else
            {
                return new string[] { "" };
            }
        }


        //Read License Config
        public static string getRegisteredEmail()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // Each getter reloads the file, decrypts the whole key and takes one position. A null
            // decryption returns "". A key with fewer parts than the index throws
            // IndexOutOfRangeException.
            string licensekey = decregistration(xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText, common._defaultKey);
            if (licensekey != null)
            {
                // Index 1 is the email in the order built by writeXMLConfig and WriteFullRegistry.
                return licensekey.Split(new char[] { '|' })[1].ToString();
            }
            else
            {
                return "";
            }
        }

        public static string getCompanyName()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            string licensekey = decregistration(xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText, common._defaultKey);
            if (licensekey != null)
            {
                return licensekey.Split(new char[] { '|' })[0].ToString();
            }
            else
            {
                return "";
            }
        }

        public static string getExpirationDate()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            string licensekey = decregistration(xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText, common._defaultKey);
            if (licensekey != null)
            {
                // Index 4 is the expiry date; install date sits before it at index 3.
                return licensekey.Split(new char[] { '|' })[4].ToString();
            }
            else
            {
                return "";
            }
        }
        public static string getLicenseType()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            string licensekey = decregistration(xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText, common._defaultKey);
            if (licensekey != null)
            {
                return licensekey.Split(new char[] { '|' })[2].ToString();
            }
            else
            {
                return "";
            }
        }

        public static string getLicenseCount()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            string licensekey = decregistration(xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText, common._defaultKey);
            if (licensekey != null)
            {
                // Index 5 is the count; it is returned as text and is not parsed here.
                return licensekey.Split(new char[] { '|' })[5].ToString();
            }
            else
            {
                return "";
            }
        }

        public static string getInstallDate()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            string licensekey = decregistration(xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText, common._defaultKey);
            if (licensekey != null)
            {
                return licensekey.Split(new char[] { '|' })[3].ToString();
            }
            else
            {
                return "";
            }
        }

        public static string getSupportFlag()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            string licensekey = decregistration(xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText, common._defaultKey);
            if (licensekey != null)
            {
                // Index 6, the last field, so a key with six or fewer parts throws here first.
                return licensekey.Split(new char[] { '|' })[6].ToString();
            }
            else
            {
                return "";
            }
        }
        
        public static string getLicenseKey()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // Returns the stored ciphertext without decrypting it; MatchXMLRegistry compares this
            // against the registry.
            return xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText;
        }

        //Write License Config
        public static void setRegisteredEmail(string emailAddress)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // Only the plain element and the registry value change. The encrypted LicenseKey still
            // holds the old email, so getRegisteredEmail keeps returning it until setLicenseKey
            // stores a new key.
            xdoc.DocumentElement.SelectSingleNode("License/RegisteredEmail").InnerText = emailAddress;
            xdoc.Save(common.xmlpath);

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Registered Email Address", emailAddress);
            
        }

        public static void setCompanyName(string name)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // The same holds for every setter below: getCompanyName still reads index 0 of the
            // existing encrypted key.
            xdoc.DocumentElement.SelectSingleNode("License/CompanyName").InnerText = name;
            xdoc.Save(common.xmlpath);

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Company Name", name);
            
        }

        public static void setLicenseKey(string lkey)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // Stores the text as given, so it must already be ciphertext of the seven-field
            // layout, such as encregistration output. Otherwise the getters return "" or throw.
            xdoc.DocumentElement.SelectSingleNode("License/LicenseKey").InnerText = lkey;
            xdoc.Save(common.xmlpath);

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Key", lkey);
        }

        public static void setExpirationDate(string sdate)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            xdoc.DocumentElement.SelectSingleNode("License/ExpirationDate").InnerText = sdate;
            xdoc.Save(common.xmlpath);

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Expiration Date", sdate);
        }

        public static void setLicenseCount(string lcount)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            xdoc.DocumentElement.SelectSingleNode("License/LicenseCount").InnerText = lcount;
            xdoc.Save(common.xmlpath);

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Count", lcount);
        }

        public static void setInstallDate(string sdate)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            xdoc.DocumentElement.SelectSingleNode("License/InstallDate").InnerText = sdate;
            xdoc.Save(common.xmlpath);

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Install Date", sdate);
        }

        public static void setSupportFlag(string support)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            xdoc.DocumentElement.SelectSingleNode("License/Support").InnerText = support;
            xdoc.Save(common.xmlpath);

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Support", support);
        }

        public static void setLicenseType(string ltype)
        {
            // Writes the Type attribute through the writer helper instead of loading the document;
            // getLicenseType still reads index 2 of the key.
            writer.AppendXMLAttribute(common.xmlpath, "/Settings/License", "Type", ltype);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Type", ltype);
        }

        //Write all registry licensing
        public static void WriteFullRegistry(string registeredemail, string companyname, string licensetype, string expirydate, string licensecount, string installdate, string support)
        {
            string encregstring;
            // Writes the whole licence to the registry: the encrypted key in the same field order
            // as writeXMLConfig, then each plain field, then an empty subscription list. The XML
            // file is not touched.
            encregstring = encregistration(companyname + "|" + registeredemail + "|" + licensetype + "|" + installdate + "|" + expirydate + "|" + licensecount + "|" + support, common._defaultKey);

            // With no Version value present, this seeds one old enough that the comparison below
            // raises it.
            if (registry.reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder", "Version") == null)
            {
                registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder", "Version", "2001.01");
            }

            // Remove(4, 1) drops the character after the four-digit year, so "2001.01" becomes
            // "200101". A stored value shorter than five characters makes Remove throw, and
            // leftover non-digits make Convert.ToInt32 throw.
            int ver = Convert.ToInt32(registry.reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder", "Version").Remove(4, 1));

            // "200101" is below 202404, so the version is raised. A stored "2024.04" gives 202404,
            // which is not below it, so nothing is written.
            if (registry.reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder", "Version") == null || ver < common.currentversion)
            {
                registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder", "Version", "2024.04");
            }
            

            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Key", encregstring);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Company Name", companyname);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Registered Email Address", registeredemail);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Type", licensetype);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Install Date", installdate);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Expiration Date", expirydate);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Count", licensecount);
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "Support", support);

            // Clears only the registry list; the XML Subscription node keeps whatever it held.
            registry.writer.writeLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\Subscriptions", "Subscription", "");            
        }

        //Match XML to Registry
        public static bool MatchXMLRegistry()
        {
            // Compares the two ciphertexts as plain strings. Any exception returns false: a
            // missing XML file or node, or a null registry value, which makes ToString throw.
            try 
            {
                //reg license key
                string rlicensekey = registry.reader.readLocalMachineRegistryKey(@"SOFTWARE\TorteLio\SQLRecorder\License", "License Key");

                //xml license key
                string xlicensekey = getLicenseKey();

                if (rlicensekey.ToString() == xlicensekey.ToString())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        //Disclaimer
        public static string getDisclaimer()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(common.xmlpath);
            // Throws NullReferenceException if Customs/Disclaimer is absent; the text comes back
            // with its placeholders unreplaced.
            string disclaimer = xdoc.DocumentElement.SelectSingleNode("Customs/Disclaimer").InnerText;
            return disclaimer;
        }
    }
}

/*
 * Appends a timestamped message to a per-day text file in an Exceptions folder beside the
 * application's executable, creating the folder if it does not exist. Each call opens, writes and
 * closes the file on its own, so no state is kept between calls.
 */
using System;
using System.IO;
using System.Security;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.SqlTypes;

using DocumentFormat.OpenXml;
using System.Management.Automation;
using DocumentFormat.OpenXml.Wordprocessing;

namespace SQLRecorder.shared
{
    public class exceptions
    {
        public static void writeExceptions(string exceptionMessage)
        {
            string locstartuppath = System.Windows.Forms.Application.StartupPath;
            string exceptionfilelocation = locstartuppath + @"\Exceptions";
            string dtstamp = System.DateTime.Today.ToString("yyyy_MM_dd");
            string exceptionfile = "Exceptions_" + dtstamp + ".txt";
            string path = exceptionfilelocation + @"\" + exceptionfile;

            if (!System.IO.Directory.Exists(exceptionfilelocation))
            {
                System.IO.Directory.CreateDirectory(exceptionfilelocation);
            }

            string mydate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ");


            // AppendText creates the file on the day's first call and appends afterward; disposing
            // the writer closes the file so the next call can reopen it.
            using (System.IO.StreamWriter writer = new System.IO.FileInfo(path).AppendText())
            {
                writer.WriteLine(mydate + "\t" + exceptionMessage);
            }

        }
    }
}

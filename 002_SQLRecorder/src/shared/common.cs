/*
 * Static settings shared by the licensing code: a version number, XML file paths beside the
 * executable, and the key used for license encryption.
 */
namespace SQLRecorder.shared
{
    public class common
    {
        public common()
        {

        }

        /// <summary>
        /// Compared against the registry Version value after its separator is removed.
        /// </summary>
        public static int currentversion = 202404;
        public static string xmlpath = System.Windows.Forms.Application.StartupPath.ToString() + @"\Recorder.xml";
        public static string versionpath = System.Windows.Forms.Application.StartupPath.ToString() + @"\versions.xml";

        public static string _defaultKey = "<DEFAULT_ENCRYPTION_KEY>";
        
    }
}

namespace MELROLIX.Core.file
{
	/// <summary>
	/// Summary description for udl.
	/// </summary>
	public class udl
	{
		
		/// <summary>
		/// Returns a connection string that points at a .udl file holding the real settings.
		/// </summary>
		public static string CreateUDLConnection(string FileName)
		{
			string conString;
			conString = "File Name=" + FileName + ";";
			return conString;
		}
	}
}

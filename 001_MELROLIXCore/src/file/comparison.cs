using System.IO;
using System.Security.Cryptography;
namespace MELROLIX.Core.file
{
	/// <summary>
	/// Summary description for comparison.
	/// </summary>
	public class comparison
	{
		

		public bool FileCompare(string file1, string file2)
		{
			// Only identical path strings count as the same file; two paths to one file are still
			// read and compared.
			if (file1 == file2)
			{
				//Same file
				return true;
			}
			int file1byte,file2byte;
			// FileMode.Open throws when either file is missing, and both streams stay open if the
			// second open fails.
			FileStream fs1 = new FileStream(file1,FileMode.Open);
			FileStream fs2 = new FileStream(file2,FileMode.Open);
			// Compare the length
			if (fs1.Length != fs2.Length)
			{
				// The Files are not the same
				fs1.Close();
				fs2.Close();
				return false;
			}
    
			do
			{
				// Compare the binary content for each byte
				file1byte=fs1.ReadByte();
				file2byte=fs2.ReadByte();
			}
			while((file1byte == file2byte) && (file1byte != -1));
			fs1.Close();
			fs2.Close();
			// The loop stops at the first differing byte or when both reach end, where both are
			// -1.
			return ((file1byte - file2byte) == 0);
		}

		
		
		public bool FileHashCompare(FileInfo file1, FileInfo file2)
		{
			// The streams opened for hashing are never closed, so the files stay locked until
			// collected.
			byte[] firstHash = MD5.Create().ComputeHash(file1.OpenRead());
			byte[] secondHash = MD5.Create().ComputeHash(file2.OpenRead());

			for (int i=0; i<firstHash.Length; i++)
			{
				if (firstHash[i] != secondHash[i])
					return false;
			}
			return true;
		}
	}
}

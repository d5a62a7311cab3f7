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
			// FileMode.Open throws when either file is missing. Both files are opened for reading
			// only, so a read-only file, or one file under two paths, can be compared.
			using (FileStream fs1 = new FileStream(file1,FileMode.Open,FileAccess.Read))
			using (FileStream fs2 = new FileStream(file2,FileMode.Open,FileAccess.Read))
			{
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
			}
			// The loop stops at the first differing byte or when both reach end, where both are
			// -1.
			return ((file1byte - file2byte) == 0);
		}

		
		
		public bool FileHashCompare(FileInfo file1, FileInfo file2)
		{
			byte[] firstHash, secondHash;
			using (FileStream fs1 = file1.OpenRead())
				firstHash = MD5.Create().ComputeHash(fs1);
			using (FileStream fs2 = file2.OpenRead())
				secondHash = MD5.Create().ComputeHash(fs2);

			for (int i=0; i<firstHash.Length; i++)
			{
				if (firstHash[i] != secondHash[i])
					return false;
			}
			return true;
		}
	}
}

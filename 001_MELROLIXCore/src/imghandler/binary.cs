/*
 * Turns a System.Drawing image into a Base64 string in one of seven encoder formats, and turns a
 * Base64 string back into an image. Each encoder method writes the image into a memory buffer in
 * its format and Base64-encodes the whole buffer; a null image gives null. A failed decode does
 * not throw: it leaves its message in main.sError and returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MELROLIX.Core.imghandler
{
	/// <summary>
	/// Summary description for binary.
	/// </summary>
	public class binary
	{
		
		
		
		
		public static string ConvertImageToBinaryGIF(Image img)
		{
			if (img == null)
				return null;
			MemoryStream mstream = new MemoryStream();
            // Save re-encodes the pixels, so the bytes can differ from any file the image was
            // loaded from.
            img.Save(mstream, ImageFormat.Gif);
            // ToArray copies the whole buffer whatever the stream position; Base64 takes 4
            // characters per 3 bytes, so 300 bytes become 400 characters.
            return Convert.ToBase64String(mstream.ToArray());
		}
        public static string ConvertImageToBinaryJPEG(Image img)
        {
            if (img == null)
                return null;
            MemoryStream mstream = new MemoryStream();
            img.Save(mstream, ImageFormat.Jpeg);
            return Convert.ToBase64String(mstream.ToArray());
        }
        public static string ConvertImageToBinaryBMP(Image img)
        {
            if (img == null)
                return null;
            MemoryStream mstream = new MemoryStream();
            img.Save(mstream, ImageFormat.Bmp);
            return Convert.ToBase64String(mstream.ToArray());
        }
        public static string ConvertImageToBinaryIcon(Image img)
        {
            if (img == null)
                return null;
            MemoryStream mstream = new MemoryStream();
            img.Save(mstream, ImageFormat.Icon);
            return Convert.ToBase64String(mstream.ToArray());
        }
        public static string ConvertImageToBinaryTIFF(Image img)
        {
            if (img == null)
                return null;
            MemoryStream mstream = new MemoryStream();
            img.Save(mstream, ImageFormat.Tiff);
            return Convert.ToBase64String(mstream.ToArray());
        }
        public static string ConvertImageToBinaryPNG(Image img)
        {
            if (img == null)
                return null;
            MemoryStream mstream = new MemoryStream();
            img.Save(mstream, ImageFormat.Png);
            return Convert.ToBase64String(mstream.ToArray());
        }
        public static string ConvertImageToBinaryWMF(Image img)
        {
            if (img == null)
                return null;
            MemoryStream mstream = new MemoryStream();
            img.Save(mstream, ImageFormat.Wmf);
            return Convert.ToBase64String(mstream.ToArray());
        }
        public static System.Drawing.Image convertFromBase64(string m_base64Binary)
		{
			try
			{
                Image retImg;
				byte[] pData = Convert.FromBase64String(m_base64Binary);
				// The stream is left open, since an image made by Image.FromStream reads from its
				// stream for as long as the image lives.
				MemoryStream mStream = new MemoryStream(pData);
                retImg = Image.FromStream(mStream);
				return retImg;
			}
			catch (Exception ex)
			{
				// Bad Base64, or bytes that are not an image, land here; each single quote in the
				// message is doubled, so "can't" is stored as "can''t".
				main.sError = ex.Message.Replace("'","''").ToString();
				return null;
			}
		}
	
	}
}

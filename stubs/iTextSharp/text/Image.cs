// Stand-in for iTextSharp (itextsharp.dll): only the members Telvovel calls; Document.Close() writes a real PDF
// through PDFsharp 6.2.4. Image: a picture file (png, bmp, jpg) read when named; one that can't be read is skipped.
using System;
using System.IO;

namespace iTextSharp.text
{
    public class Image
    {
        public const int ALIGN_RIGHT = 2;

        private Image(byte[] bytes)
        {
            Bytes = bytes;
        }

        /// <summary>Reads the file now (as the library does); a file that can't be read gives an image that is not drawn.</summary>
        public static Image GetInstance(string filename)
        {
            byte[] bytes = null;
            try
            {
                string path = filename;
                // The program names Windows paths ("...\\images\\x.png"); elsewhere try them with '/'.
                if (!File.Exists(path) && Path.DirectorySeparatorChar != '\\' && path != null)
                    path = path.Replace('\\', Path.DirectorySeparatorChar);
                bytes = File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                bytes = null;
            }
            return new Image(bytes);
        }

        /// <summary>0 left, 1 centre, 2 right.</summary>
        public int Alignment { get; set; }

        public float SpacingBefore { get; set; }

        public float SpacingAfter { get; set; }

        public void ScaleAbsoluteHeight(float newHeight)
        {
            Height = newHeight;
        }

        public void ScaleAbsoluteWidth(float newWidth)
        {
            Width = newWidth;
        }

        internal byte[] Bytes { get; private set; }

        /// <summary>Drawn size in points; 0 keeps the picture's own size.</summary>
        internal float Width { get; private set; }
        internal float Height { get; private set; }
    }
}

// Stand-in for Pechkin (wkhtmltopdf): no HTML layout engine is served; it writes the page's text into a PDF
// through PDFsharp 6.2.4 (block elements start new lines, table cells are set apart by spaces, <img> files
// that can be read are drawn where they stand).
using System.IO;
using PdfSharp.Drawing;
using StandIn.Pdf;

namespace Pechkin.Synchronized
{
    public class SynchronizedPechkin
    {
        private const double BodySize = 11;
        private const double HeadingSize = 14;

        public SynchronizedPechkin(GlobalConfig config)
        {
        }

        /// <summary>Returns the PDF file's bytes for the HTML page.</summary>
        public byte[] Convert(ObjectConfig doc, string html)
        {
            var pages = new PdfPages();
            XFont body = PdfPages.MakeFont(BodySize, false, false);
            XFont heading = PdfPages.MakeFont(HeadingSize, true, false);
            foreach (HtmlText.Item item in HtmlText.Read(html))
            {
                if (item.ImagePath != null)
                {
                    byte[] bytes = null;
                    try { bytes = File.ReadAllBytes(item.ImagePath); } catch (System.Exception) { }
                    pages.Image(bytes, item.Width, item.Height, 0);
                }
                else
                {
                    pages.Text(item.Text, item.Heading ? heading : body, XBrushes.Black, 0, 0);
                }
            }
            using (var stream = new MemoryStream())
            {
                pages.Save(stream);
                return stream.ToArray();
            }
        }
    }
}

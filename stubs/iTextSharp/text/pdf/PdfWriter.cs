// Stand-in for iTextSharp (itextsharp.dll): only the members Telvovel calls; Document.Close() writes a real PDF
// through PDFsharp 6.2.4. PdfWriter: ties a stream to a document; Document.Close() writes there and closes it.
using System;
using System.IO;

namespace iTextSharp.text.pdf
{
    public class PdfWriter
    {
        private PdfWriter()
        {
        }

        public static PdfWriter GetInstance(Document document, Stream os)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            if (os == null)
                throw new ArgumentNullException("os");
            document.Output = os;
            return new PdfWriter();
        }
    }
}

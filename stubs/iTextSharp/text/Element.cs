// Stand-in for iTextSharp (itextsharp.dll): only the members Telvovel calls; Document.Close() writes a real PDF
// through PDFsharp 6.2.4. Element: the alignment numbers; DocumentException: what the program catches.
using System;

namespace iTextSharp.text
{
    public static class Element
    {
        public const int ALIGN_LEFT = 0;
        public const int ALIGN_CENTER = 1;
    }

    public class DocumentException : Exception
    {
    }
}

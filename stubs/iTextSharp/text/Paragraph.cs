// Stand-in for iTextSharp (itextsharp.dll): only the members Telvovel calls; Document.Close() writes a real PDF
// through PDFsharp 6.2.4. Phrase: text with a font (table cells); Paragraph: a block of text in the document.
namespace iTextSharp.text
{
    public class Phrase
    {
        public Phrase()
        {
            Content = "";
            Font = new Font();
        }

        public Phrase(string text, Font font)
        {
            Content = text ?? "";
            Font = font ?? new Font();
        }

        public Font Font { get; set; }

        internal string Content { get; private set; }
    }

    public class Paragraph : Phrase
    {
        public Paragraph(string text)
            : base(text, new Font())
        {
        }

        /// <summary>0 left, 1 centre, 2 right (Element.ALIGN_*); anything else is drawn left.</summary>
        public int Alignment { get; set; }

        public float IndentationLeft { get; set; }

        public float SpacingBefore { get; set; }

        public float SpacingAfter { get; set; }
    }
}

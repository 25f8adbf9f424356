// Stand-in for iTextSharp (itextsharp.dll): only the members Telvovel calls; Document.Close() writes a real PDF
// through PDFsharp 6.2.4. Font: size, style (bold 1, italic 2) and colour of a text; BaseColor: a colour.
using PdfSharp.Drawing;
using StandIn.Pdf;

namespace iTextSharp.text
{
    public class Font
    {
        public const int BOLDITALIC = 3;

        private const int Bold = 1;
        private const int Italic = 2;
        private int _style;

        public Font()
        {
            // Unlike iTextSharp, whose default Font reports size -1 (undefined), this starts at
            // 12.
            Size = 12f;
            Color = BaseColor.BLACK;
        }

        public float Size { get; set; }

        public BaseColor Color { get; set; }

        public void SetStyle(int style)
        {
            _style = style < 0 ? 0 : style;
        }

        public bool IsBold()
        {
            return (_style & Bold) != 0;
        }

        internal XFont ToXFont()
        {
            return PdfPages.MakeFont(Size > 0 ? Size : 12f, IsBold(), (_style & Italic) != 0);
        }

        internal XBrush ToBrush()
        {
            BaseColor color = Color ?? BaseColor.BLACK;
            return new XSolidBrush(XColor.FromArgb(color.R, color.G, color.B));
        }
    }

    public class BaseColor
    {
        public static readonly BaseColor BLACK = new BaseColor(0, 0, 0);

        private BaseColor(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        internal int R { get; private set; }
        internal int G { get; private set; }
        internal int B { get; private set; }
    }
}

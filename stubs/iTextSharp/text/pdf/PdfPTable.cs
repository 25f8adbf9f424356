// Stand-in for iTextSharp (itextsharp.dll): only the members Telvovel calls; Document.Close() writes a real PDF
// through PDFsharp 6.2.4. PdfPTable: cells filled row by row, drawn as a plain grid 80% of the page width.
using System.Collections.Generic;

namespace iTextSharp.text.pdf
{
    public class PdfPTable
    {
        internal const double WidthPercentage = 80;

        private readonly List<Cell> _cells = new List<Cell>();

        public PdfPTable(int numColumns)
        {
            RelativeWidths = new float[numColumns > 0 ? numColumns : 1];
            for (int i = 0; i < RelativeWidths.Length; i++)
                RelativeWidths[i] = 1f;
            DefaultCell = new PdfPCell();
        }

        public PdfPTable(float[] relativeWidths)
        {
            RelativeWidths = relativeWidths != null && relativeWidths.Length > 0 ? (float[])relativeWidths.Clone() : new[] { 1f };
            DefaultCell = new PdfPCell();
        }

        /// <summary>What each added cell takes over: its NoWrap, and for AddCell(string) the Phrase's font.</summary>
        public PdfPCell DefaultCell { get; private set; }

        public float SpacingBefore { get; set; }

        public float SpacingAfter { get; set; }

        public void AddCell(Phrase phrase)
        {
            _cells.Add(new Cell(phrase ?? new Phrase(), DefaultCell.NoWrap));
        }

        public void AddCell(string text)
        {
            Font font = DefaultCell.Phrase != null ? DefaultCell.Phrase.Font : null;
            _cells.Add(new Cell(new Phrase(text, font), DefaultCell.NoWrap));
        }

        internal float[] RelativeWidths { get; private set; }

        internal IList<Cell> Cells { get { return _cells; } }

        internal sealed class Cell
        {
            internal Cell(Phrase phrase, bool noWrap)
            {
                Phrase = phrase;
                NoWrap = noWrap;
            }

            internal Phrase Phrase { get; private set; }
            internal bool NoWrap { get; private set; }
        }
    }

    public class PdfPCell
    {
        internal PdfPCell()
        {
        }

        public Phrase Phrase { get; set; }

        public bool NoWrap { get; set; }
    }
}

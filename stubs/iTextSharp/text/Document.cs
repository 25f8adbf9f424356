// Stand-in for iTextSharp (itextsharp.dll): only the members Telvovel calls; Document.Close() writes a real PDF
// through PDFsharp 6.2.4 (paragraphs as wrapped text lines, images, tables as a plain grid, new A4 pages as needed).
using System.Collections.Generic;
using System.IO;
using StandIn.Pdf;

namespace iTextSharp.text
{
    public class Document
    {
        private readonly List<object> _elements = new List<object>();
        private bool _closed;

        /// <summary>Set by PdfWriter.GetInstance: where Close() writes the PDF.</summary>
        internal Stream Output { get; set; }

        public Document()
        {
        }

        /// <summary>
        /// Open does nothing here, and Add accepts elements before it. iTextSharp's Document throws
        /// a DocumentException when elements are added to a document that is not yet open.
        /// </summary>
        public void Open()
        {
        }

        public bool Add(Paragraph paragraph)
        {
            return Keep(paragraph);
        }

        public bool Add(Image image)
        {
            return Keep(image);
        }

        public bool Add(pdf.PdfPTable table)
        {
            return Keep(table);
        }

        private bool Keep(object element)
        {
            // After Close, Add returns false here, where iTextSharp throws a DocumentException.
            if (_closed || element == null)
                return false;
            _elements.Add(element);
            return true;
        }

        /// <summary>Writes everything added so far as a PDF to the writer's stream, then closes that stream.</summary>
        public void Close()
        {
            if (_closed)
                return;
            _closed = true;
            Stream output = Output;
            if (output == null)
                return;
            try
            {
                var pages = new PdfPages();
                foreach (object element in _elements)
                {
                    var paragraph = element as Paragraph;
                    if (paragraph != null)
                    {
                        pages.Skip(paragraph.SpacingBefore);
                        Font font = paragraph.Font ?? new Font();
                        pages.Text(paragraph.Content, font.ToXFont(), font.ToBrush(), paragraph.IndentationLeft, paragraph.Alignment);
                        pages.Skip(paragraph.SpacingAfter);
                        continue;
                    }
                    var image = element as Image;
                    if (image != null)
                    {
                        pages.Skip(image.SpacingBefore);
                        if (pages.Image(image.Bytes, image.Width, image.Height, image.Alignment))
                            pages.Skip(image.SpacingAfter);
                        continue;
                    }
                    var table = element as pdf.PdfPTable;
                    if (table != null)
                    {
                        pages.Skip(table.SpacingBefore);
                        var cells = new List<PdfPages.GridCell>();
                        foreach (pdf.PdfPTable.Cell cell in table.Cells)
                        {
                            Font font = (cell.Phrase != null ? cell.Phrase.Font : null) ?? new Font();
                            cells.Add(new PdfPages.GridCell(cell.Phrase != null ? cell.Phrase.Content : "", font.ToXFont(), font.ToBrush(), cell.NoWrap));
                        }
                        pages.Grid(cells, table.RelativeWidths, pdf.PdfPTable.WidthPercentage);
                        pages.Skip(table.SpacingAfter);
                    }
                }
                pages.Save(output);
            }
            finally
            {
                output.Dispose();
            }
        }
    }
}

// Stand-in support shared by the iTextSharp and Pechkin stand-ins (also compiled into Pechkin.dll by a link):
// a plain top-to-bottom page writer over PDFsharp 6.2.4 – text lines wrapped to the page width, images,
// grid cells, and a new A4 page whenever the current one is full.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace StandIn.Pdf
{
    internal sealed class PdfPages
    {
        internal const double PageWidth = 595.28;   // A4 in points
        internal const double PageHeight = 841.89;
        internal const double Margin = 36;

        private readonly PdfDocument _document = new PdfDocument();
        private XGraphics _gfx;
        private double _y;

        internal PdfPages()
        {
            SystemFontResolver.Install();
        }

        internal double Left { get { return Margin; } }
        internal double ContentWidth { get { return PageWidth - 2 * Margin; } }
        private double Bottom { get { return PageHeight - Margin; } }

        internal static XFont MakeFont(double size, bool bold, bool italic)
        {
            SystemFontResolver.Install();
            XFontStyleEx style = XFontStyleEx.Regular;
            if (bold) style |= XFontStyleEx.Bold;
            if (italic) style |= XFontStyleEx.Italic;
            return new XFont(SystemFontResolver.Family, size > 0 ? size : 12, style, XPdfFontOptions.UnicodeDefault);
        }

        internal static double LineHeight(XFont font)
        {
            return font.Size * 1.5;
        }

        private void NewPage()
        {
            if (_gfx != null)
                _gfx.Dispose();
            PdfPage page = _document.AddPage();
            page.Width = XUnit.FromPoint(PageWidth);
            page.Height = XUnit.FromPoint(PageHeight);
            _gfx = XGraphics.FromPdfPage(page);
            _y = Margin;
        }

        private XGraphics Gfx
        {
            get
            {
                if (_gfx == null)
                    NewPage();
                return _gfx;
            }
        }

        private void EnsurePage()
        {
            if (_gfx == null)
                NewPage();
        }

        /// <summary>Moves down by the given space (no page break for empty space at a page's end).</summary>
        internal void Skip(double points)
        {
            if (points <= 0)
                return;
            EnsurePage();
            _y = Math.Min(_y + points, Bottom);
        }

        /// <summary>Starts a new page unless the given height still fits on this one (or the page is still empty).</summary>
        private void Room(double height)
        {
            if (_gfx == null || (_y + height > Bottom && _y > Margin))
                NewPage();
        }

        internal double Measure(string text, XFont font)
        {
            return Gfx.MeasureString(text, font).Width;
        }

        /// <summary>Breaks text into lines no wider than width (words first, then characters of a too long word).</summary>
        internal List<string> Wrap(string text, XFont font, double width)
        {
            var lines = new List<string>();
            foreach (string rawLine in (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                string current = "";
                foreach (string word in rawLine.Split(' '))
                {
                    string candidate = current.Length == 0 ? word : current + " " + word;
                    if (Measure(candidate, font) <= width)
                    {
                        current = candidate;
                        continue;
                    }
                    if (current.Length > 0)
                        lines.Add(current);
                    current = word;
                    while (current.Length > 1 && Measure(current, font) > width)
                    {
                        int n = current.Length - 1;
                        while (n > 1 && Measure(current.Substring(0, n), font) > width)
                            n--;
                        lines.Add(current.Substring(0, n));
                        current = current.Substring(n);
                    }
                }
                lines.Add(current);
            }
            return lines;
        }

        /// <summary>Writes text as wrapped lines; align 0 left, 1 centre, 2 right.</summary>
        internal void Text(string text, XFont font, XBrush brush, double indent, int align)
        {
            double width = Math.Max(ContentWidth - indent, 20);
            double lineHeight = LineHeight(font);
            foreach (string line in Wrap(text, font, width))
            {
                Room(lineHeight);
                double x = Left + indent;
                if (align == 1 || align == 2)
                {
                    double free = width - Measure(line, font);
                    x += align == 1 ? free / 2 : free;
                }
                if (line.Length > 0)
                    Gfx.DrawString(line, font, brush, new XRect(x, _y, width, lineHeight), XStringFormats.CenterLeft);
                _y += lineHeight;
            }
        }

        /// <summary>Draws an image from its file bytes; false (and nothing drawn) if PDFsharp cannot read it.
        /// width/height in points, 0 for the image's own size; scaled down to fit the page.</summary>
        internal bool Image(byte[] bytes, double width, double height, int align)
        {
            if (bytes == null || bytes.Length == 0)
                return false;
            XImage image;
            try
            {
                image = XImage.FromStream(new MemoryStream(bytes));
            }
            catch (Exception)
            {
                return false;
            }
            using (image)
            {
                double w = width > 0 ? width : image.PointWidth;
                double h = height > 0 ? height : image.PointHeight;
                if (w <= 0 || h <= 0)
                    return false;
                double maxHeight = Bottom - Margin;
                double scale = Math.Min(1, Math.Min(ContentWidth / w, maxHeight / h));
                w *= scale;
                h *= scale;
                Room(h);
                double x = Left;
                if (align == 1) x += (ContentWidth - w) / 2;
                else if (align == 2) x += ContentWidth - w;
                Gfx.DrawImage(image, x, _y, w, h);
                _y += h;
            }
            return true;
        }

        internal sealed class GridCell
        {
            internal GridCell(string text, XFont font, XBrush brush, bool noWrap)
            {
                Text = text ?? "";
                Font = font;
                Brush = brush;
                NoWrap = noWrap;
            }

            internal string Text { get; private set; }
            internal XFont Font { get; private set; }
            internal XBrush Brush { get; private set; }
            internal bool NoWrap { get; private set; }
        }

        /// <summary>Draws cells row by row as a grid: column widths relative, the whole grid widthPercent of
        /// the content width and centred; a cell's text wraps unless NoWrap (then it may run past the cell).</summary>
        internal void Grid(IList<GridCell> cells, float[] relativeWidths, double widthPercent)
        {
            int columns = relativeWidths.Length;
            if (columns == 0 || cells.Count == 0)
                return;
            double total = 0;
            foreach (float f in relativeWidths) total += f > 0 ? f : 0;
            double gridWidth = ContentWidth * widthPercent / 100.0;
            var widths = new double[columns];
            for (int c = 0; c < columns; c++)
                widths[c] = total > 0 ? gridWidth * Math.Max(relativeWidths[c], 0f) / total : gridWidth / columns;
            double left = Left + (ContentWidth - gridWidth) / 2;
            const double pad = 2;
            var pen = new XPen(XColors.Black, 0.5);

            for (int start = 0; start < cells.Count; start += columns)
            {
                var lines = new List<string>[columns];
                double rowHeight = 0;
                for (int c = 0; c < columns && start + c < cells.Count; c++)
                {
                    GridCell cell = cells[start + c];
                    lines[c] = cell.NoWrap
                        ? new List<string>(cell.Text.Replace("\r", "").Split('\n'))
                        : Wrap(cell.Text, cell.Font, Math.Max(widths[c] - 2 * pad, 5));
                    rowHeight = Math.Max(rowHeight, lines[c].Count * LineHeight(cell.Font) + 2 * pad);
                }
                Room(rowHeight);
                double x = left;
                for (int c = 0; c < columns; c++)
                {
                    Gfx.DrawRectangle(pen, x, _y, widths[c], rowHeight);
                    if (lines[c] != null)
                    {
                        GridCell cell = cells[start + c];
                        double lh = LineHeight(cell.Font);
                        double ly = _y + pad;
                        foreach (string line in lines[c])
                        {
                            if (line.Length > 0)
                                Gfx.DrawString(line, cell.Font, cell.Brush, new XRect(x + pad, ly, Math.Max(widths[c] - 2 * pad, 1), lh), XStringFormats.CenterLeft);
                            ly += lh;
                        }
                    }
                    x += widths[c];
                }
                _y += rowHeight;
            }
        }

        /// <summary>Writes the PDF (at least one page) to the stream and leaves the stream open.</summary>
        internal void Save(Stream stream)
        {
            EnsurePage();
            _gfx.Dispose();
            _gfx = null;
            _document.Save(stream, false);
        }
    }
}

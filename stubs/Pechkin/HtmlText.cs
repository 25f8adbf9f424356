// Stand-in for Pechkin (wkhtmltopdf): no HTML layout engine is served; it writes the page's text into a PDF
// through PDFsharp 6.2.4. HtmlText: turns the HTML into text lines and image files, in page order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Pechkin
{
    internal static class HtmlText
    {
        internal sealed class Item
        {
            internal string Text;        // a line of text, or null for an image
            internal bool Heading;       // h1-h6: drawn bold and larger
            internal string ImagePath;   // an image file to draw
            internal double Width;       // image size in points from width/height attributes, 0 if not both given
            internal double Height;
        }

        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
        private static readonly Regex Hidden = new Regex(@"<!--.*?-->|<(head|style|script|title)\b[^>]*>.*?</\1\s*>", Options);
        private static readonly Regex Tag = new Regex(@"<(/?)([a-z][a-z0-9]*)\b((?:[^>""']|""[^""]*""|'[^']*')*)>|<[!?/][^>]*>", Options);
        private static readonly Regex Space = new Regex(@"\s+", Options);
        private static readonly HashSet<string> Blocks = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "p", "div", "tr", "table", "thead", "tbody", "tfoot", "ul", "ol", "li", "dl", "dt", "dd", "hr", "pre",
            "blockquote", "section", "article", "header", "footer", "nav", "form", "fieldset", "caption", "address",
            "h1", "h2", "h3", "h4", "h5", "h6", "body", "html", "center",
        };

        /// <summary>
        /// Only text lines, headings and local images come out of the page; table cells share one
        /// line separated by four spaces and CSS is ignored, unlike Pechkin, which lays the page
        /// out through wkhtmltopdf.
        /// </summary>
        internal static List<Item> Read(string html)
        {
            var items = new List<Item>();
            var line = new StringBuilder();
            bool heading = false;
            html = Hidden.Replace(html ?? "", " ");

            Action<bool> flush = keepEmpty =>
            {
                string text = line.ToString().Trim();
                if (text.Length > 0 || keepEmpty)
                    items.Add(new Item { Text = text, Heading = heading && text.Length > 0 });
                line.Clear();
            };

            int at = 0;
            foreach (Match m in Tag.Matches(html))
            {
                AddText(line, html.Substring(at, m.Index - at));
                at = m.Index + m.Length;
                if (!m.Groups[2].Success)
                    continue;
                bool closing = m.Groups[1].Value == "/";
                string name = m.Groups[2].Value.ToLowerInvariant();
                string attributes = m.Groups[3].Value;

                if (name == "br")
                {
                    flush(true);
                }
                else if (name == "td" || name == "th")
                {
                    if (!closing && line.ToString().Trim().Length > 0)
                        line.Append("    ");
                }
                else if (name == "img")
                {
                    flush(false);
                    Item image = Image(attributes);
                    if (image != null)
                        items.Add(image);
                }
                else if (Blocks.Contains(name))
                {
                    flush(false);
                    if (name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1]))
                        heading = !closing;
                }
            }
            AddText(line, html.Substring(at));
            flush(false);
            return items;
        }

        private static void AddText(StringBuilder line, string raw)
        {
            string text = Space.Replace(raw, " ");
            if (text.Length == 0)
                return;
            text = WebUtility.HtmlDecode(text).Replace('\u00A0', ' ');
            if (line.Length == 0 || line[line.Length - 1] == ' ')
                text = text.TrimStart(' ');
            line.Append(text);
        }

        private static Item Image(string attributes)
        {
            string src = Attribute(attributes, "src");
            if (string.IsNullOrEmpty(src))
                return null;
            string path = src;
            Uri uri;
            if (Uri.TryCreate(src, UriKind.Absolute, out uri))
            {
                // Images with an http or other non-file address are dropped in this stub, while
                // wkhtmltopdf loads remote images.
                if (!uri.IsFile)
                    return null;
                path = uri.LocalPath;
            }
            if (!File.Exists(path) && Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
                return null;
            var item = new Item { ImagePath = path };
            double width = Pixels(Attribute(attributes, "width"));
            double height = Pixels(Attribute(attributes, "height"));
            if (width > 0 && height > 0)
            {
                item.Width = width * 0.75;   // CSS pixels to points
                item.Height = height * 0.75;
            }
            return item;
        }

        private static string Attribute(string attributes, string name)
        {
            Match m = Regex.Match(attributes, @"\b" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", Options);
            if (!m.Success)
                return null;
            string value = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            return WebUtility.HtmlDecode(value).Trim();
        }

        private static double Pixels(string value)
        {
            double number;
            if (value == null)
                return 0;
            value = value.Trim();
            if (value.EndsWith("px", StringComparison.OrdinalIgnoreCase))
                value = value.Substring(0, value.Length - 2);
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0;
        }
    }
}

// Stand-in support shared by the iTextSharp and Pechkin stand-ins (also compiled into Pechkin.dll by a link):
// PDFsharp 6.2.4's Core build finds no font by itself off Windows, so this resolver hands it one TrueType
// family from the system's font folder (Windows' Fonts folder: Arial; /usr/share/fonts: DejaVu Sans;
// else the first *.ttf found). Every family name the stand-ins ask for is served by that one family.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace StandIn.Pdf
{
    internal sealed class SystemFontResolver : IFontResolver
    {
        private static readonly object Gate = new object();
        private static bool _installed;

        // Regular, bold, italic, bold italic: the first file found in each row wins.
        private static readonly string[][] Preferred =
        {
            new[] { "arial.ttf", "DejaVuSans.ttf", "LiberationSans-Regular.ttf" },
            new[] { "arialbd.ttf", "DejaVuSans-Bold.ttf", "LiberationSans-Bold.ttf" },
            new[] { "ariali.ttf", "DejaVuSans-Oblique.ttf", "LiberationSans-Italic.ttf" },
            new[] { "arialbi.ttf", "DejaVuSans-BoldOblique.ttf", "LiberationSans-BoldItalic.ttf" },
        };

        private readonly string[] _faces = new string[4];
        private readonly Dictionary<string, byte[]> _data = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The family name the stand-ins give every XFont; the resolver serves any name anyway.</summary>
        internal const string Family = "Arial";

        /// <summary>Sets the resolver once, unless the application has set one of its own.</summary>
        internal static void Install()
        {
            lock (Gate)
            {
                if (_installed)
                    return;
                _installed = true;
                if (GlobalFontSettings.FontResolver != null)
                    return;
                try
                {
                    GlobalFontSettings.FontResolver = new SystemFontResolver();
                }
                catch (InvalidOperationException)
                {
                    // Fonts were already used with another resolver: keep that one.
                }
            }
        }

        private SystemFontResolver()
        {
            List<string> files = FontFiles();
            for (int style = 0; style < 4; style++)
            {
                foreach (string name in Preferred[style])
                {
                    string hit = files.FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase));
                    if (hit != null)
                    {
                        _faces[style] = hit;
                        break;
                    }
                }
            }
            if (_faces[0] == null)
                _faces[0] = files.FirstOrDefault(f => f.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase));
            if (_faces[0] == null)
                throw new InvalidOperationException("No TrueType font (*.ttf) found in the system's font folders "
                    + "(%WINDIR%\\Fonts, /usr/share/fonts, /usr/local/share/fonts, ~/.fonts).");
        }

        private static List<string> FontFiles()
        {
            var dirs = new List<string>();
            try { dirs.Add(Environment.GetFolderPath(Environment.SpecialFolder.Fonts)); } catch (Exception) { }
            string windir = Environment.GetEnvironmentVariable("WINDIR");
            if (!string.IsNullOrEmpty(windir))
                dirs.Add(Path.Combine(windir, "Fonts"));
            dirs.Add("/usr/share/fonts");
            dirs.Add("/usr/local/share/fonts");
            string home = Environment.GetEnvironmentVariable("HOME");
            if (!string.IsNullOrEmpty(home))
                dirs.Add(Path.Combine(home, ".fonts"));

            var files = new List<string>();
            foreach (string dir in dirs.Where(d => !string.IsNullOrEmpty(d)).Distinct())
            {
                try
                {
                    if (Directory.Exists(dir))
                        files.AddRange(Directory.GetFiles(dir, "*.ttf", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal));
                }
                catch (Exception)
                {
                    // An unreadable folder is passed over.
                }
            }
            return files;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            int style = (isBold ? 1 : 0) + (isItalic ? 2 : 0);
            if (_faces[style] != null)
                return new FontResolverInfo(_faces[style]);
            // No file for this style: draw the regular face and let PDFsharp simulate the style.
            return new FontResolverInfo(_faces[0], isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            lock (_data)
            {
                byte[] bytes;
                if (!_data.TryGetValue(faceName, out bytes))
                {
                    bytes = File.ReadAllBytes(faceName);
                    _data[faceName] = bytes;
                }
                return bytes;
            }
        }
    }
}

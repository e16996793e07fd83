// Stand-in for the Wordix COM conjugation engine: PDF export of verb tables, through PDFsharp.
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace WordixLib
{
    internal static class PdfWriter
    {
        static PdfWriter()
        {
            GlobalFontSettings.FontResolver = new DejaVuFontResolver();
        }

        /// <summary>Writes a page of forms for each verb and returns the file's path.</summary>
        public static string Write(LanguageModule language, IEnumerable<string> verbs, string title)
        {
            var document = new PdfDocument();
            document.Info.Title = title;
            var heading = new XFont("DejaVu Sans", 16);
            var font = new XFont("DejaVu Sans", 10);
            foreach (var verb in verbs)
            {
                var page = document.AddPage();
                using (var graphics = XGraphics.FromPdfPage(page))
                {
                    graphics.DrawString(verb, heading, XBrushes.Black, new XPoint(40, 50));
                    double x = 40;
                    foreach (var tense in language.Forms(verb))
                    {
                        graphics.DrawString(tense.Key, font, XBrushes.Black, new XPoint(x, 85));
                        for (var person = 0; person < tense.Value.Length; person++)
                        {
                            var text = (person < language.Persons.Length ? language.Persons[person] + " " : "") + tense.Value[person];
                            graphics.DrawString(text, font, XBrushes.Black, new XPoint(x, 105 + 16 * person));
                        }
                        x += 170;
                    }
                }
            }
            var path = Path.Combine(language.Folder, title + ".pdf");
            document.Save(path);
            return path;
        }
    }

    /// <summary>Serves Debian's DejaVu Sans for every font PDFsharp asks for.</summary>
    internal class DejaVuFontResolver : IFontResolver
    {
        private const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo("DejaVuSans");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FontFile);
        }
    }
}

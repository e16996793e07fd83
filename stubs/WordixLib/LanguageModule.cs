// Stand-in for the Wordix COM conjugation engine: one language module, read from a small data
// file (<index>.txt in the folder pathInfo, relative to the program), that computes verb forms from ending classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace WordixLib
{
    public class VerbListItem : IVerbListItem
    {
        public string Name { get; set; }
        public string NameW { get; set; }
        /// <summary>Pairs of SIL code and verb.</summary>
        public List<KeyValuePair<string, string>> Translations { get; set; }
    }

    public class EndingClass
    {
        public string Ending { get; set; }
        public string Model { get; set; }
        public List<KeyValuePair<string, string[]>> Tenses { get; set; }
    }

    [ComVisible(true)]
    [ProgId("Wordix.Language")]
    public class LanguageModule : IWordixLanguage
    {
        private readonly List<VerbListItem> _verbs = new List<VerbListItem>();
        private readonly List<EndingClass> _classes = new List<EndingClass>();
        private string[] _persons = new string[0];
        private string _info = "";
        private string _folder;
        private ActiveWord _activeWord;
        private Morphology _morphology;

        public string StyleSheet { get; set; }
        public string Name { get; private set; }
        public string SilCode { get; private set; }
        public bool SupportsPdf { get; private set; }
        public IActiveWord ActiveWord { get { return _activeWord; } }
        public IMorphology Morphology { get { return _morphology; } }
        public int VerbCount { get { return _verbs.Count; } }
        public IVerbListItem GetVerb(int index) { return _verbs[index]; }
        internal IEnumerable<VerbListItem> Verbs { get { return _verbs; } }
        internal string[] Persons { get { return _persons; } }
        internal string Folder { get { return _folder; } }
        public string VerbInfoFile { get { return Path.Combine(_folder, "verb.html"); } }
        public string LanguageInfoFile { get { return Path.Combine(_folder, "language.html"); } }

        public void Open(string pathInfo, int index)
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            var file = Path.Combine(root, pathInfo.Replace('\\', Path.DirectorySeparatorChar), index + ".txt");
            EndingClass current = null;
            foreach (var line in File.ReadAllLines(file, Encoding.UTF8))
            {
                var at = line.IndexOf('=');
                if (line.StartsWith("#") || at < 0)
                {
                    continue;
                }
                var key = line.Substring(0, at);
                var parts = line.Substring(at + 1).Split('|');
                switch (key)
                {
                    case "name": Name = parts[0]; break;
                    case "silcode": SilCode = parts[0]; break;
                    case "pdf": SupportsPdf = parts[0] == "yes"; break;
                    case "info": _info = parts[0]; break;
                    case "persons": _persons = parts[0].Split(','); break;
                    case "class":
                        current = new EndingClass { Ending = parts[0], Model = parts[1], Tenses = new List<KeyValuePair<string, string[]>>() };
                        _classes.Add(current);
                        break;
                    case "tense":
                        current.Tenses.Add(new KeyValuePair<string, string[]>(parts[0], parts[1].Split(',')));
                        break;
                    case "verb":
                        _verbs.Add(new VerbListItem
                        {
                            Name = parts[0],
                            NameW = parts[1].Length > 0 ? parts[1] : parts[0],
                            Translations = parts[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                .Select(t => t.Split(':')).Select(t => new KeyValuePair<string, string>(t[0], t[1])).ToList()
                        });
                        break;
                }
            }
            // The program searches the list with string.CompareTo, so it is sorted the same way.
            _verbs.Sort((a, b) => a.Name.CompareTo(b.Name));
            _folder = Path.Combine(Path.GetTempPath(), "Wordix", SilCode);
            Directory.CreateDirectory(_folder);
            _activeWord = new ActiveWord(this);
            _morphology = new Morphology(this);
            File.WriteAllText(LanguageInfoFile, string.Format(
                "<html><head><meta charset=\"utf-8\"/></head><body><h1>{0}</h1><p>{1}</p><p>{2} verbs</p></body></html>",
                WebUtility.HtmlEncode(Name), WebUtility.HtmlEncode(_info), VerbCount), Encoding.UTF8);
        }

        internal EndingClass ClassOf(string verb)
        {
            return _classes.FirstOrDefault(c => verb.Length > c.Ending.Length && verb.EndsWith(c.Ending, StringComparison.Ordinal));
        }

        internal int TypeIdOf(string verb)
        {
            var endingClass = ClassOf(verb);
            return endingClass == null ? 0 : _classes.IndexOf(endingClass) + 1;
        }

        /// <summary>Tense names with the six forms of each, built from the verb's stem.</summary>
        internal List<KeyValuePair<string, string[]>> Forms(string verb)
        {
            var endingClass = ClassOf(verb);
            if (endingClass == null)
            {
                return new List<KeyValuePair<string, string[]>>();
            }
            var stem = verb.Substring(0, verb.Length - endingClass.Ending.Length);
            return endingClass.Tenses.Select(t => new KeyValuePair<string, string[]>(t.Key, t.Value.Select(e => stem + e).ToArray())).ToList();
        }

        internal VerbListItem Find(string verb)
        {
            return _verbs.FirstOrDefault(v => v.Name == verb);
        }

        /// <summary>Listed verbs one of whose forms is the word.</summary>
        internal List<string> VerbsWithForm(string word)
        {
            return _verbs.Where(v => Forms(v.Name).Any(t => t.Value.Contains(word))).Select(v => v.Name).ToList();
        }

        public void WriteVerbInfo()
        {
            var verb = _activeWord.Name;
            var html = new StringBuilder();
            html.AppendFormat("<html><head><meta charset=\"utf-8\"/><link rel=\"stylesheet\" href=\"{0}\"/><title>{1}</title></head><body>",
                StyleSheet == null ? "" : new Uri(StyleSheet).AbsoluteUri, WebUtility.HtmlEncode(verb));
            html.AppendFormat("<h1>{0}</h1>", WebUtility.HtmlEncode(verb));
            var endingClass = ClassOf(verb);
            if (endingClass != null)
            {
                html.AppendFormat("<p>Model: <a href=\"v/{0}\">{1}</a></p>", Uri.EscapeDataString(endingClass.Model), WebUtility.HtmlEncode(endingClass.Model));
            }
            var forms = Forms(verb);
            html.Append("<table><tr><th></th>");
            foreach (var tense in forms)
            {
                html.AppendFormat("<th>{0}</th>", WebUtility.HtmlEncode(tense.Key));
            }
            html.Append("</tr>");
            for (var person = 0; person < _persons.Length; person++)
            {
                html.AppendFormat("<tr><td>{0}</td>", WebUtility.HtmlEncode(_persons[person]));
                foreach (var tense in forms)
                {
                    html.AppendFormat("<td>{0}</td>", WebUtility.HtmlEncode(tense.Value[person]));
                }
                html.Append("</tr>");
            }
            html.Append("</table>");
            var listed = Find(verb);
            if (listed != null && listed.Translations.Count > 0)
            {
                html.Append("<p>Translations:");
                foreach (var translation in listed.Translations)
                {
                    html.AppendFormat(" <a href=\"t/{0}/{1}\">{2} ({0})</a>", translation.Key, Uri.EscapeDataString(translation.Value),
                        WebUtility.HtmlEncode(translation.Value));
                }
                html.Append("</p>");
            }
            html.Append("</body></html>");
            File.WriteAllText(VerbInfoFile, html.ToString(), Encoding.UTF8);
        }
    }
}

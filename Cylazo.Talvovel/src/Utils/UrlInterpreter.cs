/*
 * Turns a navigated URI into a UrlInfo that says whether to load the verb table page, which verb
 * to show and which language to switch to. The constructor keeps the part of the path after the
 * verb table's folder, and GetUrlInfo decodes it and reads it as "t/code/verb" or "v/verb".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cylazo.Database.Model;
using Cylazo.Database.Repository;
using Cylazo.Conjugator;
using Cylazo.Resources;

namespace Cylazo.Talvovel.Utils
{
    class UrlInterpreter
    {
        string _verbTable;
        string _url;
        string _info;

        /// <summary>
        /// Plus signs become spaces before percent escapes are undone, so "to+be%21" gives "to
        /// be!".
        /// </summary>
        static string UrlDecode(string text)
        {
            text = text.Replace("+", " ");
            return System.Uri.UnescapeDataString(text);
        }

        public UrlInterpreter(Uri uri)
        {
            _verbTable = new Uri(Wordix.Instance.Language.VerbInfoFile).AbsolutePath;

            // With table path "/d/verbs.html" (slash at 2) and URL "/d/v/go", the tail is "v/go".
            var idx = _verbTable.LastIndexOf('/');
            
            _url = uri.AbsolutePath;
            _info = uri.LocalPath.Equals("blank")?"" : _url.Substring(idx + 1, _url.Length - idx - 1);
        }

        public UrlInfo GetUrlInfo()
        {
            var urlInfo = new UrlInfo();
            if (_url.Equals(_verbTable) || String.IsNullOrEmpty(_info))
            {
                urlInfo.IsLoadPage = true;
                return urlInfo;
            }
            _info = UrlDecode(_info);
            
            if (_info.StartsWith(@"t/"))
            {
                var codeAndVerb = _info.Substring(2, _info.Length - 2);
                // The code ends at the first slash, so "t/abc/x/y" gives code "abc" and verb
                // "x/y".
                var i = codeAndVerb.IndexOf('/');
                var newSilCode = codeAndVerb.Substring(0, i);
                urlInfo.Verb = codeAndVerb.Substring(i + 1, codeAndVerb.Length - i - 1);
                
                var languageRepository = new  LanguageRepository();
                // Of the languages sharing that code, the one with the most words is taken, or
                // null if there are none.
                var languages =
                    languageRepository.GetList(new LanguageFilter() {Silcode = newSilCode}).OrderByDescending(a => a.WordCount);
                urlInfo.NewLanguage = languages.Count() == 0 ? null : languages.First();
            }
            else if (_info.StartsWith(@"v/"))
            {
                urlInfo.Verb = _info.Substring(2, _info.Length - 2);
            }
            // Paths with neither prefix leave every field at its default.
            return urlInfo;
        }
    }
}

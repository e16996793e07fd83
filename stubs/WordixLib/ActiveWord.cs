// Stand-in for the Wordix COM conjugation engine: the active word and the morphology guesser
// of a language module.
using System.Collections.Generic;
using System.Linq;

namespace WordixLib
{
    public class ActiveWord : IActiveWord
    {
        private readonly LanguageModule _language;
        private string _name = "";

        public ActiveWord(LanguageModule language)
        {
            _language = language;
        }

        /// <summary>
        /// The typed text is trimmed and lower-cased; an inflected form of a listed verb gives
        /// that verb's infinitive.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                var word = (value ?? "").Trim().ToLowerInvariant();
                if (_language.Find(word) == null)
                {
                    word = _language.VerbsWithForm(word).FirstOrDefault() ?? word;
                }
                _name = word;
            }
        }

        public int TypeId { get { return _language.TypeIdOf(_name); } }

        public bool VerbExists { get { return _language.Find(_name) != null; } }

        public string VerbPdf
        {
            get
            {
                if (_name.Length == 0)
                {
                    return "";
                }
                return PdfWriter.Write(_language, new[] { _name }, _name);
            }
        }

        public string VerbPdfBook
        {
            get
            {
                if (_name.Length == 0)
                {
                    return "";
                }
                return PdfWriter.Write(_language, _language.Verbs.Select(v => v.Name), _language.Name);
            }
        }
    }

    public class Morphology : IMorphology
    {
        private readonly LanguageModule _language;
        private string _inflectedWord = "";
        private IList<string> _guesses = new List<string>();

        public Morphology(LanguageModule language)
        {
            _language = language;
        }

        public string InflectedWord
        {
            get { return _inflectedWord; }
            set
            {
                _inflectedWord = value ?? "";
                _guesses = _language.VerbsWithForm(_inflectedWord.Trim().ToLowerInvariant());
            }
        }

        public IList<string> Guesses { get { return _guesses; } }
    }
}

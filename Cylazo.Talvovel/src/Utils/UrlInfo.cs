/*
 * Plain holder for what a clicked link asks for: reload, verb, language.
 */
using Cylazo.Database.Model;

namespace Cylazo.Talvovel.Utils
{
    class UrlInfo
    {
        public bool IsLoadPage { get; set; }
        public string Verb { get; set; }
        public Language NewLanguage { get; set; }
    }
}

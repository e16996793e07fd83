using System.Collections.Generic;

namespace Cylazo.Resources.Model
{
    public class LanguageFilterItem
    {
        public string Text { get; set; }
        /// <summary>
        /// A WHERE clause on the language table; empty means no filter.
        /// </summary>
        public string Filter { get; set; }
        public bool IsFavoriteFilter { get; set; }
    }

    /// <summary>
    /// The entries of View > Show Languages.
    /// </summary>
    public class LanguageFilterItems
    {
        public LanguageFilterItems()
        {
            Items = new List<LanguageFilterItem>
            {
                new LanguageFilterItem { Text = "All languages", Filter = "" },
                new LanguageFilterItem { Text = "Favorite languages", Filter = "Favorite = 1", IsFavoriteFilter = true }
            };
        }

        public List<LanguageFilterItem> Items { get; private set; }
    }
}

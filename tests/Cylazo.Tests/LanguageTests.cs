/*
 * Checks language filtering at two levels: the main window's favourites filter, fed by the
 * Language_settings dialog, and LanguageRepository queries run straight against the test database.
 * The constructor rebuilds options and database before each test, so the first test begins with no
 * favourites.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cylazo.Database;
using Cylazo.Database.Model;
using Cylazo.Database.Repository;
using Cylazo.Resources;
using Cylazo.Talvovel;
using Xunit;
using static Cylazo.Tests.TestEnvironment;

namespace Cylazo.Tests
{
    public class LanguageTests
    {
        public LanguageTests()
        {
            Reset();
        }

        [Fact]
        public void FavoriteFilterWarnsWhenEmptyAndListsMarkedLanguages()
        {
            var form = OpenMainForm();
            var grid = Get<DataGridView>(form, "languageGrid");
            var favorites = (ToolStripMenuItem)Get<ToolStripMenuItem>(form, "menuShowLanguages").DropDownItems[1];

            // With no favourites the filter only warns, and the grid keeps all three languages.
            Assert.Equal(new[] { "Specify favorite languages before applying this filter" }, Answer(DialogResult.OK, favorites.PerformClick));
            Assert.Equal(3, grid.Rows.Count);

            var settings = new Language_settings();
            var list = Get<CheckedListBox>(settings, "listFavorites");
            list.SetItemChecked(0, true);
            list.SetItemChecked(2, true);
            // OK on the settings dialog stores the checked rows 0 and 2 as favourites. Applying
            // the filter then lists just those and keeps its clause in the start-up options.
            Call(settings, "buttonOk_Click", null, EventArgs.Empty);
            favorites.PerformClick();

            Assert.Equal(new[] { "French", "Spanish" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Language)r.DataBoundItem).Name));
            Assert.True(favorites.Checked);
            Assert.Equal("Language count: 2", Get<ToolStripStatusLabel>(form, "toolStripStatusLanguageCount").Text);
            Assert.Equal("Favorite = 1", Options.Instance.Settings.General.StartUp.LanguageFilter);
            form.Close();
        }

        [Fact]
        public void RepositoryFiltersByClauseAndSilcodeParameter()
        {
            DbConnectionManager.Instance.SetDefaultDatabase(TestEnvironment.Database.Replace('/', '\\'));
            var repository = new LanguageRepository();
            Func<LanguageFilter, string[]> names = filter => repository.GetList(filter).Select(l => l.Name).ToArray();

            Assert.Equal(new[] { "French", "German", "Spanish" }, names(null));
            Assert.NotNull(repository.GetList(null)[0].FlagImage);
            Assert.Equal(new[] { "German" }, names(new LanguageFilter { Silcode = "deu" }));
            // A Silcode made of quotes and OR is matched as a single value and selects nothing.
            Assert.Empty(names(new LanguageFilter { Silcode = "deu' OR '1'='1" }));
            // Marks language 2 (German) as a favourite; when a WhereClause and a Silcode are given
            // together, both must hold.
            repository.SetFavorite(new Language { Id = 2, Favorite = true });
            Assert.Equal(new[] { "German" }, names(new LanguageFilter { WhereClause = "Favorite = 1" }));
            Assert.Empty(names(new LanguageFilter { WhereClause = "Favorite = 1", Silcode = "spa" }));
        }
    }
}

/*
 * Tests that the options dialogs, the About box and the window layout reach the saved options.
 * Each test starts from Reset, and dialogs are driven through their private handlers with Call.
 * The saved state is checked by loading the options back or by opening a second main window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cylazo.Controls;
using Cylazo.Conjugator;
using Cylazo.Database.Model;
using Cylazo.Resources;
using Cylazo.Talvovel;
using Xunit;
using static Cylazo.Tests.TestEnvironment;

namespace Cylazo.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            Reset();
        }

        [Fact]
        public void SettingsMenusOpenDialogsThatSaveOnOk()
        {
            var form = OpenMainForm();
            // Each settings menu opens a modal dialog; Answer cancels them and collects their
            // titles in the order they opened.
            Assert.Equal(new[] { "General Options", "Language Options", "Translation Options" }, Answer(DialogResult.Cancel, () =>
            {
                Call(form, "generalOptionsToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(form, "lanuageOptionsToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(form, "translationOptionsToolStripMenuItem_Click", null, EventArgs.Empty);
            }));
            form.Close();

            // The dialogs are built directly, without the main window, and changed through their
            // controls before OK.
            var general = new General_settings();
            Get<CheckBox>(general, "checkWarnNonExisting").Checked = false;
            Call(general, "buttonOk_Click", null, EventArgs.Empty);
            var translation = new Translation_settings();
            Get<CheckBox>(translation, "checkTranslateWhenTyping").Checked = true;
            Get<TextBox>(translation, "textFromLanguage").Text = "fra";
            Call(translation, "buttonOk_Click", null, EventArgs.Empty);

            // Loading back from disk checks what the OK buttons stored.
            Options.Instance.Load();
            Assert.False(Options.Instance.Settings.General.WarnNonExisting);
            Assert.True(Options.Instance.Settings.Translation.TranslateWhenTyping);
            Assert.Equal("fra", Options.Instance.Settings.Translation.TranslateFromLanguage);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            var form = OpenMainForm();
            Assert.Equal(new[] { "About Cylazo" }, Answer(DialogResult.OK, () => Call(form, "aboutCylazoToolStripMenuItem_Click", null, EventArgs.Empty)));
            form.Close();
            var about = new About();
            Assert.Equal("Cylazo 10", Get<Label>(about, "labelName").Text);
            Assert.Equal("Version 10.0.0.0", Get<Label>(about, "labelVersion").Text);
        }

        [Fact]
        public void WindowLayoutAndFilterAreKeptAcrossRuns()
        {
            var form = OpenMainForm();
            form.Size = new Size(1000, 640);
            form.Location = new Point(60, 70);
            // SplitterCancelEventArgs takes cursor X and Y, then split X and Y, so the first
            // splitter moves to 250 across and the second to 20 down.
            Call(form, "splitContainer1_SplitterMoving", null, new SplitterCancelEventArgs(0, 0, 250, 0));
            Call(form, "splitContainer2_SplitterMoving", null, new SplitterCancelEventArgs(0, 0, 0, 20));
            Options.Instance.Settings.General.StartUp.LanguageFilter = "Favorite = 1";
            SelectLanguage(form, 1);
            form.Close();
            // Save runs after Close, and the fresh Settings below means every value the reopened
            // window shows must come from the saved file.
            Options.Instance.Save();
            Options.Instance.Settings = new Settings();

            Options.Instance.Load();
            var again = OpenMainForm();
            Assert.Equal(new Size(1000, 640), again.Size);
            Assert.Equal(new Point(60, 70), again.Location);
            Assert.Equal(250, Get<SplitContainer>(again, "splitContainer1").SplitterDistance);
            Assert.Equal(39, Options.Instance.Settings.General.StartUp.TranslationSplitterLocation);
            // The favourites filter item is checked again, and German, selected before closing, is
            // the single selected row, the loaded language and the header's name.
            Assert.True(((ToolStripMenuItem)Get<ToolStripMenuItem>(again, "menuShowLanguages").DropDownItems[1]).Checked);
            Assert.Equal("German", ((Language)Assert.Single(Get<DataGridView>(again, "languageGrid").SelectedRows.Cast<DataGridViewRow>()).DataBoundItem).Name);
            Assert.Equal("German", Wordix.Instance.Language.Name);
            Assert.Equal("German", Get<Label>(Get<LanguageHeader>(again, "languageHeader1"), "labelName").Text);
            Assert.Equal("Verb count: 7", Get<ToolStripStatusLabel>(again, "toolStripStatusLabelVerbCount").Text);
            again.Close();
        }
    }
}

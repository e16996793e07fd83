using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cylazo.Resources;
using Cylazo.Talvovel;
using Xunit;
using static Cylazo.Tests.TestEnvironment;

namespace Cylazo.Tests
{
    public class StartupTests
    {
        public StartupTests()
        {
            Reset();
        }

        [Fact]
        public void StartWritesStylesheetAndEndsWhenActivationIsRefused()
        {
            Options.Instance.Settings.General.ServiceUrl = ServiceUrl("10.0.0.0");
            Options.Instance.Save();
            // Program is looked up by name, and Call invokes Main as a static method because it
            // passes no instance for a Type.
            var main = typeof(MainForm).Assembly.GetType("Cylazo.Talvovel.Program");

            // The activation dialog is cancelled, and Main ends without leaving a main window
            // open, yet the stylesheet has been written.
            var dialogs = Answer(DialogResult.Cancel, () => Call(main, "Main"));

            Assert.Equal(new[] { "Activate Cylazo 10" }, dialogs);
            Assert.True(File.Exists(Options.Instance.CssFile));
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is MainForm);
        }

        [Fact]
        public void MainWindowListsLanguagesAndSelectsSavedOne()
        {
            Options.Instance.Settings.General.CheckForUpdates = true;
            Options.Instance.Settings.General.ServiceUrl = ServiceUrl("10.1.0.0");
            Options.Instance.Settings.General.StartUp.Index = 3;
            Options.Instance.Settings.General.StartUp.LanguageFilter = "Favorite = 1";
            MainForm form = null;

            var dialogs = Answer(DialogResult.No, () => form = OpenMainForm());

            Assert.Equal(new[] { "There is an update available.\r\nDo you want to download it now?" }, dialogs);
            var grid = Get<DataGridView>(form, "languageGrid");
            // With no favourites marked yet, the saved filter still leaves all three rows, and the
            // saved language is selected.
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("Spanish", ((Cylazo.Database.Model.Language)grid.SelectedRows[0].DataBoundItem).Name);
            Assert.Equal("Language count: 3", Get<ToolStripStatusLabel>(form, "toolStripStatusLanguageCount").Text);
            form.Close();

            // The saved language is no longer a favourite and its row index is past the list.
            new Cylazo.Database.Repository.LanguageRepository().SetFavorite(new Cylazo.Database.Model.Language { Id = 1, Favorite = true });
            // Without the update check no dialog appears; this matters because this open is not
            // wrapped in Answer, and an unanswered modal box would block it.
            Options.Instance.Settings.General.CheckForUpdates = false;
            form = OpenMainForm();
            grid = Get<DataGridView>(form, "languageGrid");
            Assert.Equal("Language count: 1", Get<ToolStripStatusLabel>(form, "toolStripStatusLanguageCount").Text);
            Assert.Empty(grid.SelectedRows);
            form.Close();
        }

        [Fact]
        public void UpdateCheckComparesVersionsAndCountsNoServiceAsUpToDate()
        {
            var current = new Version(10, 0, 0, 0);
            var offline = new UpdateManager(current);
            // Reset's service address has no listener, and an unreachable service counts as up to
            // date.
            Assert.True(offline.IsCurrentVersionUptodate());

            Options.Instance.Settings.General.ServiceUrl = ServiceUrl("10.1.0.0");
            var newer = new UpdateManager(current);
            Assert.False(newer.IsCurrentVersionUptodate());
            Assert.Equal("http://www.conjugator.example/download", newer.DownloadVersion.DownloadLink);
            Options.Instance.Settings.General.ServiceUrl = ServiceUrl("10.0.0.0");
            Assert.True(new UpdateManager(current).IsCurrentVersionUptodate());
        }

        [Fact]
        public void ActivationIsRefusedWithAReasonAndStoresNoKey()
        {
            var manager = new ActivationManager(new Version(10, 0, 0, 0));
            Assert.False(manager.Activate("ABCD-1234"));
            // Without a reachable service, activation fails with a reason in Message.
            Assert.StartsWith("The licence service can't be reached", manager.Message);

            Options.Instance.Settings.General.ServiceUrl = ServiceUrl("10.0.0.0");
            Assert.False(manager.IsActivated());
            var form = new ActivizationForm(manager);
            // The form shows the service's refusal for a wrong key and a separate message for an
            // empty one; neither stores a key.
            Get<TextBox>(form, "textKey").Text = "ABCD-1234";
            Call(form, "buttonActivate_Click", null, EventArgs.Empty);
            Assert.Equal("The key 'ABCD-1234' is not valid.", Get<Label>(form, "labelMessage").Text);
            Get<TextBox>(form, "textKey").Text = "";
            Call(form, "buttonActivate_Click", null, EventArgs.Empty);
            Assert.Equal("No key was entered.", Get<Label>(form, "labelMessage").Text);
            Assert.Equal("", Options.Instance.Settings.General.ActivationKey);

            // A key written into the options by hand still does not make the manager report
            // activation.
            Options.Instance.Settings.General.ActivationKey = "ABCD-1234";
            Assert.False(manager.IsActivated());
        }
    }
}

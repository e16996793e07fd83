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
            var main = typeof(MainForm).Assembly.GetType("Cylazo.Talvovel.Program");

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
            MainForm form = null;

            var dialogs = Answer(DialogResult.No, () => form = OpenMainForm());

            Assert.Equal(new[] { "There is an update available.\r\nDo you want to download it now?" }, dialogs);
            var grid = Get<DataGridView>(form, "languageGrid");
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("Spanish", ((Cylazo.Database.Model.Language)grid.SelectedRows[0].DataBoundItem).Name);
            Assert.Equal("Language count: 3", Get<ToolStripStatusLabel>(form, "toolStripStatusLanguageCount").Text);
            form.Close();
        }
    }
}

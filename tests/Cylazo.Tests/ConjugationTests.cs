/*
 * Drives the main window's conjugation workflow through its private handlers. Each test starts
 * from Reset, Open shows the window on its second tab, and Call invokes handlers with made-up
 * event arguments instead of real input. Answer closes any dialogs that appear, and its returned
 * texts are compared. Results are read from controls via Field and from the HTML verb page, which
 * Page rereads after each conjugation. Dispose closes the window after every test.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cylazo.Conjugator;
using Cylazo.Controls;
using Cylazo.Resources;
using Cylazo.Talvovel;
using Cylazo.Talvovel.Utils;
using PdfSharp.Pdf.IO;
using Xunit;
using static Cylazo.Tests.TestEnvironment;

namespace Cylazo.Tests
{
    public class ConjugationTests : IDisposable
    {
        /// <summary>
        /// Set by Open, which every test calls first, and closed by Dispose once the test ends.
        /// </summary>
        private MainForm _form;

        public ConjugationTests()
        {
            Reset();
        }

        public void Dispose()
        {
            _form.Close();
        }

        private void Open()
        {
            _form = OpenMainForm();
            Field<TabControl>("tabControl1").SelectedIndex = 1;
        }

        /// <summary>
        /// Reread on every access so that asserts see the latest conjugation; File.ReadAllText
        /// throws if the page is missing.
        /// </summary>
        private static string Page
        {
            get { return File.ReadAllText(Wordix.Instance.Language.VerbInfoFile); }
        }

        private T Field<T>(string name)
        {
            return Get<T>(_form, name);
        }

        /// <summary>
        /// Returns the texts of the dialogs the call opened, each answered with the given result;
        /// an empty list means no question was asked.
        /// </summary>
        private System.Collections.Generic.List<string> Conjugate(string verb, DialogResult answer)
        {
            return Answer(answer, () => Call(_form, "Conjugate", verb));
        }

        [Fact]
        public void SelectingLanguageFillsHeaderVerbCountAndPdfMenu()
        {
            Open();
            SelectLanguage(_form, 1);

            Assert.Equal("German", Wordix.Instance.Language.Name);
            Assert.Equal("German", Get<Label>(Field<LanguageHeader>("languageHeader1"), "labelName").Text);
            // The verb list is virtual, so its size is the verb count; PDF export is still
            // disabled right after the language changes.
            Assert.Equal(7, Field<ListView>("listViewVerb").VirtualListSize);
            Assert.Equal("Verb count: 7", Field<ToolStripStatusLabel>("toolStripStatusLabelVerbCount").Text);
            Assert.False(Field<ToolStripMenuItem>("exportAsPDFToolStripMenuItem").Enabled);
        }

        [Fact]
        public void VerbListShowsNativeSpellingAndClickConjugates()
        {
            Open();
            SelectLanguage(_form, 1);
            var list = Field<ListView>("listViewVerb");
            // Builds the requests a virtual ListView sends for rows 0 to 3 and lets the handler
            // fill each Item; column 1 holds the native spelling and is empty for row 3.
            var rows = Enumerable.Range(0, 4).Select(i => new RetrieveVirtualItemEventArgs(i)).ToList();
            rows.ForEach(row => Call(_form, "listViewVerb_RetrieveVirtualItem", list, row));

            Assert.Equal("gruessen", rows[1].Item.Text);
            Assert.Equal("grüßen", rows[1].Item.SubItems[1].Text);
            Assert.Equal("", rows[3].Item.SubItems[1].Text);
            list.Items[1].Selected = true;
            Call(_form, "listViewVerb_Click", list, EventArgs.Empty);
            Assert.Contains("<td>gruesst</td>", Page);
        }

        [Fact]
        public void TypedTextScrollsTheVerbListToTheNearestVerb()
        {
            Open();
            var list = Field<ListView>("listViewVerb");
            list.Height = 40;
            Field<TextBox>("verbEdit").Text = "parler";
            // Calling DoWork directly runs the worker's job synchronously on the test thread, with
            // no sender and no argument.
            Call(_form, "verbListWorker_DoWork", null, new DoWorkEventArgs(null));
            Assert.Equal(7, list.TopItem.Index);
        }

        [Fact]
        public void TypingShowsMorphologyLinksThatConjugate()
        {
            Open();
            Field<TextBox>("verbEdit").Text = "parlons";
            Call(_form, "morphologyWorker_DoWork", null, new DoWorkEventArgs(null));

            var panel = Field<FlowLayoutPanel>("morphologyPanel");
            Assert.IsType<MorphologyHeader>(panel.Controls[0]);
            var link = ((MorphologyItem)panel.Controls[1]).verbItem;
            Assert.Equal("parler", link.Text);
            Call(_form, "verbItem_LinkClicked", link, null);
            Assert.Contains("<td>parlons</td>", Page);
        }

        [Fact]
        public void TypingListsTranslationsThatConjugateAndCanBeClosed()
        {
            Options.Instance.Settings.Translation.TranslateWhenTyping = true;
            Options.Instance.Settings.General.ServiceUrl = ServiceUrl("10.0.0.0");
            Open();
            var translations = Field<TranslationList>("translationList1");
            Field<TextBox>("verbEdit").Text = "speak";
            Call(_form, "translationWorker_DoWork", null, new DoWorkEventArgs(null));

            Assert.Equal("parler", translations.translationsList.Items[0].SubItems[2].Text);
            translations.translationsList.Items[0].Selected = true;
            Call(_form, "translation_Click", translations.translationsList, EventArgs.Empty);
            Assert.Contains("<h1>parler</h1>", Page);
            // The configure button opens the translation options modally and is cancelled here;
            // the close button then turns translation while typing off and empties the list.
            Assert.Equal(new[] { "Translation Options" }, Answer(DialogResult.Cancel, () => translations.translationsConfigure.PerformClick()));
            translations.translationsClose.PerformClick();
            Assert.False(Options.Instance.Settings.Translation.TranslateWhenTyping);
            Assert.Empty(translations.translationsList.Items);
        }

        [Fact]
        public void EnterConjugatesTheTypedVerb()
        {
            Open();
            var edit = Field<TextBox>("verbEdit");
            edit.Text = "finir";
            // '\r' is Enter; the handler marks the key press handled and conjugates the typed
            // verb.
            var enter = new KeyPressEventArgs('\r');
            Call(_form, "verbEdit_KeyPress", edit, enter);

            Assert.True(enter.Handled);
            Assert.Contains("<td>finissons</td>", Page);
        }

        [Fact]
        public void ConjugateAsksAboutOtherNamesUnconjugableAndUnknownVerbs()
        {
            Open();
            // Deleted so that, once 'parle' is declined, the missing page shows that nothing was
            // conjugated.
            File.Delete(Wordix.Instance.Language.VerbInfoFile);
            Assert.Equal(new[] { "You entered 'parle'\r\nConjugate 'parler' instead?" }, Conjugate("parle", DialogResult.No));
            Assert.False(File.Exists(Wordix.Instance.Language.VerbInfoFile));
            // An input that can't be conjugated only reports the failure; a verb unknown to the
            // list is questioned first and conjugated on Yes.
            Assert.Equal(new[] { "Can't conjugate 'xyz'" }, Conjugate("xyz", DialogResult.OK));
            Assert.Equal(new[] { "The verb you entered is unknown for Cylazo.\r\nConjugate anyway?" }, Conjugate("danser", DialogResult.Yes));
            Assert.Contains("<td>dansons</td>", Page);

            Options.Instance.Settings.General.WarnNonExisting = false;
            // With WarnNonExisting off, an unknown verb is conjugated with no dialog, so the No
            // answer is never given.
            Assert.Empty(Conjugate("jouer", DialogResult.No));
            Assert.Contains("<td>jouons</td>", Page);
        }

        [Fact]
        public void VerbPageLinksSwitchLanguageAndConjugate()
        {
            Open();
            Call(_form, "Conjugate", "parler");
            // Takes the first link on the page that points into Spanish and resolves it against
            // the page's file URI, as the browser does before navigating.
            var link = Regex.Match(Page, "href=\"(t/spa/[^\"]+)\"").Groups[1].Value;
            Call(_form, "verbInfo_Navigating", null, new WebBrowserNavigatingEventArgs(new Uri(new Uri(Wordix.Instance.Language.VerbInfoFile), link), null));

            // Following it switches to Spanish, selects grid row 2 and conjugates the linked verb;
            // a 'v/' link then stays in that language.
            Assert.Equal("Spanish", Wordix.Instance.Language.Name);
            Assert.Equal(2, Field<DataGridView>("languageGrid").SelectedRows[0].Index);
            Assert.Contains("<h1>hablar</h1>", Page);
            Call(_form, "verbInfo_Navigating", null, new WebBrowserNavigatingEventArgs(new Uri(new Uri(Wordix.Instance.Language.VerbInfoFile), "v/comer"), null));
            Assert.Contains("<h1>comer</h1>", Page);
        }

        [Fact]
        public void UrlInterpreterReadsLoadPageVerbAndLanguageLinks()
        {
            Open();
            var page = new Uri(Wordix.Instance.Language.VerbInfoFile);
            Func<string, UrlInfo> read = link => new UrlInterpreter(new Uri(page, link)).GetUrlInfo();

            // The page's own address counts as a page load. 'v/' links carry a URL-encoded verb,
            // with '+' read as a space. 't/' links carry a language code and a verb; the language
            // is null for an unknown code, while the verb is still read.
            Assert.True(new UrlInterpreter(page).GetUrlInfo().IsLoadPage);
            Assert.Equal("écouter", read("v/%C3%A9couter").Verb);
            Assert.Equal("se taire", read("v/se+taire").Verb);
            var other = read("t/deu/sagen");
            Assert.Equal("German", other.NewLanguage.Name);
            Assert.Equal("sagen", other.Verb);
            var unknown = read("t/xxx/go");
            Assert.Null(unknown.NewLanguage);
            Assert.Equal("go", unknown.Verb);
        }

        [Fact]
        public void ExportNeedsAConjugatedVerbThenSavesPdfAndVerbBook()
        {
            Open();
            Action export = () => Call(_form, "exportAsPDFToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Conjugate a verb first, then export it." }, Answer(DialogResult.OK, export));

            Call(_form, "Conjugate", "parler");
            // Cancelling the save dialog still leaves a one-page PDF for 'parler' at the path
            // stored in the dialog's Tag.
            Answer(DialogResult.Cancel, export);
            var dialog = Field<SaveFileDialog>("savePDFDialog");
            var pdf = (string)dialog.Tag;
            Assert.Equal(1, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);
            dialog.FileName = Path.Combine(Root, "parler.pdf");
            // Accepting the dialog puts the file at the chosen name, and it is no longer at the
            // Tag path.
            Call(_form, "savePDFDialog_FileOk", dialog, new CancelEventArgs());
            Assert.True(File.Exists(dialog.FileName));
            Assert.False(File.Exists(pdf));

            // The verb book is written the same way, as one PDF of 8 pages here.
            Answer(DialogResult.Cancel, () => Call(_form, "exportVerbBookToolStripMenuItem_Click", null, EventArgs.Empty));
            Assert.Equal(8, PdfReader.Open((string)dialog.Tag, PdfDocumentOpenMode.Import).PageCount);
        }
    }
}

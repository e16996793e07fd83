/*
 * Runs the conjugator's main window: it restores the saved layout, loads the language list behind
 * a splash screen, and then lets the user pick a language, type or choose a verb and view its
 * conjugation in an embedded browser. Startup goes constructor, then Load, then splashWorker's
 * DoWork, then RunWorkerCompleted. Most event handlers are attached only in that last step, so
 * nothing reacts to the grid or to window moves until loading ends. Typing in verbEdit drives
 * three background workers (verb-list scroll, morphology guesses, translations), and each one
 * marshals its UI work back through Invoke. The Wordix.Instance and Options.Instance singletons
 * hold the active language and all persisted settings for every handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cylazo.Controls;
using Cylazo.Conjugator;
using Cylazo.Database;
using Cylazo.Database.Model;
using Cylazo.Database.Repository;
using Cylazo.Talvovel.Utils;
using Cylazo.Resources;
using Cylazo.Resources.Model;
using LanguageFilter = Cylazo.Database.Model.LanguageFilter;
using Keys = System.Windows.Forms.Keys;
using Timer = System.Windows.Forms.Timer;

namespace Cylazo.Talvovel
{
    public class MainForm : Form
    {
        /// <summary>
        /// Created in the constructor and shown by Form1_Load. MainForm_Resize reads its Visible
        /// flag to ignore the size changes that happen while the form is minimized during startup.
        /// </summary>
        private SplashScreen _splashScreen;

        /// <summary>
        /// Layout values are applied right after InitializeComponent so they replace the designer
        /// defaults. The update check runs before the splash, so its prompt can appear before the
        /// window is shown.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // The verb-list splitter position is the one that splitContainer1_SplitterMoving last
            // stored.
            splitContainer1.SplitterDistance = Options.Instance.Settings.General.StartUp.VerblistSplitterLocation;

            Size = Options.Instance.Settings.General.StartUp.FormSize;
            Location = Options.Instance.Settings.General.StartUp.FormLocation;

            var updateManager = new UpdateManager(Assembly.GetExecutingAssembly().GetName().Version);
            // The update prompt appears only when a check is due and the current version is not up
            // to date. Answering Yes opens the download link and startup still continues.
            if (updateManager.NeedUpdateCheck())
            {
                if (!updateManager.IsCurrentVersionUptodate())
                {
                    var result = MessageBox.Show("There is an update available.\r\nDo you want to download it now?", "Update available",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Process.Start(updateManager.DownloadVersion.DownloadLink);
                    }
                }
            }

            // Progress reporting is switched on here, although DoWork writes the splash label
            // directly through Invoke rather than reporting progress.
            splashWorker.WorkerReportsProgress = true;
            _splashScreen = new SplashScreen();
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }

        private void generalOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new General_settings().ShowDialog();
        }

        private void lanuageOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Language_settings().ShowDialog();
        }

        private void translationOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Translation_settings().ShowDialog();

            translationList1.Visible = Options.Instance.Settings.Translation.TranslateWhenTyping;

            if (Options.Instance.Settings.Translation.TranslateWhenTyping)
            {
                splitContainer2.SplitterDistance = translationList1.translationsList.Items.Count > 0 
                    ? Options.Instance.Settings.General.StartUp.TranslationSplitterLocation 
                    : 39;
            }
            else
            {
                translationList1.translationsList.Items.Clear();
                splitContainer2.SplitterDistance = 39;
            }
        }

        private void translationsClosedClick(object sender, EventArgs e)
        {
            Options.Instance.Settings.Translation.TranslateWhenTyping = false;

            translationList1.Visible = Options.Instance.Settings.Translation.TranslateWhenTyping;
            translationList1.translationsList.Items.Clear();
            splitContainer2.SplitterDistance = 39;
        }

        private void aboutCylazoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }

        private void cylazoWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.conjugator.example");
        }

        private void wikiVerbToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://wiki.conjugator.example");
        }

        private void verbblogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://verb-blog.conjugator.example");
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Mono raises Load again whenever the handle is recreated; the start runs once.
            Load -= Form1_Load;
            // Startup runs only if the worker is idle. The form is minimized and kept out of the
            // taskbar so that only the splash is visible until RunWorkerCompleted restores the
            // saved state.
            if (!splashWorker.IsBusy)
            {
                _splashScreen.Show();
                ShowInTaskbar = false;
                WindowState = FormWindowState.Minimized;
                splashWorker.RunWorkerAsync();
            }

            comingSoonToolStripMenuItem.Enabled = false;
        }
        /// <summary>
        /// Runs on the worker thread. Every conjugator and control call goes through Invoke, so it
        /// runs on the UI thread, while the database query runs on the worker thread. On return,
        /// GridIndex holds the grid row of the saved language, or -1 if there is none.
        /// </summary>
        private void splashWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                StartupSettings startupSettings = Options.Instance.Settings.General.StartUp;

                // Invoke on a control runs on that control's creating thread, which here is the UI
                // thread, so it is safe to write the splash label from this worker.
                _splashScreen.label1.Invoke(new MethodInvoker(() => { _splashScreen.label1.Text = "Initializing conjugators"; }));

                // The conjugator is first set with null arguments and index 0, and only then set
                // to the saved language in the next step.
                this.Invoke(new MethodInvoker(() => Wordix.Instance.SetLanguage(null, null, 0)));

                // Language setup, the info page and the verb list size all have to be ready before
                // the grid is bound, because selecting a row later relies on
                // Wordix.Instance.Language.
                _splashScreen.label1.Invoke(new MethodInvoker(() =>
                {
                    Wordix.Instance.SetLanguage(startupSettings.ComObject, startupSettings.PathInfo, startupSettings.Index);

                    _splashScreen.label1.Text = Wordix.Instance.Language.Name;

                    languageInfo.Navigate(Wordix.Instance.Language.LanguageInfoFile);
                    SetListViewVerbSize(Wordix.Instance.Language.VerbCount);

                }));

                // The database path is built from the expanded ProgramData folder plus a fixed
                // subfolder and file name.
                DbConnectionManager.Instance.SetDefaultDatabase(Path.Combine(Environment.ExpandEnvironmentVariables("%ProgramData%\\Talvovel\\db\\"), "cylazo.db3"));

                var repository = new LanguageRepository();

                IEnumerable<Language> mylanguages = repository.GetList(new LanguageFilter
                    {
                        WhereClause = Options.Instance.Settings.General.StartUp.LanguageFilter
                    }
                );

                // If the saved filter matches no languages, the unfiltered list is loaded instead,
                // so the grid is never left empty just because of a stale filter.
                if (!mylanguages.Any())
                {
                    mylanguages = repository.GetList(null);
                }

                // Binding the source fills languageGrid. GridIndex is reset to -1 before the
                // search so that a value from an earlier run cannot carry over.
                this.Invoke(new MethodInvoker(() =>
                {
                    bindingSource1.DataSource = mylanguages;

                    var index = -1;
                    Options.Instance.Settings.General.StartUp.GridIndex = -1;
                    // Example: with rows [A, B, C] where C matches, index becomes 0, 1, 2 and
                    // GridIndex is set to 2. The order matches the grid because both come from the
                    // same enumerable.
                    foreach (Language newLanguage in mylanguages)
                    {
                        index++;
                        // GridIndex is set only on a match; otherwise it stays -1.
                        if (newLanguage.ComobjectName.Equals(startupSettings.ComObject) && newLanguage.ComIndex == startupSettings.Index)
                        {
                            if (string.IsNullOrEmpty(newLanguage.ComString) || newLanguage.ComString.Equals(startupSettings.PathInfo))
                            {
                                Options.Instance.Settings.General.StartUp.GridIndex = index;
                                break;
                            }
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork, even when DoWork caught an exception. It restores
        /// the window, selects the saved language, and only then attaches the interactive handlers.
        /// </summary>
        private void splashWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _splashScreen.Close();
            WindowState = Options.Instance.Settings.General.StartUp.FormWindowState;

            ShowInTaskbar = true;

            // GridIndex is -1 when DoWork found no row of the saved language, and the grid is
            // empty when DoWork failed; no row is selected then.
            languageGrid.ClearSelection();
            if (Options.Instance.Settings.General.StartUp.GridIndex >= 0 && Options.Instance.Settings.General.StartUp.GridIndex < languageGrid.Rows.Count)
            {
                languageGrid.Rows[Options.Instance.Settings.General.StartUp.GridIndex].Selected = true;
                languageGrid.FirstDisplayedScrollingRowIndex = Options.Instance.Settings.General.StartUp.GridIndex;
                SetLanguageUi((Language)languageGrid.Rows[Options.Instance.Settings.General.StartUp.GridIndex].DataBoundItem);
            }

            translationList1.Visible = Options.Instance.Settings.Translation.TranslateWhenTyping;

            // SelectionChanged is attached after the programmatic selection above. That selection
            // therefore calls SetLanguageUi alone and does not also call SetLanguage, which would
            // load the conjugator a second time.
            languageGrid.SelectionChanged += languageGrid_SelectionChanged;
            translationList1.translationsConfigure.Click += translationOptionsToolStripMenuItem_Click;
            translationList1.translationsClose.Click += translationsClosedClick;
            translationList1.translationsList.Click += translation_Click;

            languageHeader1.buttonConjugateVerbs.Click += conjugateVerbsToolStripMenuItem_Click;
            languageHeader1.buttonMoreInformation.Click += showTheWikiToolStripMenuItem_Click;

            // Builds one "Show Languages" entry per filter. The entry whose filter equals the
            // saved one starts out checked, and the Tag carries the LanguageFilterItem that
            // showLanguagesMenuItem_Click reads.
            foreach (LanguageFilterItem filterMenuItem in new LanguageFilterItems().Items)
            {
                var menuitem = new ToolStripMenuItem();
                menuitem.Text = filterMenuItem.Text;
                menuitem.Checked = filterMenuItem.Filter.Equals(Options.Instance.Settings.General.StartUp.LanguageFilter);
                menuitem.Tag = filterMenuItem;
                menuitem.Click += showLanguagesMenuItem_Click;
                menuShowLanguages.DropDownItems.Add(menuitem);
            }


            // Attached only now, so the minimizing and restoring during startup are not saved as
            // the user's window state. Move uses the same handler, so the saved location follows
            // drags as well.
            Resize += MainForm_Resize;
            Move += MainForm_Resize;
            // The designer sets TopMost to true, which keeps the form above other windows during
            // startup. It is turned off once startup is done.
            TopMost = false;

            toolStripStatusLanguageCount.Text = string.Format("Language count: {0}", languageGrid.Rows.Count);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Acts only when exactly one row is selected. ClearSelection and an empty grid produce
        /// zero rows, and these calls do nothing.
        /// </summary>
        private void languageGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (((DataGridView)sender).SelectedRows.Count != 1)
            {
                return;
            }
            Language newLanguage = (Language)((DataGridView)sender).SelectedRows[0].DataBoundItem;

            if (newLanguage == null)
            {
                return;
            }

            SetLanguage(newLanguage);

        }
        /// <summary>
        /// Switches the conjugator to a new language. The verb-list search is stopped first,
        /// because it reads the current language's verbs and the verb-list size and cache are about
        /// to be replaced.
        /// </summary>
        private void SetLanguage(Language language)
        {
            //stop working on the verbblistworker if it is busy
            KillVerbListWorker();

            // Clears the morphology guesses and the verb page, both of which belonged to the
            // previous language.
            morphologyPanel.Controls.Clear();
            verbInfo.DocumentText = "";

            //set the langauge for the conjugator
            Wordix.Instance.SetLanguage(language.ComobjectName, language.ComString, language.ComIndex);

            //update the languageinfo
            languageInfo.Navigate(Wordix.Instance.Language.LanguageInfoFile);
            SetListViewVerbSize(Wordix.Instance.Language.VerbCount);

            SetLanguageUi(language);
        }

        /// <summary>
        /// Updates only the header and the PDF menu items, so it can be used at startup, when the
        /// conjugator already holds the language. Both export items are enabled or disabled
        /// according to the language's SupportsPdf flag.
        /// </summary>
        private void SetLanguageUi(Language language)
        {
            languageHeader1.SetLanguage(language);

            bool supportsPdf = Wordix.Instance.Language.SupportsPdf;
            exportAsPDFToolStripMenuItem.Enabled = supportsPdf;
            exportVerbBookToolStripMenuItem.Enabled = supportsPdf;
        }

        /// <summary>
        /// Waits for any verb-list search to end before the form closes, so the worker does not
        /// Invoke onto a disposed form.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            KillVerbListWorker();
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Window Actions
        /// <summary>
        /// Persists the window state for the next start. Size and location are saved only in the
        /// Normal state, so restoring a maximized window keeps its earlier normal bounds.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // The splash is visible during startup, when the form is minimized on purpose, and
            // that state must not be saved.
            if (_splashScreen.Visible)
            {
                return;
            }

            Options.Instance.Settings.General.StartUp.FormWindowState = WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                Options.Instance.Settings.General.StartUp.FormSize = Size;
                Options.Instance.Settings.General.StartUp.FormLocation = Location;
            }
        }

        private void selectLanuagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 0;
        }

        private void conjugateVerbsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 1;
        }

        private void showTheWikiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 2;
        }

        private void languageGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            tabControl1.SelectedIndex = 1;
        }

        private void feedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://bit.ly/conjugator10a");
        }

        private void languageGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            tabControl1.SelectedIndex = 1;
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }
        /// <summary>
        /// Stores the translation splitter position while the user drags it. Cancelled moves are
        /// ignored.
        /// </summary>
        private void splitContainer2_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            // Positions below 39 are raised to 39, so a stored value is never smaller than the
            // collapsed height. For example, a drag to 20 is stored as 39.
            var newSplitterDistance = Math.Max(e.SplitY, 39);

            Options.Instance.Settings.General.StartUp.TranslationSplitterLocation = newSplitterDistance;
        }
        #endregion Window Actions
        /// <summary>
        /// Stores the verb-list splitter position, which the constructor applies at the next start.
        /// </summary>
        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }
            Options.Instance.Settings.General.StartUp.VerblistSplitterLocation = e.SplitX;
        }

        /// <summary>
        /// Draws a gray dotted border one pixel inside cell (0, 1), which holds translationList1,
        /// and only while translation is on.
        /// </summary>
        private void tableLayoutPanel2_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Add a border around the TranslationList if they are present
            if (!Options.Instance.Settings.Translation.TranslateWhenTyping)
            {
                return;
            }

            if (e.Column == 0 && e.Row == 1)
            {
                Rectangle r = e.CellBounds;
                r.Inflate(-1, -1);
                ControlPaint.DrawBorder(e.Graphics, r, Color.Gray, ButtonBorderStyle.Dotted);
            }
        }

        /// <summary>
        /// Intercepts links clicked in the verb page. A link can select another language row,
        /// conjugate a verb, or both, in that order. Load-page navigations pass through untouched.
        /// </summary>
        private void verbInfo_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            UrlInfo info = new UrlInterpreter(e.Url).GetUrlInfo();
            // The navigation is not cancelled, so the browser still follows the link in every
            // case.
            if (info.IsLoadPage)
            {
                return;
            }

            if (info.NewLanguage != null)
            {
                int index = 0;
                // A row matches on the same rule as at startup: equal ComobjectName and ComIndex,
                // and an empty ComString or an equal one. Setting Selected fires SelectionChanged,
                // which switches the conjugator before any verb is conjugated below.
                foreach (DataGridViewRow row in languageGrid.Rows)
                {
                    Language newLanguage = (Language)languageGrid.Rows[index].DataBoundItem;
                    index++;
                    if (newLanguage.ComobjectName.Equals(info.NewLanguage.ComobjectName) &&
                        newLanguage.ComIndex == info.NewLanguage.ComIndex)
                    {
                        if (string.IsNullOrEmpty(newLanguage.ComString) || newLanguage.ComString.Equals(info.NewLanguage.ComString))
                        {
                            languageGrid.ClearSelection();
                            languageGrid.Rows[index - 1].Selected = true;
                            languageGrid.FirstDisplayedScrollingRowIndex = index - 1;
                            break;
                        }
                    }
                }
            }
            // The verb is conjugated after the language switch, so it is conjugated in the newly
            // selected language.
            if (!string.IsNullOrEmpty(info.Verb))
            {
                Conjugate(info.Verb);
            }
        }

        #region Export and language filter
        private void comingSoonToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void toolStripTextBox1_Click(object sender, EventArgs e)
        {

        }

        private void languageHeader1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reading VerbPdf produces the file under a wait cursor, and the finally block restores
        /// the cursor even if that throws. An empty path means no verb has been conjugated yet.
        /// </summary>
        private void exportAsPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                path = Wordix.Instance.Language.ActiveWord.VerbPdf;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show("Conjugate a verb first, then export it.", "Cylazo 10", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            savePDFDialog.FileName = string.Format("{0}.pdf", Wordix.Instance.Language.ActiveWord.Name);
            // The dialog Tag carries the generated file's path to savePDFDialog_FileOk. The
            // suggested file name is the active verb's name followed by .pdf.
            savePDFDialog.Tag = path;
            savePDFDialog.ShowDialog();
        }

        /// <summary>
        /// Runs when the user confirms a file name. The generated file is copied over any existing
        /// file at that name and then deleted. If the generated file no longer exists, nothing is
        /// written.
        /// </summary>
        private void savePDFDialog_FileOk(object sender, CancelEventArgs e)
        {
            if (!File.Exists((string)savePDFDialog.Tag))
            {
                return;
            }

            File.Copy((string)savePDFDialog.Tag, savePDFDialog.FileName, true);
            File.Delete((string)savePDFDialog.Tag);
        }

        /// <summary>
        /// Same flow as the single-verb export, but it reads VerbPdfBook and suggests the language
        /// name as the file name.
        /// </summary>
        private void exportVerbBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                path = Wordix.Instance.Language.ActiveWord.VerbPdfBook;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show("Conjugate a verb first, then create a book.", "Cylazo 10", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            savePDFDialog.FileName = string.Format("{0}.pdf", Wordix.Instance.Language.Name);
            savePDFDialog.Tag = path;
            savePDFDialog.ShowDialog();
        }

        /// <summary>
        /// Reloads the grid with the clicked filter. A favorites filter that returns nothing is
        /// refused, leaving the current list, checkmarks and saved filter unchanged.
        /// </summary>
        private void showLanguagesMenuItem_Click(object sender, EventArgs e)
        {
            var menuitem = sender as ToolStripMenuItem;
            var languageFilterItem = (LanguageFilterItem)menuitem.Tag;

            var repository = new LanguageRepository();
            var newLanguages = repository.GetList(new LanguageFilter
                    {
                        WhereClause = languageFilterItem.Filter
                    }
            );

            if (!newLanguages.Any() && languageFilterItem.IsFavoriteFilter)
            {
                MessageBox.Show("Specify favorite languages before applying this filter", "Cylazo 10", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The filter is saved before the grid is rebound, so the next startup's DoWork uses
            // it.
            Options.Instance.Settings.General.StartUp.LanguageFilter = languageFilterItem.Filter;

            foreach (ToolStripMenuItem item in menuShowLanguages.DropDownItems)
            {
                item.Checked = false;
            }

            menuitem.Checked = true;
            // Rebinding replaces the grid rows, so the count label below is read after this
            // assignment to reflect the new list.
            bindingSource1.DataSource = newLanguages;
            toolStripStatusLanguageCount.Text = string.Format("Language count: {0}", languageGrid.Rows.Count);
        }

        #endregion Export and language filter



        #region Code Behind Designer
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem selectLanuagesToolStripMenuItem;
        private ToolStripMenuItem conjugateVerbsToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem showTheWikiToolStripMenuItem;
        private ToolStripMenuItem generalOptionsToolStripMenuItem;
        private ToolStripMenuItem lanuageOptionsToolStripMenuItem;
        private ToolStripMenuItem aboutCylazoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem cylazoWebsiteToolStripMenuItem;
        private ToolStripMenuItem wikiVerbToolStripMenuItem;
        private ToolStripMenuItem verbblogToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLanguageCount;
        private TabControl tabControl1;
        private TabPage tabSelectLanguage;
        private TabPage tabMoreInformation;
        private ImageList imageList1;
        /// <summary>
        /// Runs startup loading. See splashWorker_DoWork.
        /// </summary>
        private BackgroundWorker splashWorker;
        private DataGridView languageGrid;
        private BindingSource bindingSource1;
        private WebBrowser languageInfo;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabelVerbCount;
        /// <summary>
        /// Supports cancellation, which KillVerbListWorker relies on and verbListWorker_DoWork
        /// checks on every loop pass.
        /// </summary>
        private BackgroundWorker verbListWorker;
        private BackgroundWorker morphologyWorker;
        private BackgroundWorker translationWorker;
        private TabPage tabVerbConjugation;
        private SplitContainer splitContainer1;
        private Button button1;
        private TextBox verbEdit;
        private ListView listViewVerb;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel morphologyPanel;
        private TranslationList translationList1;
        private SplitContainer splitContainer2;
        private WebBrowser verbInfo;
        private ToolStripMenuItem translationOptionsToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel1;
        private LanguageHeader languageHeader1;
        private ToolStripMenuItem comingSoonToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exportAsPDFToolStripMenuItem;
        private ToolStripMenuItem exportVerbBookToolStripMenuItem;
        private SaveFileDialog savePDFDialog;
        private DataGridViewImageColumn FlagColumn;
        private DataGridViewTextBoxColumn NameColumn;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem menuShowLanguages;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components such as the binding source and image list,
            // and then the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comingSoonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportVerbBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectLanuagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conjugateVerbsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTheWikiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuShowLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lanuageOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translationOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutCylazoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cylazoWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wikiVerbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verbblogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLanguageCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelVerbCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSelectLanguage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.languageGrid = new System.Windows.Forms.DataGridView();
            this.FlagColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.languageHeader1 = new Cylazo.Controls.LanguageHeader();
            this.tabVerbConjugation = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button1 = new System.Windows.Forms.Button();
            this.verbEdit = new System.Windows.Forms.TextBox();
            this.listViewVerb = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.morphologyPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.translationList1 = new Cylazo.Controls.TranslationList();
            this.verbInfo = new System.Windows.Forms.WebBrowser();
            this.tabMoreInformation = new System.Windows.Forms.TabPage();
            this.languageInfo = new System.Windows.Forms.WebBrowser();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splashWorker = new System.ComponentModel.BackgroundWorker();
            this.verbListWorker = new System.ComponentModel.BackgroundWorker();
            this.morphologyWorker = new System.ComponentModel.BackgroundWorker();
            this.translationWorker = new System.ComponentModel.BackgroundWorker();
            this.savePDFDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabSelectLanguage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.languageGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.tabVerbConjugation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabMoreInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(972, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comingSoonToolStripMenuItem,
            this.exportAsPDFToolStripMenuItem,
            this.exportVerbBookToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // comingSoonToolStripMenuItem
            // 
            this.comingSoonToolStripMenuItem.Name = "comingSoonToolStripMenuItem";
            this.comingSoonToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.comingSoonToolStripMenuItem.Text = "Coming soon...";
            this.comingSoonToolStripMenuItem.Click += new System.EventHandler(this.comingSoonToolStripMenuItem_Click);
            // 
            // exportAsPDFToolStripMenuItem
            // 
            this.exportAsPDFToolStripMenuItem.Name = "exportAsPDFToolStripMenuItem";
            this.exportAsPDFToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.exportAsPDFToolStripMenuItem.Text = "Export as PDF...";
            this.exportAsPDFToolStripMenuItem.Click += new System.EventHandler(this.exportAsPDFToolStripMenuItem_Click);
            // 
            // exportVerbBookToolStripMenuItem
            // 
            this.exportVerbBookToolStripMenuItem.Name = "exportVerbBookToolStripMenuItem";
            this.exportVerbBookToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.exportVerbBookToolStripMenuItem.Text = "Export Verb Book";
            this.exportVerbBookToolStripMenuItem.Click += new System.EventHandler(this.exportVerbBookToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectLanuagesToolStripMenuItem,
            this.conjugateVerbsToolStripMenuItem,
            this.showTheWikiToolStripMenuItem,
            this.toolStripMenuItem1,
            this.menuShowLanguages});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // selectLanuagesToolStripMenuItem
            // 
            this.selectLanuagesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectLanuagesToolStripMenuItem.Image")));
            this.selectLanuagesToolStripMenuItem.Name = "selectLanuagesToolStripMenuItem";
            this.selectLanuagesToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.selectLanuagesToolStripMenuItem.Text = "Select Language";
            this.selectLanuagesToolStripMenuItem.Click += new System.EventHandler(this.selectLanuagesToolStripMenuItem_Click);
            // 
            // conjugateVerbsToolStripMenuItem
            // 
            this.conjugateVerbsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("conjugateVerbsToolStripMenuItem.Image")));
            this.conjugateVerbsToolStripMenuItem.Name = "conjugateVerbsToolStripMenuItem";
            this.conjugateVerbsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.conjugateVerbsToolStripMenuItem.Text = "Conjugate Verbs";
            this.conjugateVerbsToolStripMenuItem.Click += new System.EventHandler(this.conjugateVerbsToolStripMenuItem_Click);
            // 
            // showTheWikiToolStripMenuItem
            // 
            this.showTheWikiToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showTheWikiToolStripMenuItem.Image")));
            this.showTheWikiToolStripMenuItem.Name = "showTheWikiToolStripMenuItem";
            this.showTheWikiToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.showTheWikiToolStripMenuItem.Text = "Show Language Information";
            this.showTheWikiToolStripMenuItem.Click += new System.EventHandler(this.showTheWikiToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(221, 6);
            // 
            // menuShowLanguages
            // 
            this.menuShowLanguages.CheckOnClick = true;
            this.menuShowLanguages.Name = "menuShowLanguages";
            this.menuShowLanguages.Size = new System.Drawing.Size(224, 22);
            this.menuShowLanguages.Text = "Show Languages";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generalOptionsToolStripMenuItem,
            this.lanuageOptionsToolStripMenuItem,
            this.translationOptionsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // generalOptionsToolStripMenuItem
            // 
            this.generalOptionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generalOptionsToolStripMenuItem.Image")));
            this.generalOptionsToolStripMenuItem.Name = "generalOptionsToolStripMenuItem";
            this.generalOptionsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.generalOptionsToolStripMenuItem.Text = "General Options";
            this.generalOptionsToolStripMenuItem.Click += new System.EventHandler(this.generalOptionsToolStripMenuItem_Click);
            // 
            // lanuageOptionsToolStripMenuItem
            // 
            this.lanuageOptionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("lanuageOptionsToolStripMenuItem.Image")));
            this.lanuageOptionsToolStripMenuItem.Name = "lanuageOptionsToolStripMenuItem";
            this.lanuageOptionsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.lanuageOptionsToolStripMenuItem.Text = "Language Options";
            this.lanuageOptionsToolStripMenuItem.Click += new System.EventHandler(this.lanuageOptionsToolStripMenuItem_Click);
            // 
            // translationOptionsToolStripMenuItem
            // 
            this.translationOptionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("translationOptionsToolStripMenuItem.Image")));
            this.translationOptionsToolStripMenuItem.Name = "translationOptionsToolStripMenuItem";
            this.translationOptionsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.translationOptionsToolStripMenuItem.Text = "Translation Options";
            this.translationOptionsToolStripMenuItem.Click += new System.EventHandler(this.translationOptionsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutCylazoToolStripMenuItem,
            this.toolStripSeparator2,
            this.cylazoWebsiteToolStripMenuItem,
            this.wikiVerbToolStripMenuItem,
            this.verbblogToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // aboutCylazoToolStripMenuItem
            // 
            this.aboutCylazoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutCylazoToolStripMenuItem.Image")));
            this.aboutCylazoToolStripMenuItem.Name = "aboutCylazoToolStripMenuItem";
            this.aboutCylazoToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.aboutCylazoToolStripMenuItem.Text = "About Cylazo";
            this.aboutCylazoToolStripMenuItem.Click += new System.EventHandler(this.aboutCylazoToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(148, 6);
            // 
            // cylazoWebsiteToolStripMenuItem
            // 
            this.cylazoWebsiteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cylazoWebsiteToolStripMenuItem.Image")));
            this.cylazoWebsiteToolStripMenuItem.Name = "cylazoWebsiteToolStripMenuItem";
            this.cylazoWebsiteToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.cylazoWebsiteToolStripMenuItem.Text = "Cylazo Website";
            this.cylazoWebsiteToolStripMenuItem.Click += new System.EventHandler(this.cylazoWebsiteToolStripMenuItem_Click);
            // 
            // wikiVerbToolStripMenuItem
            // 
            this.wikiVerbToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("wikiVerbToolStripMenuItem.Image")));
            this.wikiVerbToolStripMenuItem.Name = "wikiVerbToolStripMenuItem";
            this.wikiVerbToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.wikiVerbToolStripMenuItem.Text = "WikiVerb";
            this.wikiVerbToolStripMenuItem.Click += new System.EventHandler(this.wikiVerbToolStripMenuItem_Click);
            // 
            // verbblogToolStripMenuItem
            // 
            this.verbblogToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("verbblogToolStripMenuItem.Image")));
            this.verbblogToolStripMenuItem.Name = "verbblogToolStripMenuItem";
            this.verbblogToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.verbblogToolStripMenuItem.Text = "Verb-blog";
            this.verbblogToolStripMenuItem.Click += new System.EventHandler(this.verbblogToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLanguageCount,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabelVerbCount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(972, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLanguageCount
            // 
            this.toolStripStatusLanguageCount.Name = "toolStripStatusLanguageCount";
            this.toolStripStatusLanguageCount.Size = new System.Drawing.Size(104, 17);
            this.toolStripStatusLanguageCount.Text = "Language count: -";
            this.toolStripStatusLanguageCount.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(10, 17);
            this.toolStripStatusLabel2.Text = "|";
            // 
            // toolStripStatusLabelVerbCount
            // 
            this.toolStripStatusLabelVerbCount.Name = "toolStripStatusLabelVerbCount";
            this.toolStripStatusLabelVerbCount.Size = new System.Drawing.Size(76, 17);
            this.toolStripStatusLabelVerbCount.Text = "Verb count: -";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSelectLanguage);
            this.tabControl1.Controls.Add(this.tabVerbConjugation);
            this.tabControl1.Controls.Add(this.tabMoreInformation);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(972, 516);
            this.tabControl1.TabIndex = 2;
            // 
            // tabSelectLanguage
            // 
            this.tabSelectLanguage.Controls.Add(this.tableLayoutPanel1);
            this.tabSelectLanguage.ImageIndex = 0;
            this.tabSelectLanguage.Location = new System.Drawing.Point(4, 23);
            this.tabSelectLanguage.Name = "tabSelectLanguage";
            this.tabSelectLanguage.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectLanguage.Size = new System.Drawing.Size(964, 489);
            this.tabSelectLanguage.TabIndex = 0;
            this.tabSelectLanguage.Text = "Select Language";
            this.tabSelectLanguage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 309F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.languageGrid, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.languageHeader1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(958, 483);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(Cylazo.Database.Model.Language);
            // 
            // languageGrid
            // 
            this.languageGrid.AllowUserToAddRows = false;
            this.languageGrid.AllowUserToDeleteRows = false;
            this.languageGrid.AutoGenerateColumns = false;
            this.languageGrid.BackgroundColor = System.Drawing.Color.White;
            this.languageGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.languageGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FlagColumn,
            this.NameColumn});
            this.languageGrid.DataSource = this.bindingSource1;
            this.languageGrid.Dock = System.Windows.Forms.DockStyle.Left;
            this.languageGrid.Location = new System.Drawing.Point(3, 3);
            this.languageGrid.MultiSelect = false;
            this.languageGrid.Name = "languageGrid";
            this.languageGrid.ReadOnly = true;
            this.languageGrid.RowHeadersVisible = false;
            this.languageGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.languageGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.languageGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.languageGrid.Size = new System.Drawing.Size(303, 477);
            this.languageGrid.TabIndex = 3;
            this.languageGrid.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.languageGrid_CellContentDoubleClick);
            this.languageGrid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.languageGrid_CellMouseDoubleClick);
            // 
            // FlagColumn
            // 
            this.FlagColumn.DataPropertyName = "FlagImage";
            this.FlagColumn.FillWeight = 50F;
            this.FlagColumn.HeaderText = "Flag";
            this.FlagColumn.Name = "FlagColumn";
            this.FlagColumn.ReadOnly = true;
            this.FlagColumn.Width = 35;
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "Name";
            this.NameColumn.HeaderText = "Language";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 200;
            // 
            // languageHeader1
            // 
            this.languageHeader1.AutoSize = true;
            this.languageHeader1.BackColor = System.Drawing.Color.White;
            this.languageHeader1.Location = new System.Drawing.Point(312, 3);
            this.languageHeader1.Name = "languageHeader1";
            this.languageHeader1.Size = new System.Drawing.Size(592, 405);
            this.languageHeader1.TabIndex = 4;
            this.languageHeader1.Load += new System.EventHandler(this.languageHeader1_Load);
            // 
            // tabVerbConjugation
            // 
            this.tabVerbConjugation.Controls.Add(this.splitContainer1);
            this.tabVerbConjugation.ImageIndex = 1;
            this.tabVerbConjugation.Location = new System.Drawing.Point(4, 23);
            this.tabVerbConjugation.Name = "tabVerbConjugation";
            this.tabVerbConjugation.Padding = new System.Windows.Forms.Padding(3);
            this.tabVerbConjugation.Size = new System.Drawing.Size(964, 489);
            this.tabVerbConjugation.TabIndex = 3;
            this.tabVerbConjugation.Text = "Verb Conjugation";
            this.tabVerbConjugation.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.verbEdit);
            this.splitContainer1.Panel1.Controls.Add(this.listViewVerb);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(958, 483);
            this.splitContainer1.SplitterDistance = 216;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer1_SplitterMoving);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(183, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 22);
            this.button1.TabIndex = 6;
            this.button1.Text = "Go";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // verbEdit
            // 
            this.verbEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.verbEdit.Location = new System.Drawing.Point(3, 9);
            this.verbEdit.Name = "verbEdit";
            this.verbEdit.Size = new System.Drawing.Size(177, 22);
            this.verbEdit.TabIndex = 4;
            this.verbEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.verbEdit_KeyPress);
            this.verbEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.verbEdit_KeyUp);
            // 
            // listViewVerb
            // 
            this.listViewVerb.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewVerb.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.listViewVerb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewVerb.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewVerb.FullRowSelect = true;
            this.listViewVerb.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewVerb.Location = new System.Drawing.Point(0, 39);
            this.listViewVerb.MultiSelect = false;
            this.listViewVerb.Name = "listViewVerb";
            this.listViewVerb.Size = new System.Drawing.Size(213, 444);
            this.listViewVerb.TabIndex = 2;
            this.listViewVerb.UseCompatibleStateImageBehavior = false;
            this.listViewVerb.View = System.Windows.Forms.View.Details;
            this.listViewVerb.VirtualMode = true;
            this.listViewVerb.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listViewVerb_RetrieveVirtualItem);
            this.listViewVerb.Click += new System.EventHandler(this.listViewVerb_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 80;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.verbInfo);
            this.splitContainer2.Size = new System.Drawing.Size(738, 483);
            this.splitContainer2.SplitterDistance = 39;
            this.splitContainer2.TabIndex = 9;
            this.splitContainer2.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer2_SplitterMoving);
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.morphologyPanel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.translationList1, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(738, 39);
            this.tableLayoutPanel2.TabIndex = 8;
            this.tableLayoutPanel2.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel2_CellPaint);
            // 
            // morphologyPanel
            // 
            this.morphologyPanel.AutoSize = true;
            this.morphologyPanel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.morphologyPanel.Location = new System.Drawing.Point(3, 3);
            this.morphologyPanel.Name = "morphologyPanel";
            this.morphologyPanel.Size = new System.Drawing.Size(0, 0);
            this.morphologyPanel.TabIndex = 4;
            // 
            // translationList1
            // 
            this.translationList1.AutoSize = true;
            this.translationList1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.translationList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.translationList1.Location = new System.Drawing.Point(3, 9);
            this.translationList1.Name = "translationList1";
            this.translationList1.Size = new System.Drawing.Size(732, 27);
            this.translationList1.TabIndex = 5;
            // 
            // verbInfo
            // 
            this.verbInfo.AllowWebBrowserDrop = false;
            this.verbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verbInfo.IsWebBrowserContextMenuEnabled = false;
            this.verbInfo.Location = new System.Drawing.Point(0, 0);
            this.verbInfo.Name = "verbInfo";
            this.verbInfo.ScriptErrorsSuppressed = true;
            this.verbInfo.Size = new System.Drawing.Size(738, 440);
            this.verbInfo.TabIndex = 3;
            this.verbInfo.WebBrowserShortcutsEnabled = false;
            this.verbInfo.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.verbInfo_Navigating);
            // 
            // tabMoreInformation
            // 
            this.tabMoreInformation.Controls.Add(this.languageInfo);
            this.tabMoreInformation.ImageIndex = 2;
            this.tabMoreInformation.Location = new System.Drawing.Point(4, 23);
            this.tabMoreInformation.Name = "tabMoreInformation";
            this.tabMoreInformation.Size = new System.Drawing.Size(964, 489);
            this.tabMoreInformation.TabIndex = 2;
            this.tabMoreInformation.Text = "More Information";
            this.tabMoreInformation.UseVisualStyleBackColor = true;
            // 
            // languageInfo
            // 
            this.languageInfo.AllowWebBrowserDrop = false;
            this.languageInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.languageInfo.IsWebBrowserContextMenuEnabled = false;
            this.languageInfo.Location = new System.Drawing.Point(0, 0);
            this.languageInfo.MinimumSize = new System.Drawing.Size(20, 20);
            this.languageInfo.Name = "languageInfo";
            this.languageInfo.ScriptErrorsSuppressed = true;
            this.languageInfo.Size = new System.Drawing.Size(964, 489);
            this.languageInfo.TabIndex = 0;
            this.languageInfo.WebBrowserShortcutsEnabled = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lang_free_noMe.png");
            this.imageList1.Images.SetKeyName(1, "veli_free_noMe.png");
            this.imageList1.Images.SetKeyName(2, "infolangfixed2.png");
            this.imageList1.Images.SetKeyName(3, "infolang.png");
            // 
            // splashWorker
            // 
            this.splashWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.splashWorker_DoWork);
            this.splashWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.splashWorker_RunWorkerCompleted);
            // 
            // verbListWorker
            // 
            this.verbListWorker.WorkerSupportsCancellation = true;
            this.verbListWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.verbListWorker_DoWork);
            this.verbListWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.verbListWorker_RunWorkerCompleted);
            // 
            // morphologyWorker
            // 
            this.morphologyWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.morphologyWorker_DoWork);
            this.morphologyWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.morphologyWorker_RunWorkerCompleted);
            // 
            // translationWorker
            // 
            this.translationWorker.WorkerSupportsCancellation = true;
            this.translationWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.translationWorker_DoWork);
            this.translationWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.translationWorker_RunWorkerCompleted);
            // 
            // savePDFDialog
            // 
            this.savePDFDialog.Filter = "PDF Files|*.pdf";
            this.savePDFDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.savePDFDialog_FileOk);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 562);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(988, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Cylazo 10";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabSelectLanguage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.languageGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.tabVerbConjugation.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabMoreInformation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion Code Behind Designer


        #region ListView cache stuff
        /// <summary>
        /// Resizes the virtual list and replaces the item cache with an empty array of the same
        /// length, so items from a previous language are never shown. Called at startup and on
        /// every language change.
        /// </summary>
        private void SetListViewVerbSize(int size)
        {
            listViewVerb.VirtualListSize = size;
            myCache = new ListViewItem[size];
            toolStripStatusLabelVerbCount.Text = string.Format("Verb count: {0}", size);
        }

        /// <summary>
        /// One slot per verb index, filled lazily by listViewVerb_RetrieveVirtualItem. The array
        /// length always equals listViewVerb.VirtualListSize.
        /// </summary>
        private ListViewItem[] myCache;
        /// <summary>
        /// The ListView in VirtualMode asks for items by index. Each verb is fetched from the
        /// conjugator once, and later requests are served from myCache.
        /// </summary>
        private void listViewVerb_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {

            if (myCache[e.ItemIndex] != null)
            {
                e.Item = myCache[e.ItemIndex];
                return;
            }

            var lvi = new ListViewItem();
            var verblistItem = Wordix.Instance.Language.GetVerb(e.ItemIndex);
            lvi.Text = verblistItem.Name;

            var subItem = new ListViewItem.ListViewSubItem();
            // The second column shows NameW only when it differs from Name. For example, Name "ab"
            // with NameW "ab" leaves the column blank.
            subItem.Text = verblistItem.Name.Equals(verblistItem.NameW) ? null : verblistItem.NameW;
            lvi.SubItems.Add(subItem);

            myCache[e.ItemIndex] = lvi;

            e.Item = lvi;
        }



        /// <summary>
        /// Conjugates the clicked verb. The text comes from the cache, which RetrieveVirtualItem
        /// has already filled for any item that was displayed.
        /// </summary>
        private void listViewVerb_Click(object sender, EventArgs e)
        {
            var index = listViewVerb.SelectedIndices[0];

            morphologyPanel.Controls.Clear();

            Conjugate(myCache[index].Text);
        }
        #endregion ListView cache stuff

        /// <summary>
        /// Conjugates a verb and shows the result in verbInfo. Every caller (Enter, Go, list click,
        /// morphology link, translation click, page link) goes through here.
        /// </summary>
        private void Conjugate(string verb)
        {
            // Assigning the name and reading it back lets the conjugator replace the input with
            // its own form. For example, typing "x" may read back as "y", and the user is asked
            // whether to conjugate "y".
            Wordix.Instance.Language.ActiveWord.Name = verb;

            string name = Wordix.Instance.Language.ActiveWord.Name;
            // If the user accepts, the suggested name is assigned again so the active word matches
            // the verb that is about to be conjugated.
            if (!verb.Equals(name))
            {
                if (MessageBox.Show(string.Format("You entered '{0}'\r\nConjugate '{1}' instead?", verb, name), "Cylazo 10",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                verb = name;
                Wordix.Instance.Language.ActiveWord.Name = verb;
            }

            // A TypeId of zero or less means the conjugator found no way to conjugate the verb,
            // and the method stops with a warning.
            if (Wordix.Instance.Language.ActiveWord.TypeId <= 0)
            {
                MessageBox.Show(string.Format("Can't conjugate '{0}'", verb), "Cylazo 10",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Verbs the conjugator does not know are conjugated without a prompt, unless the
            // WarnNonExisting setting asks for confirmation.
            if (!Wordix.Instance.Language.ActiveWord.VerbExists && Options.Instance.Settings.General.WarnNonExisting)
            {
                if (MessageBox.Show("The verb you entered is unknown for Cylazo.\r\nConjugate anyway?", "Cylazo 10",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            // The conjugator writes the verb page first, and the browser then loads that file.
            Wordix.Instance.Language.WriteVerbInfo();
            verbInfo.Navigate(Wordix.Instance.Language.VerbInfoFile);
        }

        /// <summary>
        /// Blocks the UI thread until the verb-list search has ended. Returns immediately if it is
        /// idle.
        /// </summary>
        private void KillVerbListWorker()
        {
            while (verbListWorker.IsBusy)
            {
                //if we selected a new language but the workers are still working, we kill them first
                verbListWorker.CancelAsync();
                // Pumps UI messages. BackgroundWorker clears IsBusy only when its completion is
                // dispatched on the UI thread, and without this the loop would never see IsBusy
                // turn false.
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }
        #region Handle the verb-entering things
        /// <summary>
        /// Each key release restarts the verb-list search on the new text, starts the morphology
        /// worker if it is idle, and for translations either cancels the running worker or starts
        /// it when translation is enabled.
        /// </summary>
        private void verbEdit_KeyUp(object sender, KeyEventArgs e)
        {
            KillVerbListWorker();

            // Safe to start here because KillVerbListWorker has just waited for the previous run
            // to finish.
            verbListWorker.RunWorkerAsync();

            // A busy morphology worker is not restarted here. Its completed handler runs it again
            // when the text has changed in the meantime.
            if (!morphologyWorker.IsBusy)
            {
                morphologyWorker.RunWorkerAsync();
            }

            // A running translation is asked to cancel, and a new one is not started from this key
            // press. translationWorker_RunWorkerCompleted restarts it when the text differs from
            // the term it handled.
            if (translationWorker.IsBusy)
            {
                translationWorker.CancelAsync();
            }
            else
            {
                if (Options.Instance.Settings.Translation.TranslateWhenTyping)
                {
                    translationWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Scrolls the verb list to where the typed text falls. It runs a binary search over the
        /// conjugator's verbs, which assumes GetVerb returns names in ascending string.CompareTo
        /// order.
        /// </summary>
        private void verbListWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string searchItem = null;

            // The text is read on the UI thread, and the search then uses this snapshot.
            this.Invoke(new MethodInvoker(() => { searchItem = verbEdit.Text; }));

            // An empty box leaves the list where it is.
            if (string.IsNullOrEmpty(searchItem))
            {
                return;
            }
            //search the verblist for the searchitem
            string bestItem = "";
            int lo = 0;
            // The loop keeps lo below the text and hi at or above it. It stops on an exact hit or
            // when the two indices are adjacent.
            int hi = Wordix.Instance.Language.VerbCount - 1;
            do
            {
                if (verbListWorker.CancellationPending)
                {
                    return;
                }

                // Example with the verbs [a, b, c, d, e] and the text "ca": first mid=2, "c" <
                // "ca", so lo=2. Next mid=3, "d" >= "ca", so hi=3. The gap is now 1, so the loop
                // stops and row 3 is shown.
                int mid = lo + (hi - lo) / 2;
                bestItem = Wordix.Instance.Language.GetVerb(mid).Name;
                // A negative CompareTo means the verb sorts before the text, so the search moves
                // lo up. Otherwise it moves hi down to mid.
                if (0 > bestItem.CompareTo(searchItem))
                {
                    lo = mid;
                }
                else
                {
                    hi = mid;
                }
            } while (hi - lo > 1 && !bestItem.Equals(searchItem));

            // hi is the first candidate at or after the text, and it equals the exact match when
            // one is found.
            this.Invoke(new MethodInvoker(() =>
            {
                listViewVerb.EnsureVisible(hi);
            }));

        }

        /// <summary>
        /// Enter conjugates the typed text. Marking the key handled stops the TextBox from
        /// processing it further.
        /// </summary>
        private void verbEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;

                Conjugate(verbEdit.Text);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Conjugate(verbEdit.Text);
        }

        private void verbListWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Fills morphologyPanel with the conjugator's guesses for the typed form: a header, then
        /// one clickable item per guess. Each control is added on the UI thread through Invoke.
        /// </summary>
        private void morphologyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var inflectedForm = "";
            // Setting InflectedWord makes the conjugator compute the guesses that are read below.
            // The panel is emptied in the same UI call, so old and new guesses never appear
            // together.
            this.Invoke(new MethodInvoker(() =>
                {
                    inflectedForm = verbEdit.Text;
                    Wordix.Instance.Language.Morphology.InflectedWord = inflectedForm;
                    // The guesses of the last run are disposed, which releases their handles.
                    foreach (Control control in morphologyPanel.Controls.Cast<Control>().ToList())
                    {
                        control.Dispose();
                    }
                    morphologyPanel.Controls.Clear();
                }
            ));
            // The header appears only when there is at least one guess, so an input with no
            // guesses leaves the panel empty.
            if (Wordix.Instance.Language.Morphology.Guesses.Count > 0)
            {
                var header = new MorphologyHeader();
                header.SetInflected(inflectedForm);
                this.Invoke(new MethodInvoker(() =>
                {
                    morphologyPanel.Controls.Add(header);
                }
                    ));
            }

            // Each item's link is routed to verbItem_LinkClicked, which conjugates the verb stored
            // in the link's Tag.
            foreach (string verbName in Wordix.Instance.Language.Morphology.Guesses)
            {
                var item = new MorphologyItem();
                item.SetVerb(verbName);
                item.verbItem.LinkClicked += verbItem_LinkClicked;
                this.Invoke(new MethodInvoker(() =>
                {
                    morphologyPanel.Controls.Add(item);
                }
                    ));
            }
        }

        /// <summary>
        /// If the text changed while the worker ran, the guesses are computed again for the new
        /// text. An empty box does not trigger a rerun.
        /// </summary>
        private void morphologyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!Wordix.Instance.Language.Morphology.InflectedWord.Equals(verbEdit.Text))
            {
                if (!string.IsNullOrEmpty(verbEdit.Text))
                {
                    morphologyWorker.RunWorkerAsync();
                }
            }
        }

        private void verbItem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Conjugate((string)((LinkLabel)sender).Tag);
        }

        /// <summary>
        /// Passes the typed term, the source language from settings and the current language's
        /// SilCode to translationList1. The term is recorded in translatedWord for the completed
        /// handler.
        /// </summary>
        private void translationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string searchTerm = "";
            string targetLanguageCode = "";

            string sourceLanguageCode = Options.Instance.Settings.Translation.TranslateFromLanguage;
            this.Invoke(new MethodInvoker(() =>
            {
                searchTerm = verbEdit.Text;
                targetLanguageCode = Wordix.Instance.Language.SilCode;

                translationList1.SetSourceTerm(searchTerm, sourceLanguageCode, targetLanguageCode);
            }));
            // Assigned after Invoke returns, so it holds the text exactly as it was sent to
            // translationList1.
            translatedWord = searchTerm;
        }

        /// <summary>
        /// The last term sent for translation. translationWorker_RunWorkerCompleted compares it
        /// with the box to decide whether to run again.
        /// </summary>
        private string translatedWord;

        /// <summary>
        /// Expands the translation area to the saved height when translations are listed, and
        /// collapses it to 39 when there are none. It then reruns the worker if the typed text has
        /// moved on.
        /// </summary>
        private void translationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            splitContainer2.SplitterDistance = translationList1.translationsList.Items.Count > 0
                    ? Options.Instance.Settings.General.StartUp.TranslationSplitterLocation 
                    : 39;
            if (!string.IsNullOrEmpty(translatedWord) && !translatedWord.Equals(verbEdit.Text))
            {
                translationWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Conjugates the verb from the clicked translation row, which is taken from the row's
        /// third column (sub-item index 2).
        /// </summary>
        private void translation_Click(object sender, EventArgs e)
        {
            int index = translationList1.translationsList.SelectedIndices[0];
            ListViewItem item = translationList1.translationsList.Items[index];
            var text = item.SubItems[2].Text;
            Conjugate(text);
        }

        #endregion
    }
}

using System;
using System.Windows.Forms;
using System.Reflection;
using Cylazo.Resources;

namespace Cylazo.Talvovel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Options are loaded and the stylesheet written before any window opens, so the
            // conjugation view can use them.
            Options.Instance.Load();
            Options.Instance.SaveCss();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Activation is checked against this assembly's version.
            ActivationManager a = new ActivationManager(Assembly.GetExecutingAssembly().GetName().Version);
            if ( !a.IsActivated())
            {
                ActivizationForm activationForm = new ActivizationForm(a);
                activationForm.ShowDialog();
                // If the activation dialog closes without activating, the program exits without
                // showing the main window.
                if (!a.IsActivated()) return;
            }

            Application.Run(new MainForm());

            // What the window and the menus changed is kept for the next start.
            Options.Instance.Save();
        }
    }
}

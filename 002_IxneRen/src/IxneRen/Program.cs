using System;
using System.Windows.Forms;
using MdiWorkspace;

namespace IxneRen
{
    static class Program
    {
        /// <summary>
        /// The start: the main window, which opens the first book and the child windows as it
        /// loads, and closes them when it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            WorkspaceLauncher.MdiParentForm = new FormContainer();
            Application.Run(WorkspaceLauncher.MdiParentForm);
        }
    }
}

namespace IxneRen
{
    /// <summary>
    /// The modal dialog under the entry windows: whether it adds or edits, and what it tells its
    /// caller once it is closed.
    /// </summary>
    public class FormDialog : FormBase
    {
        protected OpType opType;

        /// <summary>
        /// Set when the dialog saved.
        /// </summary>
        protected bool acted;

        /// <summary>
        /// Set when the user asked to add another entry after this one.
        /// </summary>
        protected bool again;

        /// <summary>
        /// Set when one of the dialog's own buttons closed it.
        /// </summary>
        protected bool customerTriggered;

        public bool Acted
        {
            get { return acted; }
        }

        public bool Again
        {
            get { return again; }
        }

        /// <summary>
        /// The dialogs' texts, from the program's string table.
        /// </summary>
        public static class YiYFormDialogText
        {
            public static string GetText(int id)
            {
                return Resources.StringTable.Get(id);
            }
        }
    }
}

namespace Melnedor.YiLibrary
{
    /// <summary>
    /// The library name of the same dialog.
    /// </summary>
    public class FormDialog : IxneRen.FormDialog
    {
    }
}

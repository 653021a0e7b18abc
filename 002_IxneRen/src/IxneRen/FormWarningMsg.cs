/*
 * Sets up the warning dialog's controls and handles its exit button, which sets customerTriggered
 * before closing the form.
 */
using System;
using System.Windows.Forms;

namespace IxneRen
{
    public partial class FormWarningMsg : FormDialog
    {
        public FormWarningMsg()
        {
            InitializeComponent();
        }

        #region//Layout Routines
        /// <summary>
        /// The flag is set before Close so that it is already true when closing runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cylanexBtnClose_Click(object e, System.EventArgs m) { customerTriggered = true; this.Close(); }
        #endregion
    }
}

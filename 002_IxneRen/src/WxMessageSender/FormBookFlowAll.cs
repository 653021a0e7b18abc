/*
 * Static helpers on the form apply one WinForms setting each, such as client size, control names,
 * shortcut text, event handlers or layout resumption, to objects passed in untyped. Each casts its
 * arguments to the needed control or delegate type and makes one assignment or call, so a wrong
 * argument type throws InvalidCastException at the cast. None keeps state; call order is left to
 * the caller.
 */
namespace WxMessageSender
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class FormBookFlowAll : FormChildCat
    {
        /// <summary>
        /// NoInlining keeps each helper a separate call instead of letting it be merged into its
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShortcutKeyDisplayString(object e, object m) => 
            ((ToolStripMenuItem)e).ShortcutKeyDisplayString = (string)m;

        /// <summary>
        /// Uses +=, so calling this twice with the same handler makes it run twice per tick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTickHandler(object e, object m) => 
            ((Timer)e).Tick += ((EventHandler)m);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object e, AutoScaleMode m) => 
            ((ContainerControl)e).AutoScaleMode = m;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object e, Size m) => 
            ((Form)e).ClientSize = m;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object e, object m) => 
            ((Control)e).Name = (string)m;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object e, object m) => 
            ((Form)e).Load += ((EventHandler)m);

        /// <summary>
        /// Passing true also runs pending layout at once; false only re-enables layout without
        /// running it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeLayoutWithFlag(object e, bool m) => 
            ((Control)e).ResumeLayout(m);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object e) => 
            ((ISupportInitialize)e).EndInit();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object e) => 
            ((Control)e).PerformLayout();

        /// <summary>
        /// Makes the same call as ResumeLayoutWithFlag, so either gives the same result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeLayoutOnly(object e, bool m) => 
            ((Control)e).ResumeLayout(m);
    }
}

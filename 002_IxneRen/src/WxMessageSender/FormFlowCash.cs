/*
 * Static helpers that each take their target as a plain object, cast it to a specific WinForms
 * type and then read one property, set one property, subscribe one event or make one layout or
 * initialization call. A caller can build a form's controls through these methods, chaining values
 * such as the collection returned by GetChildControls into AddChildControl. A wrong argument type
 * throws InvalidCastException, and a null target throws NullReferenceException at the member
 * access. Each helper is marked NoInlining, so the JIT keeps it as a separate call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace WxMessageSender
{
    public partial class FormFlowCash : Melnedor.YiLibrary.FormDialog
    {

        /// <summary>
        /// Returns the control's current pixel height, for example 23 for a control sized (100, 23)
        /// through SetControlSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// Reads the style that decides whether the combo box text is editable (DropDown) or
        /// limited to list items (DropDownList).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ComboBoxStyle GetComboBoxDropDownStyle(object comboBox)
        {
            return ((ComboBox)comboBox).DropDownStyle;
        }

        /// <summary>
        /// Pauses layout logic until a matching ResumeControlLayout or ResumeLayoutWithFlag call,
        /// so that many size and position changes cause one layout pass instead of one per change.
        /// SuspendChildLayout has the same effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Must be paired with EndComponentInit on the same component, which applies the properties
        /// set in between as a batch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginComponentInit(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendChildLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Any object that is not a string throws InvalidCastException. SetElementName does the
        /// same thing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object control, int value)
        {
            ((Control)control).TabIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// The handler must be an EventHandler delegate. Every call adds another subscription, so
        /// registering the same handler twice makes it run twice per click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        /// <summary>
        /// The format string is only used for display once the picker's Format is
        /// DateTimePickerFormat.Custom, which SetDatePickerFormat can set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDatePickerCustomFormat(object picker, object value)
        {
            ((DateTimePicker)picker).CustomFormat = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDatePickerFormat(object picker, DateTimePickerFormat value)
        {
            ((DateTimePicker)picker).Format = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListFormattingEnabled(object list, bool value)
        {
            ((ListControl)list).FormattingEnabled = value;
        }

        /// <summary>
        /// Fires when SelectedValue changes, which can differ from index changes when several items
        /// share a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddListSelectedValueChangedHandler(object list, object handler)
        {
            ((ListControl)list).SelectedValueChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCheckBoxCheckedChangedHandler(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlImeMode(object control, ImeMode value)
        {
            ((Control)control).ImeMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlTextChangedHandler(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Returns the control's ControlCollection typed as object, so it can be passed directly
        /// into AddChildControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// The first argument must be a Control.ControlCollection, such as the value from
        /// GetChildControls. Adding a child makes the collection's owner its parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object controls, object child)
        {
            ((Control.ControlCollection)controls).Add((Control)child);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioButtonTabStop(object radioButton, bool value)
        {
            ((RadioButton)radioButton).TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRadioButtonCheckedChangedHandler(object radioButton, object handler)
        {
            ((RadioButton)radioButton).CheckedChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkLabelTabStop(object linkLabel, bool value)
        {
            ((LinkLabel)linkLabel).TabStop = value;
        }

        /// <summary>
        /// Unlike the other event helpers, this one needs a LinkLabelLinkClickedEventHandler. A
        /// plain EventHandler fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkLabelClickedHandler(object linkLabel, object handler)
        {
            ((LinkLabel)linkLabel).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboBoxSelectedIndexChangedHandler(object comboBox, object handler)
        {
            ((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxBorderStyle(object pictureBox, BorderStyle value)
        {
            ((PictureBox)pictureBox).BorderStyle = value;
        }

        /// <summary>
        /// The result is the same as SetControlTabIndex, but the cast is to PictureBox, so only
        /// picture boxes are accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabIndex(object pictureBox, int value)
        {
            ((PictureBox)pictureBox).TabIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object pictureBox, bool value)
        {
            ((PictureBox)pictureBox).TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object value)
        {
            ((Control)control).Font = (System.Drawing.Font)value;
        }

        /// <summary>
        /// Decides how child controls rescale when the system font or DPI differs from the one they
        /// were designed for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerAutoScaleMode(object container, AutoScaleMode value)
        {
            ((ContainerControl)container).AutoScaleMode = value;
        }

        /// <summary>
        /// Sets the size of the area inside the form's borders and title bar, so the outer Size
        /// becomes larger by the frame's thickness.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object form, Size value)
        {
            ((Form)form).ClientSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetElementName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// With performLayout true, pending layout requests run at once. With false, they wait for
        /// the next layout event or an explicit PerformControlLayout. ResumeLayoutWithFlag does the
        /// same thing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Forces an immediate layout pass, often used after ResumeLayout(false).
        /// PerformChildLayout has the same effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Completes the batch begun by BeginComponentInit. The component applies its deferred
        /// initialization at this point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndComponentInit(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeLayoutWithFlag(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformChildLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}

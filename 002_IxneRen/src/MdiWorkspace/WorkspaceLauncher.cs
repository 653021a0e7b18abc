/*
 * Builds one set of ten MDI child forms, keeps each in a static field and also in a shared list,
 * then attaches every form to the container in MdiParentForm and maximizes it. CloseAllForms walks
 * that same list to dispose each form and then clears it. MdiParentForm must be assigned before
 * OpenAllForms runs, because each child gets the value it holds at that moment.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IxneRen;

namespace MdiWorkspace {
		internal partial class WorkspaceLauncher
		{
			public static FormContainer MdiParentForm;

			public static object ReservedForm;

			/// <summary>
			/// Holds the forms in creation order. It is null before OpenAllForms and after
			/// CloseAllForms.
			/// </summary>
			public static List<FormChild> OpenForms;

			public static object MainBookForm;

			public static FormBookFeeAll FeeBookForm;

			public static FormBookCashAll CashBookForm;

			public static FormBookStockAll StockBookForm;

			public static FormBookFlowAll FlowBookForm;

			// Other names that callers use for the flow book.
			public static FormBookFlowAll MainForm { get { return FlowBookForm; } }
			public static FormBookFlowAll UnitBookForm { get { return FlowBookForm; } }
			public static FormBookFlowAll DetailForm { get { return FlowBookForm; } }
			public static FormBookFlowAll CurrentChild { get { return FlowBookForm; } }

			public static object FlowQueryForm;

			public static object StockResultForm;

			public static object CashResultForm;

			public static object FeeResultForm;

			public static object ReminderForm;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void OpenAllForms()
			{
				OpenForms = new List<FormChild>();
				MainBookForm = new FormBookMain();
				// Each cast requires the new form to derive from FormChild. Otherwise an
				// InvalidCastException stops the sequence, and the later fields stay unset.
				OpenForms.Add((FormChild)MainBookForm);
				FeeBookForm = new FormBookFeeAll();
				OpenForms.Add((FormChild)FeeBookForm);
				CashBookForm = new FormBookCashAll();
				OpenForms.Add((FormChild)CashBookForm);
				StockBookForm = new FormBookStockAll();
				OpenForms.Add((FormChild)StockBookForm);
				FlowBookForm = new FormBookFlowAll();
				OpenForms.Add((FormChild)FlowBookForm);
				FlowQueryForm = new FormQueryFlow();
				OpenForms.Add((FormChild)FlowQueryForm);
				StockResultForm = new FormQueryResultStock();
				OpenForms.Add((FormChild)StockResultForm);
				CashResultForm = new FormQueryResultCash();
				OpenForms.Add((FormChild)CashResultForm);
				FeeResultForm = new FormQueryResultFee();
				OpenForms.Add((FormChild)FeeResultForm);
				ReminderForm = new FormBizReminder();
				OpenForms.Add((FormChild)ReminderForm);

				// Parenting starts only after all ten forms exist and are listed.
				foreach (FormChild current in OpenForms)
				{
					SetMdiParent(current, MdiParentForm);
					SetWindowState(current, FormWindowState.Maximized);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void CloseAllForms()
			{
				if (OpenForms == null)
				{
					return;
				}
				// The count is read through the helper on every pass. With ten forms, indices 0 to
				// 9 are disposed.
				for (int i = 0; i < GetOpenFormCount(OpenForms); i++)
				{
					DisposeComponent(OpenForms[i]);
				}
				// Clearing the list makes a repeated call return early at the null check, so the
				// same forms are not disposed again.
				OpenForms = null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public WorkspaceLauncher()
			{
				InitializeDependencies();
				InitializeInstance(this);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			static WorkspaceLauncher() {
				InitializeDependencies();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetMdiParent(object e, object m) {
				((Form)e).MdiParent = (Form)m;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetWindowState(object e, FormWindowState m) {
				((Form)e).WindowState = m;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DisposeComponent(object e) {
				((Component)e).Dispose();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetOpenFormCount(object e) {
				// Any argument that is not a List<FormChild> throws InvalidCastException here.
				return ((List<FormChild>)e).Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeDependencies() {
				App.Startup.Initializer.Initialize();
			}
		}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
	// Answers the top modal window with the next answer, in turn, as the user would, and notes its
	// caption.
	sealed class ModalAnswers : IDisposable
	{
		public readonly List<string> Captions = new List<string>();
		readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
		readonly Timer timer;

		public ModalAnswers(int interval)
		{
			timer = new Timer { Interval = interval };
			timer.Tick += Answer;
		}

		void Answer(object sender, EventArgs e)
		{
			Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (top == null || answers.Count == 0)
				return;
			Captions.Add(top.Text);
			// Run from the window's own loop, so that a message box or dialog that the answer opens
			// is answered in turn.
			top.BeginInvoke(answers.Dequeue(), top);
		}

		public void Add(params Action<Form>[] steps)
		{
			foreach (Action<Form> step in steps)
				answers.Enqueue(step);
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}

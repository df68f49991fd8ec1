using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// Runs WinForms work on one long-lived thread, and answers the modal forms it opens.
	/// </summary>
	public static class Ui
	{
		private static readonly BlockingCollection<Action> s_Work = new BlockingCollection<Action>();

		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action work in s_Work.GetConsumingEnumerable()) work(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action action)
		{
			Exception failure = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				s_Work.Add(() =>
				{
					try { action(); }
					catch (Exception ex) { failure = ex; }
					finally { done.Set(); }
				});
				if (!done.Wait(TimeSpan.FromMinutes(2)))
				{
					// Frees the form thread for the tests after this one.
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
						form.BeginInvoke(new Action(form.Close));
					throw new TimeoutException("The form work did not end.");
				}
			}
			if (failure != null)
				throw new Exception(failure.Message, failure);
		}

		/// <summary>
		/// While the returned object lives, each form that opens is handed in turn to the
		/// answers, the first of which takes it. A form no answer takes fails the test.
		/// </summary>
		public static IDisposable Answer(params Func<Form, bool>[] answers)
		{
			return new Answering(answers);
		}

		public static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// The text of a message box.
		/// </summary>
		public static string MessageText(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return text == null ? null : (string)text.GetValue(form);
		}

		public static bool IsMessageBox(Form form)
		{
			return form.GetType().Name == "MessageBoxForm";
		}

		private sealed class Answering : IDisposable
		{
			// Nested answering: the innermost ticks, offering each form to its answers first.
			private static readonly List<Answering> s_Active = new List<Answering>();
			private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 50 };
			private readonly HashSet<Form> m_Seen = new HashSet<Form>();
			private readonly Func<Form, bool>[] m_Answers;
			private readonly List<string> m_Unexpected = new List<string>();

			public Answering(Func<Form, bool>[] answers)
			{
				m_Answers = answers;
				foreach (Form open in Application.OpenForms)
					m_Seen.Add(open);
				s_Active.Add(this);
				m_Timer.Tick += delegate
				{
					if (s_Active[s_Active.Count - 1] != this)
						return;
					Func<Form, bool>[] all = Enumerable.Reverse(s_Active).SelectMany(a => a.m_Answers).ToArray();
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					{
						if (!form.Visible || s_Active.Any(a => a.m_Seen.Contains(form)))
							continue;
						m_Seen.Add(form);
						// Answered from the form's own message loop, so an answer may open
						// further modal forms, which later ticks answer.
						form.BeginInvoke(new Action(() =>
						{
							if (!all.Any(answer => answer(form)))
							{
								m_Unexpected.Add(IsMessageBox(form) ? MessageText(form) : form.Text);
								form.Close();
							}
						}));
					}
				};
				m_Timer.Start();
			}

			public void Dispose()
			{
				m_Timer.Stop();
				m_Timer.Dispose();
				s_Active.Remove(this);
				if (m_Unexpected.Count > 0)
					throw new InvalidOperationException("Unexpected form: " + string.Join(" | ", m_Unexpected));
			}
		}
	}
}

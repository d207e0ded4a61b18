using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FuzzyDupes.Tests
{
	/// <summary>
	/// While it lives, a timer answers the dialogs the code opens with the answers queued for their
	/// type. A dialog without an answer is an error and is closed, so that a test fails rather than waits.
	/// </summary>
	public class Dialogs : IDisposable
	{
		protected const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// The queued answers, each with the type name of the dialog it is for, taken in this order.
		public readonly List<KeyValuePair<string, Action<Form>>> Answers = new List<KeyValuePair<string, Action<Form>>>();
		// What the dialogs showed: a message box its text, another dialog its type name; and their captions.
		public readonly List<string> Shown = new List<string>(), Titles = new List<string>(), Errors = new List<string>();
		// Dialogs whose answer is running (it may open further dialogs).
		private readonly HashSet<Form> Busy = new HashSet<Form>();
		private readonly Timer T = new Timer { Interval = 50 };

		public Dialogs()
		{
			T.Tick += Tick;
			T.Start();
		}

		public virtual void Dispose()
		{
			T.Dispose();
		}

		private void Tick(object sender, EventArgs e)
		{
			// Progress windows (the engine's, the print preview's) close themselves.
			Form F = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.GetType().Name != "frmProgress" && f.GetType().Name != "PrintingDialog");
			if (F == null || !Busy.Add(F))
				return;
			// Mono's message box form is internal: its text is read from its field.
			FieldInfo Text = F.GetType().GetField("msgbox_text", Any);
			Shown.Add(Text != null ? (string)Text.GetValue(F) : F.GetType().Name);
			Titles.Add(F.Text);
			int i = Answers.FindIndex(a => a.Key == F.GetType().Name);
			Action<Form> A = i < 0 ? null : Answers[i].Value;
			if (i >= 0)
				Answers.RemoveAt(i);
			// Run from the message queue, not inside the tick: an answer may open further dialogs,
			// which the next ticks answer.
			F.BeginInvoke((Action)(() =>
			{
				try
				{
					if (A == null)
						throw new Exception("unexpected " + Shown.Last());
					A(F);
				}
				catch (Exception ex)
				{
					Errors.Add(ex.Message);
					F.Close();
				}
				Busy.Remove(F);
			}));
		}

		public void Answer(string FormType, Action<Form> A)
		{
			Answers.Add(new KeyValuePair<string, Action<Form>>(FormType, A));
		}

		public void Answer<TForm>(Action<TForm> A) where TForm : Form
		{
			Answer(typeof(TForm).Name, F => A((TForm)F));
		}

		public void Say(DialogResult R)
		{
			Answer("MessageBoxForm", F => F.DialogResult = R);
		}

		/// <summary>
		/// Answers the next file dialog with a file name, typed in and confirmed as a user does.
		/// </summary>
		public void Choose(string FileName)
		{
			Answer("DialogForm", F =>
			{
				object Dlg = Get<object>(F, "owner");
				Get<ComboBox>(Dlg, "fileNameComboBox").Text = FileName;
				Get<Button>(Dlg, "openSaveButton").PerformClick();
			});
		}

		/// <summary>
		/// Lets the windows work (their timers, further dialogs) until Done holds.
		/// </summary>
		public static void Wait(Func<bool> Done)
		{
			DateTime End = DateTime.Now.AddSeconds(10);
			while (!Done() && DateTime.Now < End)
				Application.DoEvents();
			Assert.True(Done());
		}

		/// <summary>
		/// Every dialog shown had its answer, and every answer was used.
		/// </summary>
		public void Check()
		{
			Assert.True(Errors.Count == 0, string.Join(" | ", Shown) + " || " + string.Join(" | ", Errors));
			Assert.Empty(Answers);
		}

		/// <summary>
		/// Runs F, which may show no dialog (the code shows its errors in message boxes).
		/// </summary>
		public static TResult None<TResult>(Func<TResult> F)
		{
			using (Dialogs D = new Dialogs())
			{
				TResult R = F();
				D.Check();
				return R;
			}
		}

		protected static TValue Get<TValue>(object O, string Field)
		{
			for (Type t = O.GetType(); t != null; t = t.BaseType)
				if (t.GetField(Field, Any) != null)
					return (TValue)t.GetField(Field, Any).GetValue(O);
			throw new MissingFieldException(Field);
		}
	}
}

/*
 * Holds application-wide state: the current project, the main and splash forms, registry settings
 * helpers, cursor and message-box helpers, and the entry point. Main exits early when another
 * instance is running. Otherwise it sets the UI culture from the saved GUILanguage setting before
 * any form is created. It then reads the license and shows a splash while the project and main
 * form are built. Finally it runs the main form's message loop.
 */
using Janus.Windows.UI;
using KS.Common;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace FuzzyDupes
{
	internal sealed class modGlobal
	{
		public static string DialogTitle = "FuzzyDupes 2009 64-bit Parallel Edition";
		public static string C_RegistrySectionKey = @"Software\Weltadex-Software\FuzzyDupes\Settings";
		public static string PRJExtension = "prj";
        public static string VersionZusatz = "Special Edition";
        public static bool bLicensed = false;
		public static string LicUser = "";

		public static clsProject Project = null;
		public static string ApplicationRoot = "";
		public static CultureInfo StartUpUICulture;
		public static string[] CommandLines;

		public static string CurrentGUIStyle = "Vista";

		public static frmMain fMainForm = null;
		public static frmSplash fSplash = null;


		/// <summary>
		/// Maps a plain bool onto the three-state value and never returns the inherited state.
		/// </summary>
		public static InheritableBoolean JanusBool(bool b)
		{
			if (b == true)
				return InheritableBoolean.True;
			else
				return InheritableBoolean.False;
		}

		/// <summary>
		/// Reads ValueKey under C_RegistrySectionKey, and passes DefaultValue to the KSRegistry
		/// object along with it.
		/// </summary>
		public static object GetMySetting(string ValueKey, object DefaultValue)
		{
			KSRegistry R = new KSRegistry();
			R.sectionKey = C_RegistrySectionKey;
			R.valueKey = ValueKey;
			R.defaultValue = DefaultValue;
			return R.value;
		}

		/// <summary>
		/// Uses the same section as GetMySetting, so a value saved here is read back under the same
		/// ValueKey.
		/// </summary>
		public static void SaveMySetting(string ValueKey, object Value)
		{
			KSRegistry R = new KSRegistry();
			R.sectionKey = C_RegistrySectionKey;
			R.valueKey = ValueKey;
			R.value = Value;
		}

		public static void CursorWait()
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		public static void CursorDefault()
		{
			Cursor.Current = Cursors.Default;
		}

		public static void ErrMsgBox(string S)
		{
			MessageBox.Show(S, DialogTitle,
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		public static void InfoMsgBox(string S)
		{
			MessageBox.Show(S, DialogTitle,
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Returns Yes, No or Cancel, so callers must treat Cancel separately from No.
		/// </summary>
		public static DialogResult QuestionMsgBox(string S)
		{
			return MessageBox.Show(S, DialogTitle,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		public static void OpenURL(string strURL)
		{
			// An empty URL is ignored, and a failed launch shows the exception message instead of
			// throwing.
			if (strURL != "")
			{
				try
				{
					Process.Start(strURL);
				}
				catch (Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
				}
			}
		}

		[STAThread]
		public static void Main(string[] args)
		{
			// A second launch brings the running instance forward and exits without showing
			// anything.
			if (modPrevInstance.IsProcessAlreadyRunning())
			{
				modPrevInstance.RaiseOtherProcess();
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// Keeps the culture in effect before any override.
			modGlobal.StartUpUICulture = Thread.CurrentThread.CurrentUICulture;

			// A saved "de" or "en" forces German or US English. Any other value, including empty,
			// keeps the system culture when it is German and falls back to en-US otherwise.
			string UIC = Strings.GetSafeString(modGlobal.GetMySetting("GUILanguage", ""));
			switch (UIC)
			{
				case "de":
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
					break;
				case "en":
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
					break;
				default:
					//if system culture is German, then German, else US-English
					if (!Thread.CurrentThread.CurrentUICulture.Name.StartsWith("de"))
					{
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
					}
					break;
			}

			modGlobal.CommandLines = args;
			modLicense.ReadLicense();
			modGlobal.fSplash = new frmSplash();
			modGlobal.fSplash.Show();
			// Update and DoEvents paint the splash at once, because the message loop only starts
			// at Application.Run.
			modGlobal.fSplash.Update();
			Helpers.DoEvents();
			modGlobal.Project = new FuzzyDupes.clsProject();
			modGlobal.fMainForm = new FuzzyDupes.frmMain();
			modGlobal.fMainForm.Show();
			modGlobal.fMainForm.Update();

			// The splash is closed only after the main form is visible, so a window stays on
			// screen throughout startup.
			modGlobal.fSplash.Close();
			modGlobal.fSplash.Dispose();

			Application.Run(modGlobal.fMainForm);
		}

	}
}

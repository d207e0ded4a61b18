using System;
using System.Runtime.InteropServices;

namespace VALSANO.UniversalDB
{
	//internal methods are not visible outside the VALSANO.UniversalDB.dll

	internal sealed class modGlobal
	{
		static public string DialogTitle = "UniversalDB";

		/// <summary>
		/// Cursor.Current only lasts until the message loop resets the cursor.
		/// </summary>
		static public void CursorWait()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		}

		static public void CursorDefault()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		static public void ErrMsgBox(string S)
		{
			System.Windows.Forms.MessageBox.Show(S, DialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Fehler mit Abbrechen/Wiederholen/Ignorieren; gibt Abort, Retry oder Ignore zurück
		/// </summary>
		static public System.Windows.Forms.DialogResult ErrMsgBoxAbort(string S)
		{
			return System.Windows.Forms.MessageBox.Show(S, DialogTitle, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, System.Windows.Forms.MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Gibt ein COM-Objekt frei; ein Objekt, das kein COM-Objekt ist, bleibt unberührt
		/// </summary>
		static public void ReleaseComObject(object o)
		{
			if (Marshal.IsComObject(o)) Marshal.ReleaseComObject(o);
		}

		//  Open a URL in the default browser
		static public void OpenURL(string strURL)
		{
			if (!string.IsNullOrEmpty(strURL))
			{
				try
				{
					System.Diagnostics.Process.Start(strURL);
				}
				catch (Exception ex)
				{
					ErrMsgBox(ex.Message);
				}
			}
		}
	}
}

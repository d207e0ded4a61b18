/*
 * Static Windows Forms helpers for the component: wait and default cursors, warning, information
 * and Yes/No/Cancel message boxes that all use DialogTitle as their caption, and opening a URL.
 */
using System;  

namespace VALSANO.FuzzyDupesNet
{
	//'internal methods are not visible outside the FuzzyDupes.DLL
	//'They are accessible within the FuzzyDupes.dll methods only


	internal sealed class modGlobal
	{
		/// <summary>
		/// Caption shared by every message box shown here.
		/// </summary>
		static public string DialogTitle = "FuzzyDupes.Net Component 6.3";


		static public void CursorWait()
		{
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
		}
      
		static public void CursorDefault()
		{
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
		}
      
        static public void ErrMsgBox(string S)
        {
            System.Windows.Forms.MessageBox.Show(S, DialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        static public void InfoMsgBox(string S)
        {
            System.Windows.Forms.MessageBox.Show(S, DialogTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        static public System.Windows.Forms.DialogResult QuestionMsgBox(string S)
        {
            // The caller gets the button pressed: Yes, No or Cancel.
            return System.Windows.Forms.MessageBox.Show(S, DialogTitle, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
        }
        
		//  Open a URL in the default browser
		static public void OpenURL(string strURL)
		{
			// An empty string opens nothing.
			if (strURL!="")	
			{
                try
                {
                    // The URL is handed to Process.Start; any exception is shown to the user as a
                    // warning box instead of being passed on.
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

/*
 * Static helpers for the WinForms front end. They create a folder and report failure as false
 * instead of throwing, detect a second process with the same name, and pump the message queue.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace FuzzyDupes
{
    internal sealed class Helpers
    {
        public Helpers() { }

        public static bool MakeDir(string strPath)
        {
            if ((strPath == null) || (strPath.Length < 1)) return false;
            strPath = KS.Common.Strings.BackSlash(strPath, false);

            // Prüfen, ob der Ordner bereits existiert (Funktion erhöht den Stabilität):
            if (KS.Common.HelperFunctions.DirExists(strPath))
                return true;

            // An exception from CreateDirectory is not rethrown; its message goes to
            // modGlobal.ErrMsgBox and the caller gets false.
            try
            {
                System.IO.Directory.CreateDirectory(strPath);
            }
            catch (Exception ex)
            {
                modGlobal.ErrMsgBox(ex.Message);
                return false;
            }
            return true;
        }

        public static bool PrevInstance()
        {
            // The current process is itself in this list, so a count above one means another
            // process runs under the same name.
            return (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1);
        }

        public static void DoEvents()
        {
            Application.DoEvents();
        }

    }
}

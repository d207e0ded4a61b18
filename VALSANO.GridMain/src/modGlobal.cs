using System.Windows.Forms;

namespace VALSANO.GridMain;

//internal methods are not visible outside the VALSANO.GridMain.dll
internal static class modGlobal {
    public static void ErrMsgBox(string msg, string title) {
        MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
}

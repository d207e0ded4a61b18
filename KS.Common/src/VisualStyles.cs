using System.Windows.Forms;
using Janus.Windows.Common;

namespace KS.VisualStyles
{
	/// <summary>
	/// Base form of every dialog: a Form with a style manager that themes the dialogs the form
	/// opens (AddControl).
	/// </summary>
	public class VistaWindow : Form
	{
		protected VisualStyleManager VisualStyleManager1 = new VisualStyleManager();

		public VistaWindow() : base()
		{
		}
	}

	/// <summary>
	/// A control whose selection the main window's Copy command copies.
	/// </summary>
	public interface ISupportsEdit
	{
		bool CanCopy { get; }
		void Copy();
	}
}

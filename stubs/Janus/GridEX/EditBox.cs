// Stand-in for the Janus control suite (Janus.Windows.GridEX.EditControls), written from the
// program's calls: EditBox is a TextBox with the suite's border, style and alignment settings.
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
	public class EditBox : TextBox
	{
		private Janus.Windows.GridEX.BorderStyle borderStyle;
		private Janus.Windows.GridEX.TextAlignment textAlignment;

		public new Janus.Windows.GridEX.BorderStyle BorderStyle
		{
			get => borderStyle;
			set
			{
				borderStyle = value;
				base.BorderStyle = value == Janus.Windows.GridEX.BorderStyle.None ? System.Windows.Forms.BorderStyle.None
					: value == Janus.Windows.GridEX.BorderStyle.Flat ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public Janus.Windows.GridEX.TextAlignment TextAlignment
		{
			get => textAlignment;
			set
			{
				textAlignment = value;
				TextAlign = value == Janus.Windows.GridEX.TextAlignment.Far ? HorizontalAlignment.Right
					: value == Janus.Windows.GridEX.TextAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			}
		}

		public Janus.Windows.GridEX.VisualStyle VisualStyle { get; set; }

		public Image Image { get; set; }
	}
}

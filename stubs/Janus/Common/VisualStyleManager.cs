// Stand-in for the Janus control suite (Janus.Windows.Common), written from the program's calls.
// A scheme is one plain back colour per VisualStyle for forms, panels, bars and tabs.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.StatusBar;
using Janus.Windows.UI.Tab;

namespace Janus.Windows.Common
{
	public enum VisualStyle { Standard, Office2003, Office2007, VistaAero }

	public enum Office2007ColorScheme { Blue, Silver, Black }

	public class JanusColorScheme
	{
		public JanusColorScheme(string name) { Name = name; }
		public string Name { get; set; }
		public VisualStyle VisualStyle { get; set; }
		public bool UseThemes { get; set; }
		public Office2007ColorScheme Office2007ColorScheme { get; set; }
	}

	public class VisualStyleManager : Component
	{
		// Je VisualStyle: Systemfarbe, mittleres Grau, Office-Blau, Vista-Hellblau
		private static readonly Color[] backColors = { SystemColors.Control, Color.FromArgb(204, 204, 210), Color.FromArgb(191, 219, 255), Color.FromArgb(226, 236, 248) };
		private readonly List<KeyValuePair<Control, bool>> controls = new List<KeyValuePair<Control, bool>>();
		private string defaultColorScheme;

		public static Office2007ColorScheme DefaultOffice2007ColorScheme { get; set; }

		public List<JanusColorScheme> ColorSchemes { get; } = new List<JanusColorScheme>();

		// Färbt alle gemerkten Steuerelemente um; ein unbekannter Name ist erlaubt und ändert nichts
		public string DefaultColorScheme
		{
			get => defaultColorScheme;
			set
			{
				defaultColorScheme = value;
				foreach (KeyValuePair<Control, bool> c in controls.ToArray()) Apply(c.Key, c.Value);
			}
		}

		// Merkt sich das Steuerelement (bis es verworfen wird) und färbt es nach dem aktuellen Schema
		public void AddControl(Control control, bool includeChildren)
		{
			var entry = new KeyValuePair<Control, bool>(control, includeChildren);
			controls.Add(entry);
			control.Disposed += (s, e) => controls.Remove(entry);
			Apply(control, includeChildren);
		}

		// Nur Flächen, die nicht eigens gefärbt sind (Systemfarbe oder Farbe eines Schemas)
		private void Apply(Control control, bool includeChildren)
		{
			JanusColorScheme scheme = ColorSchemes.Find(s => s.Name == defaultColorScheme);
			if (scheme == null) return;
			if ((control is ScrollableControl || control is UIRebar || control is UITab || control is UIStatusBar || control is UIPanelBase)
				&& (control.BackColor == SystemColors.Control || System.Array.IndexOf(backColors, control.BackColor) >= 0))
				control.BackColor = backColors[(int)scheme.VisualStyle];
			if (includeChildren)
				foreach (Control child in control.Controls) Apply(child, true);
		}
	}
}

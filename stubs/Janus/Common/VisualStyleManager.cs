// Stand-in for the Janus control suite (Janus.Windows.Common), written from the program's calls.
// The look is plain: schemes are kept by name, nothing is repainted.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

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
		public static Office2007ColorScheme DefaultOffice2007ColorScheme { get; set; }

		public List<JanusColorScheme> ColorSchemes { get; } = new List<JanusColorScheme>();

		// Ein unbekannter Name ist erlaubt (kein Fehler)
		public string DefaultColorScheme { get; set; }

		// das Aussehen bleibt schlicht: nichts umzufärben
		public void AddControl(Control control, bool includeChildren) { }
	}
}

// Stand-in for the Janus control suite (Janus.Windows.UI), written from the program's calls.
namespace Janus.Windows.UI
{
	public enum InheritableBoolean { Default, True, False }

	public enum VisualStyle { Standard, Office2003, Office2007, Office2010, VS2005 }

	public enum BorderStyle { None, Flat }
}

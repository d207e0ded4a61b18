/*
 * Sets up a menu layout like the main window's: root commands with text live in the
 * UICommandManager, while the File submenu and both bars hold key-only instances that the manager
 * resolves to those roots. The first test checks that a toolbar instance takes its root's Enabled
 * and Text, and that one click raises both the root's Click and the bar's CommandClick. The second
 * inserts a recent-file command through the menu's instance and expects it in the root's submenu
 * and back in CommandClick.
 */
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Xunit;

namespace FuzzyDupes.Tests
{
	// Rules of the Janus stand-in that the main window's menus rest on (the designer's layout:
	// root commands in the manager, key-linked instances on the bars)
	public class JanusCommandTests
	{
		private readonly UICommandManager manager = new UICommandManager(new System.ComponentModel.Container());
		private readonly UICommand mnuFile = new UICommand("mnuFile") { Text = "&File" };
		private readonly UICommand mnuProjectNew = new UICommand("mnuProjectNew") { Text = "&New" };
		private readonly UICommandBar menu = new UICommandBar { CommandBarType = CommandBarType.MenuBar };
		private readonly UICommandBar toolbar = new UICommandBar();

		public JanusCommandTests()
		{
			manager.Commands.AddRange(new[] { mnuFile, mnuProjectNew, new UICommand("mnuExit") { Text = "E&xit" } });
			// The submenu instances carry only keys and no text; the assertions expect their text
			// and state to come from the roots added just above.
			mnuFile.Commands.AddRange(new[] { new UICommand("mnuProjectNew"), new UICommand("Separator") { CommandType = CommandType.Separator }, new UICommand("mnuExit") });
			menu.CommandManager = manager;
			menu.Commands.Add(new UICommand("mnuFile"));
			toolbar.CommandManager = manager;
			toolbar.Commands.Add(new UICommand("mnuProjectNew"));
		}

		[Fact]
		public void ClickOnInstanceRunsRootCommandAndFollowsItsState()
		{
			string clicked = null, barClick = null;
			mnuProjectNew.Click += (s, e) => clicked = e.Command.Key;
			toolbar.CommandClick += (s, e) => barClick = e.Command.Key;

			mnuProjectNew.Enabled = InheritableBoolean.False;
			Assert.False(toolbar.Items[0].Enabled);
			mnuProjectNew.Enabled = InheritableBoolean.True;
			Assert.Equal("&New", toolbar.Items[0].Text);
			// A ToolStrip click on the bar item must reach both handlers with the root's key.
			toolbar.Items[0].PerformClick();

			Assert.Equal("mnuProjectNew", clicked);
			Assert.Equal("mnuProjectNew", barClick);
		}

		[Fact]
		public void RecentFileInsertedThroughMenuInstanceShowsAndComesBackInCommandClick()
		{
			// clsMRU: above the last two items of MainMenu.Commands[0].Commands, the root's submenu
			var file = (UICommand)menu.Commands[0];
			var mru = new UICommand("MRU", "&1 a.fdp") { TagString = @"C:\a.fdp" };
			// Count - 2 places it above the separator and Exit: with three entries that is index
			// 1, right after New, which the next line checks on the root's submenu.
			file.Commands.Insert(file.Commands.Count - 2, mru);
			Assert.Same(mru, mnuFile.Commands[1]);

			UICommand got = null;
			menu.CommandClick += (s, e) => got = e.Command;
			var rebar = new UIRebar();
			manager.TopRebar = rebar;
			rebar.CommandBars.Add(menu);
			rebar.Controls.Add(menu);
			using (var form = new Form())
			{
				form.Controls.Add(rebar);
				form.Show();
				var fileItem = (ToolStripMenuItem)menu.Items[0];
				fileItem.ShowDropDown();
				fileItem.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&1 a.fdp").PerformClick();
				fileItem.HideDropDown();
			}
			Assert.Same(mru, got);
		}
	}
}

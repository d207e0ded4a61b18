// Stand-in for the Janus control suite (Janus.Windows.UI.CommandBars), written from the program's calls.
// Command bars over ToolStrip: a menu bar shows each command's submenu, a toolbar shows buttons.
// Submenus are rebuilt from the root command's list each time they open (run-time inserts show).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;
using Janus.Windows.UI;

namespace Janus.Windows.UI.CommandBars
{
	internal static class CommandItems
	{
		internal static void Fill(ToolStripItemCollection items, JanusCollection<UICommand> commands, Action<UICommand> click)
		{
			items.Clear();
			foreach (UICommand c in commands)
				if (c.Visible != InheritableBoolean.False) items.Add(MenuItem(c, click));
		}

		internal static ToolStripItem MenuItem(UICommand cmd, Action<UICommand> click)
		{
			if (cmd.IsSeparator) return new ToolStripSeparator();
			var mi = new ToolStripMenuItem();
			Show(mi, cmd, false);
			UICommand root = cmd.Root;
			if (root.Commands.Count > 0)
			{
				Fill(mi.DropDownItems, root.Commands, click);
				mi.DropDownOpening += (s, e) => Fill(mi.DropDownItems, root.Commands, click);
			}
			else
				mi.Click += (s, e) => click(cmd);
			return mi;
		}

		// Text, Bild und Zustand des Root-Befehls auf das Element übertragen
		internal static void Show(ToolStripItem item, UICommand cmd, bool imageOnly)
		{
			if (item is ToolStripSeparator) { item.Available = cmd.Visible != InheritableBoolean.False; return; }
			item.Text = cmd.Text;
			item.Image = cmd.GetImage();
			item.DisplayStyle = item.Image == null ? ToolStripItemDisplayStyle.Text
				: imageOnly ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
			item.ToolTipText = cmd.Text.Replace("&", "");
			item.Enabled = cmd.Enabled != InheritableBoolean.False;
			item.Available = cmd.Visible != InheritableBoolean.False;
			bool check = cmd.Checked == InheritableBoolean.True;
			if (item is ToolStripMenuItem mi) mi.Checked = check;
			else if (item is ToolStripButton b) b.Checked = check;
		}
	}

	public class UICommandBar : ToolStrip, ISupportInitialize
	{
		private bool initializing;
		private UICommandManager manager;
		private CommandBarType barType;
		private CommandStyle style;
		private readonly List<KeyValuePair<ToolStripItem, UICommand>> shown = new List<KeyValuePair<ToolStripItem, UICommand>>();
		private readonly List<UICommand> watched = new List<UICommand>();

		public UICommandBar()
		{
			AutoSize = false;
			Dock = DockStyle.None;
			GripStyle = ToolStripGripStyle.Hidden;
			Commands = new JanusCollection<UICommand>(c => c.Key, c => c.Owner = this, Rebuild);
		}

		public JanusCollection<UICommand> Commands { get; }
		public string Key { get; set; }
		public CommandBarType CommandBarType { get => barType; set { barType = value; Rebuild(); } }
		public CommandStyle CommandsStyle { get => style; set { style = value; ShowStates(); } }
		/// <summary>
		/// AllowClose, AllowCustomize, LockCommandBar and FullRow are stored but never read here.
		/// The UIRebar below gives every horizontal bar its full width whether or not FullRow is
		/// set, and the user cannot move, close or customize any bar in this stub.
		/// </summary>
		public InheritableBoolean AllowClose { get; set; }
		public InheritableBoolean AllowCustomize { get; set; }
		public InheritableBoolean LockCommandBar { get; set; }
		public bool FullRow { get; set; }
		public VisualStyle VisualStyle { get; set; }

		public UICommandManager CommandManager
		{
			get => manager;
			set { manager = value; Rebuild(); }
		}

		public event CommandEventHandler CommandClick;

		void ISupportInitialize.BeginInit() { initializing = true; }
		void ISupportInitialize.EndInit() { initializing = false; Rebuild(); }

		// Klick auf ein Element der Leiste oder eines ihrer Untermenüs
		internal void Execute(UICommand cmd)
		{
			cmd.RaiseClick(cmd);
			CommandClick?.Invoke(this, new CommandEventArgs(cmd));
		}

		internal void Rebuild()
		{
			if (initializing) return;
			ShowItemToolTips = CommandBarType != CommandBarType.MenuBar;
			foreach (UICommand c in watched) c.Changed -= ShowStates;
			watched.Clear();
			shown.Clear();
			Items.Clear();
			foreach (UICommand cmd in Commands)
			{
				UICommand root = cmd.Root;
				ToolStripItem item;
				if (CommandBarType == CommandBarType.MenuBar)
					item = CommandItems.MenuItem(cmd, Execute);
				else if (cmd.IsSeparator)
					item = new ToolStripSeparator();
				else if (root.Commands.Count > 0)
				{
					var dd = new ToolStripDropDownButton();
					CommandItems.Fill(dd.DropDownItems, root.Commands, Execute);
					dd.DropDownOpening += (s, e) => CommandItems.Fill(dd.DropDownItems, root.Commands, Execute);
					item = dd;
				}
				else
				{
					item = new ToolStripButton();
					item.Click += (s, e) => Execute(cmd);
				}
				Items.Add(item);
				shown.Add(new KeyValuePair<ToolStripItem, UICommand>(item, cmd));
				root.Changed += ShowStates;
				watched.Add(root);
			}
			ShowStates();
			Parent?.PerformLayout();
		}

		private void ShowStates()
		{
			bool imageOnly = CommandsStyle == CommandStyle.Image && CommandBarType != CommandBarType.MenuBar;
			foreach (var p in shown) CommandItems.Show(p.Key, p.Value, imageOnly);
		}
	}

	public class UIContextMenu : Component, ISupportInitialize
	{
		private ContextMenuStrip strip;

		public UIContextMenu()
		{
			Commands = new JanusCollection<UICommand>(c => c.Key, c => c.Owner = this);
		}

		public JanusCollection<UICommand> Commands { get; }
		public UICommandManager CommandManager { get; set; }
		public string Key { get; set; }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		// zeigt das Menü an der Mausposition über dem Steuerelement
		public void Show(Control control)
		{
			if (strip == null) strip = new ContextMenuStrip();
			CommandItems.Fill(strip.Items, Commands, c => c.RaiseClick(c));
			strip.Show(control, control.PointToClient(Control.MousePosition));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) strip?.Dispose();
			base.Dispose(disposing);
		}
	}

	public class UIRebar : Control, ISupportInitialize
	{
		public UIRebar()
		{
			CommandBars = new JanusCollection<UICommandBar>(b => b.Key, null, () => PerformLayout());
		}

		public JanusCollection<UICommandBar> CommandBars { get; }
		public UICommandManager CommandManager { get; set; }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PerformLayout();
		}

		// die Leisten in der Reihenfolge von CommandBars untereinander (oder nebeneinander)
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
			int pos = 0;
			foreach (UICommandBar bar in CommandBars)
			{
				if (bar.Parent != this) continue;
				Size pref = bar.GetPreferredSize(Size.Empty);
				if (vertical)
				{
					bar.SetBounds(pos, 0, pref.Width, Height);
					pos += pref.Width;
				}
				else
				{
					int h = Math.Max(pref.Height, bar.CommandBarType == CommandBarType.MenuBar ? 24 : 25);
					bar.SetBounds(0, pos, Width, h);
					pos += h;
				}
			}
			if (vertical) { if (Width != pos) Width = pos; }
			else if (Height != pos) Height = pos;
		}
	}

	public class UICommandManager : Component, ISupportInitialize
	{
		private UIRebar top, bottom, left, right;

		public UICommandManager(IContainer container)
		{
			container?.Add(this);
			Commands = new JanusCollection<UICommand>(c => c.Key, c => c.Owner = this);
			CommandBars = new JanusCollection<UICommandBar>(b => b.Key);
			ContextMenus = new JanusCollection<UIContextMenu>(m => m.Key);
		}

		public JanusCollection<UICommand> Commands { get; }
		public JanusCollection<UICommandBar> CommandBars { get; }
		public JanusCollection<UIContextMenu> ContextMenus { get; }
		public Control ContainerControl { get; set; }
		public Guid Id { get; set; }
		public ImageList ImageList { get; set; }
		public InheritableBoolean AllowClose { get; set; }
		public InheritableBoolean AllowCustomize { get; set; }
		public InheritableBoolean ShowAddRemoveButton { get; set; }
		public InheritableBoolean ShowCustomizeButton { get; set; }

		public UIRebar TopRebar { get => top; set => top = Docked(value, DockStyle.Top); }
		public UIRebar BottomRebar { get => bottom; set => bottom = Docked(value, DockStyle.Bottom); }
		public UIRebar LeftRebar { get => left; set => left = Docked(value, DockStyle.Left); }
		public UIRebar RightRebar { get => right; set => right = Docked(value, DockStyle.Right); }

		private static UIRebar Docked(UIRebar rebar, DockStyle dock)
		{
			if (rebar != null) rebar.Dock = dock;
			return rebar;
		}

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit()
		{
			foreach (UICommandBar bar in CommandBars) bar.Rebuild();
		}
	}
}

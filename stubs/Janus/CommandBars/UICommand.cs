// Stand-in for the Janus control suite (Janus.Windows.UI.CommandBars), written from the program's calls.
// A command on a bar, submenu or context menu is an instance that carries only Key and Name; it is
// linked by Key to the root command of the same Key in the UICommandManager, and shows and acts as
// that root command: Text, image, Enabled, Checked, Visible and the submenu (Commands) are the root's.
using System;
using System.Drawing;
using Janus.Windows.Common;
using Janus.Windows.UI;

namespace Janus.Windows.UI.CommandBars
{
	public enum CommandType { Command, Separator, Check }

	public enum CommandBarType { ToolBar, MenuBar }

	public enum CommandStyle { Default, Image, TextImage, Text }

	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public class CommandEventArgs : EventArgs
	{
		public CommandEventArgs(UICommand command) { Command = command; }
		public UICommand Command { get; }
	}

	public class UICommand
	{
		private string text = "";
		private int imageIndex = -1;
		private InheritableBoolean enabled = InheritableBoolean.True;
		private InheritableBoolean isChecked = InheritableBoolean.False;
		private InheritableBoolean visible = InheritableBoolean.True;
		private JanusCollection<UICommand> commands;

		// die Liste, in der der Befehl steht: UICommandManager, UICommandBar, UIContextMenu oder UICommand
		internal object Owner;

		// meldet Änderungen von Text/Bild/Zustand an die Leisten, die den Befehl zeigen
		internal event Action Changed;

		public UICommand(string key) { Key = key; }
		public UICommand(string key, string text) : this(key) { this.text = text; }
		public UICommand(string key, string text, CommandType type) : this(key, text) { CommandType = type; }

		public string Key { get; set; }
		public string Name { get; set; }
		public string TagString { get; set; }
		public CommandType CommandType { get; set; }

		internal UICommandManager Manager
		{
			get
			{
				switch (Owner)
				{
					case UICommandManager m: return m;
					case UICommandBar b: return b.CommandManager;
					case UIContextMenu c: return c.CommandManager;
					case UICommand p: return p.Manager;
					default: return null;
				}
			}
		}

		// der Befehl gleichen Keys im CommandManager, sonst der Befehl selbst
		internal UICommand Root
		{
			get
			{
				UICommand root = Manager?.Commands[Key];
				return root ?? this;
			}
		}

		internal bool IsSeparator => CommandType == CommandType.Separator || Root.CommandType == CommandType.Separator;

		public JanusCollection<UICommand> Commands
		{
			get
			{
				UICommand r = Root;
				return r.commands ?? (r.commands = new JanusCollection<UICommand>(c => c.Key, c => c.Owner = r));
			}
		}

		public string Text
		{
			get => Root.text;
			set { UICommand r = Root; r.text = value ?? ""; r.Changed?.Invoke(); }
		}

		public int ImageIndex
		{
			get => Root.imageIndex;
			set { UICommand r = Root; r.imageIndex = value; r.Changed?.Invoke(); }
		}

		public InheritableBoolean Enabled
		{
			get => Root.enabled;
			set { UICommand r = Root; r.enabled = value; r.Changed?.Invoke(); }
		}

		public InheritableBoolean Checked
		{
			get => Root.isChecked;
			set { UICommand r = Root; r.isChecked = value; r.Changed?.Invoke(); }
		}

		public InheritableBoolean Visible
		{
			get => Root.visible;
			set { UICommand r = Root; r.visible = value; r.Changed?.Invoke(); }
		}

		public event CommandEventHandler Click;

		// Klick auf diesen Befehl oder eine seiner Instanzen: das Click-Ereignis des Root-Befehls
		internal void RaiseClick(UICommand instance)
		{
			UICommand root = Root;
			root.Click?.Invoke(root, new CommandEventArgs(instance));
		}

		internal Image GetImage()
		{
			var list = Manager?.ImageList;
			int i = ImageIndex;
			return list != null && i >= 0 && i < list.Images.Count ? list.Images[i] : null;
		}
	}
}

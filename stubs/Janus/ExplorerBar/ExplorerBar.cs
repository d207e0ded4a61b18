// Stand-in for the Janus control suite (Janus.Windows.ExplorerBar), written from the program's calls.
// A side bar of groups (caption over a list of items with icons from ImageList[ImageIndex]);
// hidden groups and items take no room; a click on an item raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.ExplorerBar
{
	public enum BorderStyle { None, FixedSingle }

	public enum VisualStyle { Standard, Office2003, Office2007 }

	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(ExplorerBarItem item) { Item = item; }
		public ExplorerBarItem Item { get; }
	}

	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public class WatermarkImage
	{
		public ContentAlignment ImageAlign { get; set; }
		public Color WashColor { get; set; }
	}

	public class ExplorerBarItem
	{
		private string text = "";
		private bool visible = true;
		internal ExplorerBarGroup Group;

		public string Key { get; set; }
		public int ImageIndex { get; set; } = -1;
		public string Text { get => text; set { text = value ?? ""; Group?.Changed(); } }
		public bool Visible { get => visible; set { visible = value; Group?.Changed(); } }
	}

	public class ExplorerBarGroup
	{
		private string text = "";
		private bool visible = true;
		internal ExplorerBar Bar;

		public ExplorerBarGroup()
		{
			Items = new JanusCollection<ExplorerBarItem>(i => i.Key, i => i.Group = this, Changed);
		}

		public JanusCollection<ExplorerBarItem> Items { get; }
		public string Key { get; set; }
		public string Text { get => text; set { text = value ?? ""; Changed(); } }
		public bool Visible { get => visible; set { visible = value; Changed(); } }

		internal void Changed() { Bar?.Invalidate(); }
	}

	public class ExplorerBar : Control, ISupportInitialize
	{
		private const int Gap = 8, GroupCaption = 24, ItemHeight = 20;

		public ExplorerBar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = SystemColors.ControlLight;
			Groups = new JanusCollection<ExplorerBarGroup>(g => g.Key, g => g.Bar = this, Invalidate);
		}

		public JanusCollection<ExplorerBarGroup> Groups { get; }
		public ImageList ImageList { get; set; }
		/// <summary>
		/// BorderStyle, like VisualStyle and WatermarkImage below, is only stored and never drawn
		/// in this stub, unlike Janus, which paints the border, the visual style and the watermark.
		/// </summary>
		public BorderStyle BorderStyle { get; set; }
		public VisualStyle VisualStyle { get; set; }
		public WatermarkImage WatermarkImage { get; } = new WatermarkImage();

		public event ItemEventHandler ItemClick;

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { Invalidate(); }

		// Gruppenköpfe (item == null) und Einträge mit ihren Rechtecken, nur die sichtbaren
		private IEnumerable<KeyValuePair<Rectangle, object>> Entries()
		{
			int y = Gap, w = Math.Max(0, Width - 2 * Gap);
			foreach (ExplorerBarGroup g in Groups)
			{
				if (!g.Visible) continue;
				// A group caption here is only drawn: clicking it does not collapse or expand the
				// group as in Janus, and groups have no expanded state in this stub.
				yield return new KeyValuePair<Rectangle, object>(new Rectangle(Gap, y, w, GroupCaption), g);
				y += GroupCaption + 4;
				foreach (ExplorerBarItem i in g.Items)
				{
					if (!i.Visible) continue;
					yield return new KeyValuePair<Rectangle, object>(new Rectangle(Gap, y, w, ItemHeight), i);
					y += ItemHeight;
				}
				y += Gap;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			using (var bold = new Font(Font, FontStyle.Bold))
				foreach (var p in Entries())
				{
					Rectangle r = p.Key;
					if (p.Value is ExplorerBarGroup grp)
					{
						g.FillRectangle(SystemBrushes.ControlDark, r);
						TextRenderer.DrawText(g, grp.Text, bold, new Rectangle(r.X + 6, r.Y, r.Width - 6, r.Height),
							SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
						continue;
					}
					var item = (ExplorerBarItem)p.Value;
					g.FillRectangle(SystemBrushes.Window, r);
					if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
						g.DrawImage(ImageList.Images[item.ImageIndex], r.X + 6, r.Y + 2, 16, 16);
					TextRenderer.DrawText(g, item.Text, Font, new Rectangle(r.X + 26, r.Y, r.Width - 26, r.Height),
						SystemColors.HotTrack, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				}
		}

		private ExplorerBarItem ItemAt(Point pt)
		{
			foreach (var p in Entries())
				if (p.Value is ExplorerBarItem i && p.Key.Contains(pt)) return i;
			return null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor = ItemAt(e.Location) != null ? Cursors.Hand : Cursors.Default;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			ExplorerBarItem item = ItemAt(e.Location);
			if (item != null && e.Button == MouseButtons.Left) ItemClick?.Invoke(this, new ItemEventArgs(item));
		}
	}
}

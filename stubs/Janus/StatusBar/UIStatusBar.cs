// Stand-in for the Janus control suite (Janus.Windows.UI.StatusBar), written from the program's calls.
// A status bar docked at the bottom with panels by key and index: text panels and a progress-bar
// panel; Spring panels share the width left over, Contents panels fit their text, hidden panels
// take no room.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.UI.StatusBar
{
	public enum StatusBarPanelType { Text, ProgressBar }

	public class UIStatusBarPanel
	{
		private string text = "";
		private bool visible = true;
		private int width = 100, progress;
		internal UIStatusBar Owner;

		public string Key { get; set; }
		public StatusBarPanelAutoSize AutoSize { get; set; } = StatusBarPanelAutoSize.None;
		public Color BorderColor { get; set; }
		public StatusBarPanelType PanelType { get; set; }

		public string Text { get => text; set { text = value ?? ""; Owner?.Invalidate(); } }
		public bool Visible { get => visible; set { visible = value; Owner?.Invalidate(); } }
		public int Width { get => width; set { width = value; Owner?.Invalidate(); } }

		// 0..100
		public int ProgressBarValue { get => progress; set { progress = Math.Max(0, Math.Min(100, value)); Owner?.Invalidate(); } }
	}

	public class UIStatusBar : Control
	{
		public UIStatusBar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Dock = DockStyle.Bottom;
			Height = 23;
			Panels = new JanusCollection<UIStatusBarPanel>(p => p.Key, p => p.Owner = this, Invalidate);
		}

		public JanusCollection<UIStatusBarPanel> Panels { get; }
		public Color PanelsBorderColor { get; set; } = SystemColors.ControlDark;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int[] widths = new int[Panels.Count];
			int used = 0, springs = 0;
			for (int i = 0; i < Panels.Count; i++)
			{
				UIStatusBarPanel p = Panels[i];
				if (!p.Visible) continue;
				if (p.AutoSize == StatusBarPanelAutoSize.Spring) { springs++; continue; }
				widths[i] = p.AutoSize == StatusBarPanelAutoSize.Contents ? TextRenderer.MeasureText(g, p.Text, Font).Width + 10 : p.Width;
				used += widths[i] + 2;
			}
			int free = Math.Max(0, Width - used - 2 * springs);
			int x = 0;
			for (int i = 0; i < Panels.Count; i++)
			{
				UIStatusBarPanel p = Panels[i];
				if (!p.Visible) continue;
				int w = p.AutoSize == StatusBarPanelAutoSize.Spring ? free / springs : widths[i];
				var r = new Rectangle(x + 1, 2, Math.Max(0, w - 1), Height - 4);
				using (var pen = new Pen(PanelsBorderColor)) g.DrawRectangle(pen, r);
				if (p.PanelType == StatusBarPanelType.ProgressBar)
					g.FillRectangle(SystemBrushes.Highlight, r.X + 2, r.Y + 2, (r.Width - 3) * p.ProgressBarValue / 100, r.Height - 3);
				else
					TextRenderer.DrawText(g, p.Text, Font, new Rectangle(r.X + 3, r.Y, r.Width - 4, r.Height), ForeColor,
						TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				x += w + 2;
			}
		}
	}
}

// Stand-in for the Janus control suite (Janus.Windows.UI.Tab), written from the program's calls.
// A plain tab control: a row of headers for the pages with TabVisible, the selected page below.
// ChangingSelectedTab fires before any change (user or code) while SelectedTab is still the old
// page and may cancel it; SelectedTabChanged fires after.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.UI.Tab
{
	public enum PageBorder { Default, None, Thin }

	public enum TabVisualStyle { Standard, Office2003, Office2007 }

	public class TabEventArgs : EventArgs
	{
		public TabEventArgs(UITabPage page) { Page = page; }
		public UITabPage Page { get; }
	}

	public class TabCancelEventArgs : CancelEventArgs
	{
		public TabCancelEventArgs(UITabPage page) { Page = page; }
		public UITabPage Page { get; }
	}

	public delegate void TabEventHandler(object sender, TabEventArgs e);

	public delegate void TabCancelEventHandler(object sender, TabCancelEventArgs e);

	public class UITabPage : Panel
	{
		private bool tabVisible = true;
		internal UITab Owner;

		public string Key { get; set; }

		public bool TabVisible
		{
			get => tabVisible;
			set { tabVisible = value; Owner?.PagesChanged(); }
		}

		public bool Selected
		{
			get => Owner != null && Owner.SelectedTab == this;
			set { if (value) Owner?.Select(this); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Owner?.Invalidate();
		}
	}

	public class UITab : Control, ISupportInitialize
	{
		private const int HeaderHeight = 22;
		private UITabPage selected;

		public UITab()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			TabPages = new JanusCollection<UITabPage>(p => p.Key, p => { p.Owner = this; Controls.Add(p); }, PagesChanged);
		}

		public JanusCollection<UITabPage> TabPages { get; }
		public PageBorder PageBorder { get; set; }
		public TabVisualStyle VisualStyle { get; set; }

		public event TabEventHandler SelectedTabChanged;
		public event TabCancelEventHandler ChangingSelectedTab;

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { PagesChanged(); }

		public UITabPage SelectedTab
		{
			get => selected;
			set => Select(value);
		}

		public int SelectedIndex
		{
			get => selected == null ? -1 : TabPages.IndexOf(selected);
			set => Select(value >= 0 && value < TabPages.Count ? TabPages[value] : null);
		}

		internal void Select(UITabPage page)
		{
			if (page == selected) return;
			if (selected != null && ChangingSelectedTab != null)
			{
				var e = new TabCancelEventArgs(page);
				ChangingSelectedTab(this, e);
				if (e.Cancel) return;
			}
			selected = page;
			ShowSelected();
			SelectedTabChanged?.Invoke(this, new TabEventArgs(page));
		}

		// eine ausgeblendete ausgewählte Seite weicht der ersten sichtbaren
		internal void PagesChanged()
		{
			UITabPage first = null;
			foreach (UITabPage p in TabPages) if (p.TabVisible) { first = p; break; }
			if (selected == null || !TabPages.Contains(selected)) selected = first;
			else if (!selected.TabVisible && first != null) Select(first);
			ShowSelected();
		}

		private void ShowSelected()
		{
			foreach (UITabPage p in TabPages) p.Visible = p == selected;
			PerformLayout();
			Invalidate();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			foreach (UITabPage p in TabPages)
				p.SetBounds(1, HeaderHeight + 1, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight - 2));
		}

		private Rectangle HeaderRect(Graphics g, UITabPage page, ref int x)
		{
			int w = TextRenderer.MeasureText(g, page.Text, Font).Width + 16;
			var r = new Rectangle(x, 2, w, HeaderHeight - 2);
			x += w;
			return r;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = 2;
			foreach (UITabPage p in TabPages)
			{
				if (!p.TabVisible) continue;
				Rectangle r = HeaderRect(e.Graphics, p, ref x);
				if (p == selected) { r.Y -= 2; r.Height += 3; e.Graphics.FillRectangle(SystemBrushes.Window, r); }
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height);
				TextRenderer.DrawText(e.Graphics, p.Text, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, HeaderHeight, Width - 1, Height - HeaderHeight - 1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int x = 2;
			using (Graphics g = CreateGraphics())
				foreach (UITabPage p in TabPages)
					if (p.TabVisible && HeaderRect(g, p, ref x).Contains(e.Location)) { Select(p); return; }
		}
	}
}

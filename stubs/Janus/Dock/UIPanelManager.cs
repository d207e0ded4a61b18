// Stand-in for the Janus control suite (Janus.Windows.UI.Dock), written from the program's calls.
// Docked panels only (no floating, dragging or auto-hide): the manager applies the layout that
// AddDockPanelInfo gives (dock side and size of a panel; group style and tile size of nested
// groups and panels) to the panels with those Ids; unknown Ids are ignored.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.Common;
using Janus.Windows.UI;

namespace Janus.Windows.UI.Dock
{
	public enum CaptionDoubleClickAction { Default, None, AutoHide }

	public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }

	public enum PanelGroupStyle { Default, Tab, HorizontalTiles, VerticalTiles }

	public enum PanelInnerAreaStyle { Default, Window }

	public enum PanelVisualStyle { Standard, System, Office2003 }

	public class PanelSettings
	{
		public CaptionDoubleClickAction CaptionDoubleClickAction { get; set; }
		public bool CloseButtonVisible { get; set; }
		public bool CaptionVisible { get; set; } = true;
		public PanelInnerAreaStyle InnerAreaStyle { get; set; }
	}

	public class UIPanelManager : Component, ISupportInitialize
	{
		private class PanelInfo
		{
			public DockStyle? Dock;
			public Size Size;
			public PanelGroupStyle? Group;
			public int Tile;
		}

		private readonly Dictionary<Guid, PanelInfo> infos = new Dictionary<Guid, PanelInfo>();

		public UIPanelManager(IContainer container)
		{
			container?.Add(this);
			Panels = new JanusCollection<UIPanelBase>(p => p.Name, p => p.Manager = this);
		}

		public Control ContainerControl { get; set; }
		public PanelSettings DefaultPanelSettings { get; } = new PanelSettings();
		public JanusCollection<UIPanelBase> Panels { get; }

		public void BeginPanelInfo() { infos.Clear(); }
		public void EndPanelInfo() { ApplyLayout(); }

		/// <summary>
		/// The visible argument is ignored, here and in the other AddDockPanelInfo overloads, so a
		/// panel that the saved layout marks as hidden still shows. Janus applies that visibility.
		/// </summary>
		public void AddDockPanelInfo(Guid id, PanelDockStyle dock, Size size, bool visible)
		{
			infos[id] = new PanelInfo { Dock = ToDock(dock), Size = size };
		}

		public void AddDockPanelInfo(Guid id, PanelGroupStyle group, PanelDockStyle dock, bool visible, Size size, bool unused)
		{
			infos[id] = new PanelInfo { Dock = ToDock(dock), Size = size, Group = group };
		}

		public void AddDockPanelInfo(Guid id, Guid parentId, PanelGroupStyle group, bool visible, int size, bool unused)
		{
			infos[id] = new PanelInfo { Group = group, Tile = size };
		}

		public void AddDockPanelInfo(Guid id, Guid parentId, int size, bool visible)
		{
			infos[id] = new PanelInfo { Tile = size };
		}

		// schwebende Panels gibt es hier nicht
		public void AddFloatingPanelInfo(Guid id, PanelGroupStyle group, bool visible, Point location, Size size, bool unused) { }
		public void AddFloatingPanelInfo(Guid id, Point location, Size size, bool unused) { }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { ApplyLayout(); }

		private static DockStyle ToDock(PanelDockStyle d)
		{
			switch (d)
			{
				case PanelDockStyle.Left: return DockStyle.Left;
				case PanelDockStyle.Right: return DockStyle.Right;
				case PanelDockStyle.Top: return DockStyle.Top;
				case PanelDockStyle.Bottom: return DockStyle.Bottom;
				default: return DockStyle.Fill;
			}
		}

		private void ApplyLayout()
		{
			foreach (UIPanelBase p in Panels) Apply(p);
		}

		private void Apply(UIPanelBase panel)
		{
			if (infos.TryGetValue(panel.Id, out PanelInfo info))
			{
				if (info.Group.HasValue && panel is UIPanelGroup g) g.GroupStyle = info.Group.Value;
				if (info.Tile > 0) panel.TileSize = info.Tile;
				if (info.Dock.HasValue)
				{
					panel.Dock = info.Dock.Value;
					if (panel.Dock == DockStyle.Left || panel.Dock == DockStyle.Right) panel.Width = info.Size.Width;
					else if (panel.Dock != DockStyle.Fill) panel.Height = info.Size.Height;
				}
			}
			if (panel is UIPanelGroup group)
				foreach (UIPanelBase child in group.Panels) Apply(child);
		}
	}

	public abstract class UIPanelBase : Control, ISupportInitialize
	{
		internal UIPanelManager Manager;
		internal UIPanelGroup ParentGroup;
		internal int TileSize;

		public Guid Id { get; set; }

		internal UIPanelManager OwnerManager => Manager ?? ParentGroup?.OwnerManager;

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { PerformLayout(); }
	}

	public class UIPanelInnerContainer : Panel
	{
	}

	public class UIPanel : UIPanelBase
	{
		private const int CaptionHeight = 20;
		private UIPanelInnerContainer inner;
		private InheritableBoolean captionVisible;

		public UIPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public InheritableBoolean AllowPanelDrag { get; set; }
		public InheritableBoolean AllowPanelDrop { get; set; }
		/// <summary>
		/// This stub draws no splitters, so the user cannot resize any docked panel, unlike in
		/// Janus. AllowResize=False only keeps a tiled panel at its TileSize in UIPanelGroup's
		/// layout.
		/// </summary>
		public InheritableBoolean AllowResize { get; set; }

		public InheritableBoolean CaptionVisible
		{
			get => captionVisible;
			set { captionVisible = value; PerformLayout(); Invalidate(); }
		}

		public UIPanelInnerContainer InnerContainer
		{
			get => inner;
			set
			{
				if (inner != null) Controls.Remove(inner);
				inner = value;
				if (inner != null) { inner.Dock = DockStyle.Fill; Controls.Add(inner); }
			}
		}

		private bool ShowCaption => captionVisible == InheritableBoolean.True
			|| (captionVisible == InheritableBoolean.Default && (OwnerManager?.DefaultPanelSettings.CaptionVisible ?? true));

		// der Inhalt liegt unter der Titelleiste
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r = ClientRectangle;
				if (ShowCaption) { r.Y += CaptionHeight; r.Height = Math.Max(0, r.Height - CaptionHeight); }
				return r;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!ShowCaption) return;
			var r = new Rectangle(0, 0, Width, CaptionHeight);
			e.Graphics.FillRectangle(SystemBrushes.ControlDark, r);
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 4, CaptionHeight),
				SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}

	public class UIPanelGroup : UIPanelBase
	{
		private PanelGroupStyle groupStyle;

		public UIPanelGroup()
		{
			Panels = new JanusCollection<UIPanelBase>(p => p.Name, p => { p.ParentGroup = this; Controls.Add(p); });
		}

		public JanusCollection<UIPanelBase> Panels { get; }
		public bool StaticGroup { get; set; }

		public PanelGroupStyle GroupStyle
		{
			get => groupStyle;
			set { groupStyle = value; PerformLayout(); }
		}

		// HorizontalTiles: Kinder untereinander, TileSize als Höhe; VerticalTiles: nebeneinander, als Breite.
		// Panels mit AllowResize=False behalten ihre Größe, die anderen teilen den Rest im Verhältnis.
		protected override void OnLayout(LayoutEventArgs e)
		{
			Rectangle r = DisplayRectangle;
			bool across = groupStyle == PanelGroupStyle.VerticalTiles;
			int total = across ? r.Width : r.Height;
			int fixedSum = 0, share = 0, last = -1;
			for (int i = 0; i < Panels.Count; i++)
			{
				if (IsFixed(Panels[i])) fixedSum += Panels[i].TileSize;
				else { share += Tile(Panels[i]); last = i; }
			}
			int rest = Math.Max(0, total - fixedSum), pos = 0, given = 0;
			for (int i = 0; i < Panels.Count; i++)
			{
				UIPanelBase p = Panels[i];
				int len = IsFixed(p) ? p.TileSize
					: i == last ? rest - given
					: share > 0 ? rest * Tile(p) / share : 0;
				if (!IsFixed(p)) given += len;
				if (across) p.SetBounds(r.X + pos, r.Y, len, r.Height);
				else p.SetBounds(r.X, r.Y + pos, r.Width, len);
				pos += len;
			}
		}

		private static bool IsFixed(UIPanelBase p) => p is UIPanel u && u.AllowResize == InheritableBoolean.False && p.TileSize > 0;
		private static int Tile(UIPanelBase p) => p.TileSize > 0 ? p.TileSize : 100;
	}
}

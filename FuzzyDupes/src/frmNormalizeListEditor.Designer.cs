namespace FuzzyDupes
{
	partial class frmNormalizeListEditor
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNormalizeListEditor));
			this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanel3 = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanel5 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel5Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.grdFormats = new Janus.Windows.GridEX.GridEX();
			this.uiPanel6 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel6Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cmdFormatEdit = new Janus.Windows.EditControls.UIButton();
			this.cmdFormatDelete = new Janus.Windows.EditControls.UIButton();
			this.cmdFormatNew = new Janus.Windows.EditControls.UIButton();
			this.uiPanel2 = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.pnlDescription = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlDescriptionContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.txtDescription = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiPanelInheritContainer = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.pnlInherits1 = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlInherits1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cboInherits1 = new Janus.Windows.EditControls.UIComboBox();
			this.pnlInherits2 = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlInherits2Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cboInherits2 = new Janus.Windows.EditControls.UIComboBox();
			this.pnlInherits3 = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlInherits3Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cboInherits3 = new Janus.Windows.EditControls.UIComboBox();
			this.pnlRight = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlRightContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.lblNoEdit = new System.Windows.Forms.Label();
			this.grdRules = new Janus.Windows.GridEX.GridEX();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.Toolbar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.mnuDeleteRule = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteRule");
			this.mnuMoveUp = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveUp");
			this.mnuMoveDown = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveDown");
			this.mnuInsertRule = new Janus.Windows.UI.CommandBars.UICommand("mnuInsertRule");
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.mnuInsertRule1 = new Janus.Windows.UI.CommandBars.UICommand("mnuInsertRule");
			this.mnuDeleteRule1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteRule");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveUp");
			this.mnuMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveDown");
			this.pnlButtons = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlButtonsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.timer_seek = new System.Windows.Forms.Timer(this.components);
			this.timer_load = new System.Windows.Forms.Timer(this.components);
			this.timer_SeekRule = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			this.uiPanel0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
			this.uiPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).BeginInit();
			this.uiPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel5)).BeginInit();
			this.uiPanel5.SuspendLayout();
			this.uiPanel5Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdFormats)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel6)).BeginInit();
			this.uiPanel6.SuspendLayout();
			this.uiPanel6Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
			this.uiPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlDescription)).BeginInit();
			this.pnlDescription.SuspendLayout();
			this.pnlDescriptionContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelInheritContainer)).BeginInit();
			this.uiPanelInheritContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlInherits1)).BeginInit();
			this.pnlInherits1.SuspendLayout();
			this.pnlInherits1Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlInherits2)).BeginInit();
			this.pnlInherits2.SuspendLayout();
			this.pnlInherits2Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlInherits3)).BeginInit();
			this.pnlInherits3.SuspendLayout();
			this.pnlInherits3Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlRight)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlRightContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdRules)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.pnlButtonsContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiStatusBar1
			// 
			resources.ApplyResources(this.uiStatusBar1, "uiStatusBar1");
			this.uiStatusBar1.Name = "uiStatusBar1";
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.None;
			this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
			this.uiPanelManager1.DefaultPanelSettings.CloseButtonVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CloseButtonVisible")));
			this.uiPanelManager1.DefaultPanelSettings.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.Window;
			this.uiPanel0.Id = new System.Guid("68efb2ea-0279-433f-8bbe-da04862f6253");
			this.uiPanel0.StaticGroup = true;
			this.uiPanel1.Id = new System.Guid("85290948-c408-4341-8bc8-2502e5cad3e4");
			this.uiPanel1.StaticGroup = true;
			this.uiPanel3.Id = new System.Guid("00585bf3-9865-457b-9c94-d183d4518e42");
			this.uiPanel3.StaticGroup = true;
			this.uiPanel5.Id = new System.Guid("6137cd77-ecd5-4e01-9cb5-f8b2de1796ca");
			this.uiPanel3.Panels.Add(this.uiPanel5);
			this.uiPanel6.Id = new System.Guid("ae8a2f79-98fa-432c-be4d-c7159fd375f4");
			this.uiPanel3.Panels.Add(this.uiPanel6);
			this.uiPanel1.Panels.Add(this.uiPanel3);
			this.uiPanel2.Id = new System.Guid("03bc6f17-a14d-444d-aa94-287aa4f26b96");
			this.uiPanel2.StaticGroup = true;
			this.pnlDescription.Id = new System.Guid("4c6262db-f0e1-460a-a963-836bc5fc6f62");
			this.uiPanel2.Panels.Add(this.pnlDescription);
			this.uiPanelInheritContainer.Id = new System.Guid("1ff8f093-0f7e-4370-962c-280cd6850624");
			this.uiPanelInheritContainer.StaticGroup = true;
			this.pnlInherits1.Id = new System.Guid("31012028-d44a-4141-a6f7-23f20f3c719a");
			this.uiPanelInheritContainer.Panels.Add(this.pnlInherits1);
			this.pnlInherits2.Id = new System.Guid("12520a38-21d5-48d2-abf7-e9ecf85a9de3");
			this.uiPanelInheritContainer.Panels.Add(this.pnlInherits2);
			this.pnlInherits3.Id = new System.Guid("d557a153-6e43-4805-a286-befae40b71ef");
			this.uiPanelInheritContainer.Panels.Add(this.pnlInherits3);
			this.uiPanel2.Panels.Add(this.uiPanelInheritContainer);
			this.pnlRight.Id = new System.Guid("8fc431f8-d5d2-4bbd-bc32-2b7b0b9bf3e3");
			this.uiPanel2.Panels.Add(this.pnlRight);
			this.uiPanel1.Panels.Add(this.uiPanel2);
			this.uiPanel0.Panels.Add(this.uiPanel1);
			this.pnlButtons.Id = new System.Guid("9e1a0af2-3e43-4f06-a2e8-de2943abb5fb");
			this.uiPanel0.Panels.Add(this.pnlButtons);
			this.uiPanelManager1.Panels.Add(this.uiPanel0);
			// 
			// Design Time Panel Info:
			// 
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("68efb2ea-0279-433f-8bbe-da04862f6253"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(599, 436), true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("85290948-c408-4341-8bc8-2502e5cad3e4"), new System.Guid("68efb2ea-0279-433f-8bbe-da04862f6253"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, 396, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("00585bf3-9865-457b-9c94-d183d4518e42"), new System.Guid("85290948-c408-4341-8bc8-2502e5cad3e4"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, 200, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("6137cd77-ecd5-4e01-9cb5-f8b2de1796ca"), new System.Guid("00585bf3-9865-457b-9c94-d183d4518e42"), 294, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("ae8a2f79-98fa-432c-be4d-c7159fd375f4"), new System.Guid("00585bf3-9865-457b-9c94-d183d4518e42"), 38, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("03bc6f17-a14d-444d-aa94-287aa4f26b96"), new System.Guid("85290948-c408-4341-8bc8-2502e5cad3e4"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, 395, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("4c6262db-f0e1-460a-a963-836bc5fc6f62"), new System.Guid("03bc6f17-a14d-444d-aa94-287aa4f26b96"), 72, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("1ff8f093-0f7e-4370-962c-280cd6850624"), new System.Guid("03bc6f17-a14d-444d-aa94-287aa4f26b96"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, 44, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("31012028-d44a-4141-a6f7-23f20f3c719a"), new System.Guid("1ff8f093-0f7e-4370-962c-280cd6850624"), 132, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("12520a38-21d5-48d2-abf7-e9ecf85a9de3"), new System.Guid("1ff8f093-0f7e-4370-962c-280cd6850624"), 132, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("d557a153-6e43-4805-a286-befae40b71ef"), new System.Guid("1ff8f093-0f7e-4370-962c-280cd6850624"), 131, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("8fc431f8-d5d2-4bbd-bc32-2b7b0b9bf3e3"), new System.Guid("03bc6f17-a14d-444d-aa94-287aa4f26b96"), 275, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("9e1a0af2-3e43-4f06-a2e8-de2943abb5fb"), new System.Guid("68efb2ea-0279-433f-8bbe-da04862f6253"), 36, true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("68efb2ea-0279-433f-8bbe-da04862f6253"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("85290948-c408-4341-8bc8-2502e5cad3e4"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("00585bf3-9865-457b-9c94-d183d4518e42"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("6137cd77-ecd5-4e01-9cb5-f8b2de1796ca"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("ae8a2f79-98fa-432c-be4d-c7159fd375f4"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8fc431f8-d5d2-4bbd-bc32-2b7b0b9bf3e3"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("9e1a0af2-3e43-4f06-a2e8-de2943abb5fb"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("03bc6f17-a14d-444d-aa94-287aa4f26b96"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4c6262db-f0e1-460a-a963-836bc5fc6f62"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("1ff8f093-0f7e-4370-962c-280cd6850624"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("31012028-d44a-4141-a6f7-23f20f3c719a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("12520a38-21d5-48d2-abf7-e9ecf85a9de3"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("d557a153-6e43-4805-a286-befae40b71ef"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			// 
			// uiPanel0
			// 
			resources.ApplyResources(this.uiPanel0, "uiPanel0");
			this.uiPanel0.Name = "uiPanel0";
			// 
			// uiPanel1
			// 
			this.uiPanel1.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles;
			resources.ApplyResources(this.uiPanel1, "uiPanel1");
			this.uiPanel1.Name = "uiPanel1";
			// 
			// uiPanel3
			// 
			resources.ApplyResources(this.uiPanel3, "uiPanel3");
			this.uiPanel3.Name = "uiPanel3";
			// 
			// uiPanel5
			// 
			this.uiPanel5.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			this.uiPanel5.InnerContainer = this.uiPanel5Container;
			resources.ApplyResources(this.uiPanel5, "uiPanel5");
			this.uiPanel5.Name = "uiPanel5";
			// 
			// uiPanel5Container
			// 
			this.uiPanel5Container.Controls.Add(this.grdFormats);
			resources.ApplyResources(this.uiPanel5Container, "uiPanel5Container");
			this.uiPanel5Container.Name = "uiPanel5Container";
			// 
			// grdFormats
			// 
			this.grdFormats.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grdFormats.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grdFormats.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
			this.grdFormats.ColumnAutoResize = true;
			this.grdFormats.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grdFormats.ColumnSetHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			resources.ApplyResources(this.grdFormats, "grdFormats");
			this.grdFormats.GroupByBoxVisible = false;
			this.grdFormats.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.grdFormats.Name = "grdFormats";
			this.grdFormats.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.grdFormats.DeletingRecords += new System.ComponentModel.CancelEventHandler(this.grdFormats_DeletingRecords);
			this.grdFormats.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.grdFormats_RowDoubleClick);
			this.grdFormats.SelectionChanged += new System.EventHandler(this.grdFormats_SelectionChanged);
			// 
			// uiPanel6
			// 
			this.uiPanel6.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel6.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel6.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel6.InnerContainer = this.uiPanel6Container;
			resources.ApplyResources(this.uiPanel6, "uiPanel6");
			this.uiPanel6.Name = "uiPanel6";
			// 
			// uiPanel6Container
			// 
			this.uiPanel6Container.Controls.Add(this.cmdFormatEdit);
			this.uiPanel6Container.Controls.Add(this.cmdFormatDelete);
			this.uiPanel6Container.Controls.Add(this.cmdFormatNew);
			resources.ApplyResources(this.uiPanel6Container, "uiPanel6Container");
			this.uiPanel6Container.Name = "uiPanel6Container";
			// 
			// cmdFormatEdit
			// 
			resources.ApplyResources(this.cmdFormatEdit, "cmdFormatEdit");
			this.cmdFormatEdit.Name = "cmdFormatEdit";
			this.cmdFormatEdit.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdFormatEdit.Click += new System.EventHandler(this.cmdFormatEdit_Click);
			// 
			// cmdFormatDelete
			// 
			resources.ApplyResources(this.cmdFormatDelete, "cmdFormatDelete");
			this.cmdFormatDelete.Name = "cmdFormatDelete";
			this.cmdFormatDelete.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdFormatDelete.Click += new System.EventHandler(this.cmdFormatDelete_Click);
			// 
			// cmdFormatNew
			// 
			resources.ApplyResources(this.cmdFormatNew, "cmdFormatNew");
			this.cmdFormatNew.Name = "cmdFormatNew";
			this.cmdFormatNew.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdFormatNew.Click += new System.EventHandler(this.cmdFormatNew_Click);
			// 
			// uiPanel2
			// 
			resources.ApplyResources(this.uiPanel2, "uiPanel2");
			this.uiPanel2.Name = "uiPanel2";
			// 
			// pnlDescription
			// 
			this.pnlDescription.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			this.pnlDescription.InnerContainer = this.pnlDescriptionContainer;
			resources.ApplyResources(this.pnlDescription, "pnlDescription");
			this.pnlDescription.Name = "pnlDescription";
			// 
			// pnlDescriptionContainer
			// 
			this.pnlDescriptionContainer.Controls.Add(this.txtDescription);
			resources.ApplyResources(this.pnlDescriptionContainer, "pnlDescriptionContainer");
			this.pnlDescriptionContainer.Name = "pnlDescriptionContainer";
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
			// 
			// uiPanelInheritContainer
			// 
			this.uiPanelInheritContainer.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles;
			resources.ApplyResources(this.uiPanelInheritContainer, "uiPanelInheritContainer");
			this.uiPanelInheritContainer.Name = "uiPanelInheritContainer";
			// 
			// pnlInherits1
			// 
			this.pnlInherits1.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			this.pnlInherits1.InnerContainer = this.pnlInherits1Container;
			resources.ApplyResources(this.pnlInherits1, "pnlInherits1");
			this.pnlInherits1.Name = "pnlInherits1";
			// 
			// pnlInherits1Container
			// 
			this.pnlInherits1Container.Controls.Add(this.cboInherits1);
			resources.ApplyResources(this.pnlInherits1Container, "pnlInherits1Container");
			this.pnlInherits1Container.Name = "pnlInherits1Container";
			// 
			// cboInherits1
			// 
			this.cboInherits1.BorderStyle = Janus.Windows.UI.BorderStyle.None;
			this.cboInherits1.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboInherits1, "cboInherits1");
			this.cboInherits1.Name = "cboInherits1";
			this.cboInherits1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cboInherits1.SelectedIndexChanged += new System.EventHandler(this.cboInherits1_SelectedIndexChanged);
			// 
			// pnlInherits2
			// 
			this.pnlInherits2.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			this.pnlInherits2.InnerContainer = this.pnlInherits2Container;
			resources.ApplyResources(this.pnlInherits2, "pnlInherits2");
			this.pnlInherits2.Name = "pnlInherits2";
			// 
			// pnlInherits2Container
			// 
			this.pnlInherits2Container.Controls.Add(this.cboInherits2);
			resources.ApplyResources(this.pnlInherits2Container, "pnlInherits2Container");
			this.pnlInherits2Container.Name = "pnlInherits2Container";
			// 
			// cboInherits2
			// 
			this.cboInherits2.BorderStyle = Janus.Windows.UI.BorderStyle.None;
			this.cboInherits2.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboInherits2, "cboInherits2");
			this.cboInherits2.Name = "cboInherits2";
			this.cboInherits2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cboInherits2.SelectedIndexChanged += new System.EventHandler(this.cboInherits2_SelectedIndexChanged);
			// 
			// pnlInherits3
			// 
			this.pnlInherits3.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			this.pnlInherits3.InnerContainer = this.pnlInherits3Container;
			resources.ApplyResources(this.pnlInherits3, "pnlInherits3");
			this.pnlInherits3.Name = "pnlInherits3";
			// 
			// pnlInherits3Container
			// 
			this.pnlInherits3Container.Controls.Add(this.cboInherits3);
			resources.ApplyResources(this.pnlInherits3Container, "pnlInherits3Container");
			this.pnlInherits3Container.Name = "pnlInherits3Container";
			// 
			// cboInherits3
			// 
			this.cboInherits3.BorderStyle = Janus.Windows.UI.BorderStyle.None;
			this.cboInherits3.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboInherits3, "cboInherits3");
			this.cboInherits3.Name = "cboInherits3";
			this.cboInherits3.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cboInherits3.SelectedIndexChanged += new System.EventHandler(this.cboInherits3_SelectedIndexChanged);
			// 
			// pnlRight
			// 
			this.pnlRight.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			this.pnlRight.InnerContainer = this.pnlRightContainer;
			resources.ApplyResources(this.pnlRight, "pnlRight");
			this.pnlRight.Name = "pnlRight";
			// 
			// pnlRightContainer
			// 
			this.pnlRightContainer.Controls.Add(this.lblNoEdit);
			this.pnlRightContainer.Controls.Add(this.grdRules);
			this.pnlRightContainer.Controls.Add(this.TopRebar1);
			resources.ApplyResources(this.pnlRightContainer, "pnlRightContainer");
			this.pnlRightContainer.Name = "pnlRightContainer";
			// 
			// lblNoEdit
			// 
			this.lblNoEdit.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblNoEdit, "lblNoEdit");
			this.lblNoEdit.Name = "lblNoEdit";
			this.lblNoEdit.UseMnemonic = false;
			// 
			// grdRules
			// 
			this.grdRules.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grdRules.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grdRules.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
			resources.ApplyResources(this.grdRules, "grdRules");
			this.grdRules.GroupByBoxVisible = false;
			this.grdRules.Name = "grdRules";
			this.grdRules.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grdRules.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grdRules.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.grdRules.CurrentCellChanging += new Janus.Windows.GridEX.CurrentCellChangingEventHandler(this.grdRules_CurrentCellChanging);
			this.grdRules.DeletingRecords += new System.ComponentModel.CancelEventHandler(this.grdRules_DeletingRecords);
			this.grdRules.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grdRules_CellEdited);
			this.grdRules.AddingRecord += new System.ComponentModel.CancelEventHandler(this.grdRules_AddingRecord);
			this.grdRules.CurrentCellChanged += new System.EventHandler(this.grdRules_CurrentCellChanged);
			this.grdRules.SelectionChanged += new System.EventHandler(this.grdRules_SelectionChanged);
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.Toolbar1});
			this.TopRebar1.CommandManager = this.uiCommandManager1;
			this.TopRebar1.Controls.Add(this.Toolbar1);
			resources.ApplyResources(this.TopRebar1, "TopRebar1");
			this.TopRebar1.Name = "TopRebar1";
			// 
			// Toolbar1
			// 
			this.Toolbar1.CommandManager = this.uiCommandManager1;
			this.Toolbar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuInsertRule1,
            this.mnuDeleteRule1,
            this.Separator1,
            this.mnuMoveUp1,
            this.mnuMoveDown1});
			this.Toolbar1.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
			this.Toolbar1.FullRow = true;
			this.Toolbar1.Key = "Toolbar1";
			resources.ApplyResources(this.Toolbar1, "Toolbar1");
			this.Toolbar1.Name = "Toolbar1";
			// 
			// uiCommandManager1
			// 
			this.uiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.BottomRebar = this.BottomRebar1;
			this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.Toolbar1});
			this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuDeleteRule,
            this.mnuMoveUp,
            this.mnuMoveDown,
            this.mnuInsertRule});
			this.uiCommandManager1.ContainerControl = this.pnlRightContainer;
			this.uiCommandManager1.Id = new System.Guid("667fd9b9-210e-4669-b9c1-68af96818abd");
			this.uiCommandManager1.ImageList = this.imageList1;
			this.uiCommandManager1.LeftRebar = this.LeftRebar1;
			resources.ApplyResources(this.uiCommandManager1, "uiCommandManager1");
			this.uiCommandManager1.RightRebar = this.RightRebar1;
			this.uiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.TopRebar = this.TopRebar1;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.uiCommandManager1;
			resources.ApplyResources(this.BottomRebar1, "BottomRebar1");
			this.BottomRebar1.Name = "BottomRebar1";
			// 
			// mnuDeleteRule
			// 
			resources.ApplyResources(this.mnuDeleteRule, "mnuDeleteRule");
			this.mnuDeleteRule.Key = "mnuDeleteRule";
			this.mnuDeleteRule.Name = "mnuDeleteRule";
			this.mnuDeleteRule.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDeleteRule_Click);
			// 
			// mnuMoveUp
			// 
			resources.ApplyResources(this.mnuMoveUp, "mnuMoveUp");
			this.mnuMoveUp.Key = "mnuMoveUp";
			this.mnuMoveUp.Name = "mnuMoveUp";
			this.mnuMoveUp.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMoveUp_Click);
			// 
			// mnuMoveDown
			// 
			resources.ApplyResources(this.mnuMoveDown, "mnuMoveDown");
			this.mnuMoveDown.Key = "mnuMoveDown";
			this.mnuMoveDown.Name = "mnuMoveDown";
			this.mnuMoveDown.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMoveDown_Click);
			// 
			// mnuInsertRule
			// 
			resources.ApplyResources(this.mnuInsertRule, "mnuInsertRule");
			this.mnuInsertRule.Key = "mnuInsertRule";
			this.mnuInsertRule.Name = "mnuInsertRule";
			this.mnuInsertRule.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuInsertRule_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "RemoveRow.ico");
			this.imageList1.Images.SetKeyName(1, "up.ico");
			this.imageList1.Images.SetKeyName(2, "down.ico");
			this.imageList1.Images.SetKeyName(3, "InsertRow.ico");
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.uiCommandManager1;
			resources.ApplyResources(this.LeftRebar1, "LeftRebar1");
			this.LeftRebar1.Name = "LeftRebar1";
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.uiCommandManager1;
			resources.ApplyResources(this.RightRebar1, "RightRebar1");
			this.RightRebar1.Name = "RightRebar1";
			// 
			// mnuInsertRule1
			// 
			this.mnuInsertRule1.Key = "mnuInsertRule";
			this.mnuInsertRule1.Name = "mnuInsertRule1";
			// 
			// mnuDeleteRule1
			// 
			this.mnuDeleteRule1.Key = "mnuDeleteRule";
			this.mnuDeleteRule1.Name = "mnuDeleteRule1";
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator1.Key = "Separator";
			this.Separator1.Name = "Separator1";
			// 
			// mnuMoveUp1
			// 
			this.mnuMoveUp1.Key = "mnuMoveUp";
			this.mnuMoveUp1.Name = "mnuMoveUp1";
			// 
			// mnuMoveDown1
			// 
			this.mnuMoveDown1.Key = "mnuMoveDown";
			this.mnuMoveDown1.Name = "mnuMoveDown1";
			// 
			// pnlButtons
			// 
			this.pnlButtons.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			this.pnlButtons.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			this.pnlButtons.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			this.pnlButtons.InnerContainer = this.pnlButtonsContainer;
			resources.ApplyResources(this.pnlButtons, "pnlButtons");
			this.pnlButtons.Name = "pnlButtons";
			// 
			// pnlButtonsContainer
			// 
			this.pnlButtonsContainer.Controls.Add(this.cmdHelp);
			this.pnlButtonsContainer.Controls.Add(this.cmdCancel);
			this.pnlButtonsContainer.Controls.Add(this.cmdOK);
			resources.ApplyResources(this.pnlButtonsContainer, "pnlButtonsContainer");
			this.pnlButtonsContainer.Name = "pnlButtonsContainer";
			// 
			// cmdHelp
			// 
			resources.ApplyResources(this.cmdHelp, "cmdHelp");
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// timer_seek
			// 
			this.timer_seek.Tick += new System.EventHandler(this.timer_seek_Tick);
			// 
			// timer_load
			// 
			this.timer_load.Tick += new System.EventHandler(this.timer_load_Tick);
			// 
			// timer_SeekRule
			// 
			this.timer_SeekRule.Interval = 50;
			this.timer_SeekRule.Tick += new System.EventHandler(this.timer_SeekRule_Tick);
			// 
			// frmNormalizeListEditor
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.uiPanel0);
			this.Controls.Add(this.uiStatusBar1);
			this.MinimizeBox = false;
			this.Name = "frmNormalizeListEditor";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmNormalizeListEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
			this.uiPanel0.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
			this.uiPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).EndInit();
			this.uiPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel5)).EndInit();
			this.uiPanel5.ResumeLayout(false);
			this.uiPanel5Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdFormats)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel6)).EndInit();
			this.uiPanel6.ResumeLayout(false);
			this.uiPanel6Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
			this.uiPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlDescription)).EndInit();
			this.pnlDescription.ResumeLayout(false);
			this.pnlDescriptionContainer.ResumeLayout(false);
			this.pnlDescriptionContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelInheritContainer)).EndInit();
			this.uiPanelInheritContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlInherits1)).EndInit();
			this.pnlInherits1.ResumeLayout(false);
			this.pnlInherits1Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlInherits2)).EndInit();
			this.pnlInherits2.ResumeLayout(false);
			this.pnlInherits2Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlInherits3)).EndInit();
			this.pnlInherits3.ResumeLayout(false);
			this.pnlInherits3Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlRight)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlRightContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdRules)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.pnlButtonsContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel1;
		private Janus.Windows.UI.Dock.UIPanel pnlButtons;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlButtonsContainer;
		private Janus.Windows.UI.Dock.UIPanel pnlRight;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlRightContainer;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel3;
		private Janus.Windows.UI.Dock.UIPanel uiPanel5;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel5Container;
		private Janus.Windows.UI.Dock.UIPanel uiPanel6;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel6Container;
		private Janus.Windows.GridEX.GridEX grdRules;
		private Janus.Windows.GridEX.GridEX grdFormats;
		private Janus.Windows.EditControls.UIButton cmdHelp;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIButton cmdFormatEdit;
		private Janus.Windows.EditControls.UIButton cmdFormatDelete;
		private Janus.Windows.EditControls.UIButton cmdFormatNew;
		private System.Windows.Forms.Timer timer_seek;
		private System.Windows.Forms.Label lblNoEdit;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel2;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanelInheritContainer;
		private Janus.Windows.UI.Dock.UIPanel pnlInherits1;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlInherits1Container;
		private Janus.Windows.UI.Dock.UIPanel pnlInherits2;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlInherits2Container;
		private Janus.Windows.UI.Dock.UIPanel pnlInherits3;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlInherits3Container;
		private Janus.Windows.EditControls.UIComboBox cboInherits1;
		private Janus.Windows.EditControls.UIComboBox cboInherits2;
		private Janus.Windows.EditControls.UIComboBox cboInherits3;
		private Janus.Windows.UI.Dock.UIPanel pnlDescription;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlDescriptionContainer;
		private Janus.Windows.GridEX.EditControls.EditBox txtDescription;
		private System.Windows.Forms.Timer timer_load;
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private System.Windows.Forms.ImageList imageList1;
		private Janus.Windows.UI.CommandBars.UICommandBar Toolbar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteRule;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveUp;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveDown;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuInsertRule;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteRule1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveUp1;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveDown1;
		private Janus.Windows.UI.CommandBars.UICommand mnuInsertRule1;
		private System.Windows.Forms.Timer timer_SeekRule;
	}
}

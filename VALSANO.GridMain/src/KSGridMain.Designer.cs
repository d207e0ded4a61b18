namespace VALSANO.GridMain;

partial class KSGridMain {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KSGridMain));
        this.pnlTitle = new System.Windows.Forms.Panel();
        this.lblTitle3 = new System.Windows.Forms.Label();
        this.lblTitle2 = new System.Windows.Forms.Label();
        this.lblTitle = new System.Windows.Forms.Label();
        this.pnlToolBar = new System.Windows.Forms.Panel();
        this.ToolBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
        this.cmdRequery = new Janus.Windows.UI.CommandBars.UICommand("cmdRequery");
        this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator5");
        this.cmdEditRecord = new Janus.Windows.UI.CommandBars.UICommand("cmdEditRecord");
        this.cmdNewRecord = new Janus.Windows.UI.CommandBars.UICommand("cmdNewRecord");
        this.cmdEditGrid = new Janus.Windows.UI.CommandBars.UICommand("cmdEditGrid");
        this.cmdDeleteRecord = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteRecord");
        this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator2");
        this.cmdSearch = new Janus.Windows.UI.CommandBars.UICommand("cmdSearch");
        this.cmdFilter = new Janus.Windows.UI.CommandBars.UICommand("cmdFilter");
        this.lblMaxRecords = new System.Windows.Forms.Label();
        this.cboMaxRecords = new System.Windows.Forms.ComboBox();
        this.GRD = new Janus.Windows.GridEX.GridEX();
        ((System.ComponentModel.ISupportInitialize)(this.ToolBar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.GRD)).BeginInit();
        this.pnlTitle.SuspendLayout();
        this.pnlToolBar.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlTitle
        // 
        this.pnlTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
        this.pnlTitle.Controls.Add(this.lblTitle3);
        this.pnlTitle.Controls.Add(this.lblTitle2);
        this.pnlTitle.Controls.Add(this.lblTitle);
        this.pnlTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        resources.ApplyResources(this.pnlTitle, "pnlTitle");
        this.pnlTitle.Name = "pnlTitle";
        // 
        // lblTitle3
        // 
        resources.ApplyResources(this.lblTitle3, "lblTitle3");
        this.lblTitle3.Name = "lblTitle3";
        this.lblTitle3.UseMnemonic = false;
        // 
        // lblTitle2
        // 
        resources.ApplyResources(this.lblTitle2, "lblTitle2");
        this.lblTitle2.Name = "lblTitle2";
        this.lblTitle2.UseMnemonic = false;
        // 
        // lblTitle
        // 
        resources.ApplyResources(this.lblTitle, "lblTitle");
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.UseMnemonic = false;
        // 
        // pnlToolBar
        // 
        this.pnlToolBar.Controls.Add(this.ToolBar1);
        this.pnlToolBar.Controls.Add(this.lblMaxRecords);
        this.pnlToolBar.Controls.Add(this.cboMaxRecords);
        resources.ApplyResources(this.pnlToolBar, "pnlToolBar");
        this.pnlToolBar.Name = "pnlToolBar";
        // 
        // ToolBar1
        // 
        this.ToolBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdRequery,
            this.Separator5,
            this.cmdEditRecord,
            this.cmdNewRecord,
            this.cmdEditGrid,
            this.cmdDeleteRecord,
            this.Separator2,
            this.cmdSearch,
            this.cmdFilter});
        resources.ApplyResources(this.ToolBar1, "ToolBar1");
        this.ToolBar1.Key = "ToolBar1";
        this.ToolBar1.Name = "ToolBar1";
        this.ToolBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
        this.ToolBar1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.ToolBar1_CommandClick);
        // 
        // cmdRequery
        // 
        resources.ApplyResources(this.cmdRequery, "cmdRequery");
        this.cmdRequery.Name = "cmdRequery";
        // 
        // Separator5
        // 
        this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
        this.Separator5.Name = "Separator5";
        // 
        // cmdEditRecord
        // 
        resources.ApplyResources(this.cmdEditRecord, "cmdEditRecord");
        this.cmdEditRecord.Name = "cmdEditRecord";
        // 
        // cmdNewRecord
        // 
        resources.ApplyResources(this.cmdNewRecord, "cmdNewRecord");
        this.cmdNewRecord.Name = "cmdNewRecord";
        // 
        // cmdEditGrid
        // 
        resources.ApplyResources(this.cmdEditGrid, "cmdEditGrid");
        this.cmdEditGrid.Name = "cmdEditGrid";
        // 
        // cmdDeleteRecord
        // 
        resources.ApplyResources(this.cmdDeleteRecord, "cmdDeleteRecord");
        this.cmdDeleteRecord.Name = "cmdDeleteRecord";
        // 
        // Separator2
        // 
        this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
        this.Separator2.Name = "Separator2";
        // 
        // cmdSearch
        // 
        resources.ApplyResources(this.cmdSearch, "cmdSearch");
        this.cmdSearch.Name = "cmdSearch";
        // 
        // cmdFilter
        // 
        resources.ApplyResources(this.cmdFilter, "cmdFilter");
        this.cmdFilter.Name = "cmdFilter";
        this.cmdFilter.Visible = Janus.Windows.UI.InheritableBoolean.False;
        // 
        // lblMaxRecords
        // 
        resources.ApplyResources(this.lblMaxRecords, "lblMaxRecords");
        this.lblMaxRecords.Name = "lblMaxRecords";
        // 
        // cboMaxRecords
        // 
        this.cboMaxRecords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboMaxRecords.Items.AddRange(new object[] {
            "0",
            "100",
            "1000",
            "10000",
            "100000"});
        resources.ApplyResources(this.cboMaxRecords, "cboMaxRecords");
        this.cboMaxRecords.Name = "cboMaxRecords";
        this.cboMaxRecords.SelectionChangeCommitted += new System.EventHandler(this.cboMaxRecords_SelectionChangeCommitted);
        // 
        // GRD
        // 
        this.GRD.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
        this.GRD.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
        this.GRD.GroupByBoxVisible = false;
        resources.ApplyResources(this.GRD, "GRD");
        this.GRD.Name = "GRD";
        this.GRD.DeletingRecords += new System.ComponentModel.CancelEventHandler(this.GRD_DeletingRecords);
        this.GRD.SelectionChanged += new System.EventHandler(this.GRD_SelectionChanged);
        this.GRD.Enter += new System.EventHandler(this.GRD_SelectionChanged);
        this.GRD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GRD_MouseUp);
        // 
        // KSGridMain
        // 
        this.Controls.Add(this.GRD);
        this.Controls.Add(this.pnlToolBar);
        this.Controls.Add(this.pnlTitle);
        resources.ApplyResources(this, "$this");
        this.Name = "KSGridMain";
        ((System.ComponentModel.ISupportInitialize)(this.ToolBar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.GRD)).EndInit();
        this.pnlTitle.ResumeLayout(false);
        this.pnlTitle.PerformLayout();
        this.pnlToolBar.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel pnlTitle;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblTitle2;
    private System.Windows.Forms.Label lblTitle3;
    private System.Windows.Forms.Panel pnlToolBar;
    public Janus.Windows.UI.CommandBars.UICommandBar ToolBar1;
    private Janus.Windows.UI.CommandBars.UICommand cmdRequery;
    private Janus.Windows.UI.CommandBars.UICommand Separator5;
    private Janus.Windows.UI.CommandBars.UICommand cmdEditRecord;
    private Janus.Windows.UI.CommandBars.UICommand cmdNewRecord;
    private Janus.Windows.UI.CommandBars.UICommand cmdEditGrid;
    private Janus.Windows.UI.CommandBars.UICommand cmdDeleteRecord;
    private Janus.Windows.UI.CommandBars.UICommand Separator2;
    private Janus.Windows.UI.CommandBars.UICommand cmdSearch;
    public Janus.Windows.UI.CommandBars.UICommand cmdFilter;
    private System.Windows.Forms.Label lblMaxRecords;
    private System.Windows.Forms.ComboBox cboMaxRecords;
    public Janus.Windows.GridEX.GridEX GRD;
}

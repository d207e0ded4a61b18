namespace VALSANO.GridMain;

partial class frmGridColumns {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridColumns));
        this.lstColumns = new System.Windows.Forms.CheckedListBox();
        this.cmdOK = new Janus.Windows.EditControls.UIButton();
        this.cmdCancel = new Janus.Windows.EditControls.UIButton();
        this.SuspendLayout();
        // 
        // lstColumns
        // 
        this.lstColumns.CheckOnClick = true;
        resources.ApplyResources(this.lstColumns, "lstColumns");
        this.lstColumns.Name = "lstColumns";
        // 
        // cmdOK
        // 
        resources.ApplyResources(this.cmdOK, "cmdOK");
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.cmdCancel, "cmdCancel");
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // frmGridColumns
        // 
        this.AcceptButton = this.cmdOK;
        resources.ApplyResources(this, "$this");
        this.CancelButton = this.cmdCancel;
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.lstColumns);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmGridColumns";
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
    }

    internal System.Windows.Forms.CheckedListBox lstColumns;
    internal Janus.Windows.EditControls.UIButton cmdOK;
    internal Janus.Windows.EditControls.UIButton cmdCancel;
}

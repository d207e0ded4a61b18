namespace VALSANO.UniversalDB
{
	partial class frmCSV
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCSV));
			this.lblFilename = new System.Windows.Forms.Label();
			this.grpOptions = new Janus.Windows.EditControls.UIGroupBox();
			this.lblDelimiter = new System.Windows.Forms.Label();
			this.cboDelimiter = new Janus.Windows.EditControls.UIComboBox();
			this.lblTextMarker = new System.Windows.Forms.Label();
			this.cboTextMarker = new Janus.Windows.EditControls.UIComboBox();
			this.lblDecimalMarker = new System.Windows.Forms.Label();
			this.cboDecimalMarker = new Janus.Windows.EditControls.UIComboBox();
			this.chkColumnHeaders = new Janus.Windows.EditControls.UICheckBox();
			this.chkConvertFromAscii = new Janus.Windows.EditControls.UICheckBox();
			this.lblPreview = new System.Windows.Forms.Label();
			this.lvPreview = new System.Windows.Forms.ListView();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.grpOptions)).BeginInit();
			this.grpOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFilename
			// 
			resources.ApplyResources(this.lblFilename, "lblFilename");
			this.lblFilename.AutoEllipsis = true;
			this.lblFilename.Name = "lblFilename";
			// 
			// grpOptions
			// 
			this.grpOptions.Controls.Add(this.lblDelimiter);
			this.grpOptions.Controls.Add(this.cboDelimiter);
			this.grpOptions.Controls.Add(this.lblTextMarker);
			this.grpOptions.Controls.Add(this.cboTextMarker);
			this.grpOptions.Controls.Add(this.lblDecimalMarker);
			this.grpOptions.Controls.Add(this.cboDecimalMarker);
			this.grpOptions.Controls.Add(this.chkColumnHeaders);
			this.grpOptions.Controls.Add(this.chkConvertFromAscii);
			resources.ApplyResources(this.grpOptions, "grpOptions");
			this.grpOptions.Name = "grpOptions";
			// 
			// lblDelimiter
			// 
			resources.ApplyResources(this.lblDelimiter, "lblDelimiter");
			this.lblDelimiter.Name = "lblDelimiter";
			// 
			// cboDelimiter
			// 
			this.cboDelimiter.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDelimiter, "cboDelimiter");
			this.cboDelimiter.Name = "cboDelimiter";
			this.cboDelimiter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cboDelimiter.SelectedIndexChanged += new System.EventHandler(this.Options_Changed);
			// 
			// lblTextMarker
			// 
			resources.ApplyResources(this.lblTextMarker, "lblTextMarker");
			this.lblTextMarker.Name = "lblTextMarker";
			// 
			// cboTextMarker
			// 
			this.cboTextMarker.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboTextMarker, "cboTextMarker");
			this.cboTextMarker.Name = "cboTextMarker";
			this.cboTextMarker.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cboTextMarker.SelectedIndexChanged += new System.EventHandler(this.Options_Changed);
			// 
			// lblDecimalMarker
			// 
			resources.ApplyResources(this.lblDecimalMarker, "lblDecimalMarker");
			this.lblDecimalMarker.Name = "lblDecimalMarker";
			// 
			// cboDecimalMarker
			// 
			this.cboDecimalMarker.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDecimalMarker, "cboDecimalMarker");
			this.cboDecimalMarker.Name = "cboDecimalMarker";
			this.cboDecimalMarker.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cboDecimalMarker.SelectedIndexChanged += new System.EventHandler(this.Options_Changed);
			// 
			// chkColumnHeaders
			// 
			resources.ApplyResources(this.chkColumnHeaders, "chkColumnHeaders");
			this.chkColumnHeaders.Name = "chkColumnHeaders";
			this.chkColumnHeaders.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkColumnHeaders.CheckedChanged += new System.EventHandler(this.Options_Changed);
			// 
			// chkConvertFromAscii
			// 
			resources.ApplyResources(this.chkConvertFromAscii, "chkConvertFromAscii");
			this.chkConvertFromAscii.Name = "chkConvertFromAscii";
			this.chkConvertFromAscii.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkConvertFromAscii.CheckedChanged += new System.EventHandler(this.Options_Changed);
			// 
			// lblPreview
			// 
			resources.ApplyResources(this.lblPreview, "lblPreview");
			this.lblPreview.Name = "lblPreview";
			// 
			// lvPreview
			// 
			resources.ApplyResources(this.lvPreview, "lvPreview");
			this.lvPreview.FullRowSelect = true;
			this.lvPreview.GridLines = true;
			this.lvPreview.Name = "lvPreview";
			this.lvPreview.View = System.Windows.Forms.View.Details;
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// frmCSV
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.lblFilename);
			this.Controls.Add(this.grpOptions);
			this.Controls.Add(this.lblPreview);
			this.Controls.Add(this.lvPreview);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCSV";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmCSV_Load);
			((System.ComponentModel.ISupportInitialize)(this.grpOptions)).EndInit();
			this.grpOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblFilename;
		private Janus.Windows.EditControls.UIGroupBox grpOptions;
		private System.Windows.Forms.Label lblDelimiter;
		private Janus.Windows.EditControls.UIComboBox cboDelimiter;
		private System.Windows.Forms.Label lblTextMarker;
		private Janus.Windows.EditControls.UIComboBox cboTextMarker;
		private System.Windows.Forms.Label lblDecimalMarker;
		private Janus.Windows.EditControls.UIComboBox cboDecimalMarker;
		private Janus.Windows.EditControls.UICheckBox chkColumnHeaders;
		private Janus.Windows.EditControls.UICheckBox chkConvertFromAscii;
		private System.Windows.Forms.Label lblPreview;
		private System.Windows.Forms.ListView lvPreview;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIButton cmdCancel;
	}
}

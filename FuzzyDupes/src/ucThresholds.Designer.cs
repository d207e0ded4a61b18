namespace FuzzyDupes
{
	partial class ucThresholds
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucThresholds));
			this.lblThreshold = new System.Windows.Forms.Label();
			this.numThreshold = new System.Windows.Forms.NumericUpDown();
			this.lblClusterThreshold = new System.Windows.Forms.Label();
			this.numClusterThreshold = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numClusterThreshold)).BeginInit();
			this.SuspendLayout();
			// 
			// lblThreshold
			// 
			resources.ApplyResources(this.lblThreshold, "lblThreshold");
			this.lblThreshold.Name = "lblThreshold";
			// 
			// numThreshold
			// 
			resources.ApplyResources(this.numThreshold, "numThreshold");
			this.numThreshold.Name = "numThreshold";
			this.numThreshold.ValueChanged += new System.EventHandler(this.numThreshold_ValueChanged);
			// 
			// lblClusterThreshold
			// 
			resources.ApplyResources(this.lblClusterThreshold, "lblClusterThreshold");
			this.lblClusterThreshold.Name = "lblClusterThreshold";
			// 
			// numClusterThreshold
			// 
			resources.ApplyResources(this.numClusterThreshold, "numClusterThreshold");
			this.numClusterThreshold.Name = "numClusterThreshold";
			this.numClusterThreshold.ValueChanged += new System.EventHandler(this.numClusterThreshold_ValueChanged);
			// 
			// ucThresholds
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numClusterThreshold);
			this.Controls.Add(this.lblClusterThreshold);
			this.Controls.Add(this.numThreshold);
			this.Controls.Add(this.lblThreshold);
			this.Name = "ucThresholds";
			((System.ComponentModel.ISupportInitialize)(this.numThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numClusterThreshold)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblThreshold;
		private System.Windows.Forms.NumericUpDown numThreshold;
		private System.Windows.Forms.Label lblClusterThreshold;
		private System.Windows.Forms.NumericUpDown numClusterThreshold;
	}
}

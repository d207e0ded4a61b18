using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FuzzyDupes
{
	/// <summary>
	/// The two thresholds of a search: Threshold in percent (90) and ClusterThreshold as a fraction
	/// (2/3), shown in percent. Used by the search, match and merge options and the wizard.
	/// </summary>
	public partial class ucThresholds : UserControl
	{
		private double pThreshold = clsProject.DefaultThreshold;
		private double pClusterThreshold = clsProject.DefaultClusterThreshold;
		private bool pDataChanged = false;
		// Set while the values are written to the controls, so that only the user's changes count.
		private bool bSetting = false;

		public ucThresholds()
		{
			InitializeComponent();
			ShowValues();
		}

		public double Threshold
		{
			get { return pThreshold; }
			set
			{
				pThreshold = value;
				ShowValues();
			}
		}

		public double ClusterThreshold
		{
			get { return pClusterThreshold; }
			set
			{
				pClusterThreshold = value;
				ShowValues();
			}
		}

		/// <summary>
		/// True once the user has changed either value.
		/// </summary>
		[Browsable(false)]
		public bool DataChanged
		{
			get { return pDataChanged; }
		}

		public void ResetDataChanged()
		{
			pDataChanged = false;
		}

		private void ShowValues()
		{
			bSetting = true;
			numThreshold.Value = ToControl(numThreshold, pThreshold);
			numClusterThreshold.Value = ToControl(numClusterThreshold, pClusterThreshold * 100);
			bSetting = false;
		}

		private static decimal ToControl(NumericUpDown num, double Value)
		{
			return Math.Min(num.Maximum, Math.Max(num.Minimum, (decimal)Math.Round(Value, num.DecimalPlaces)));
		}

		private void numThreshold_ValueChanged(object sender, EventArgs e)
		{
			if (bSetting) return;
			pThreshold = (double)numThreshold.Value;
			pDataChanged = true;
		}

		private void numClusterThreshold_ValueChanged(object sender, EventArgs e)
		{
			if (bSetting) return;
			pClusterThreshold = (double)numClusterThreshold.Value / 100;
			pDataChanged = true;
		}
	}
}

using System;
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Auswahl einer Tabelle, View oder eines Links (Bild 0, 1, 2)
	/// </summary>
	public partial class frmSelectTable : KS.VisualStyles.VistaWindow
	{
		public bool bOK;
		private ListViewItem pSelectedItem;

		public frmSelectTable()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Text des gewählten Eintrags
		/// </summary>
		public string SelectedTablename
		{
			get { return pSelectedItem == null ? "" : pSelectedItem.Text; }
		}

		/// <summary>
		/// Tag des gewählten Eintrags ohne spitze Klammern ("&lt;T&gt;" wird "T")
		/// </summary>
		public string SelectedTag
		{
			get
			{
				if (pSelectedItem == null) return "";
				object Tag = pSelectedItem.Tag;
				string S = Tag is CTableName ? ((CTableName)Tag).TableType : Convert.ToString(Tag);
				return S.Replace("<", "").Replace(">", "");
			}
		}

		/// <summary>
		/// Tag des gewählten Eintrags als CTableName (TableType mit Klammern)
		/// </summary>
		public CTableName SelectedTagObject
		{
			get { return pSelectedItem == null ? null : pSelectedItem.Tag as CTableName; }
		}

		/// <summary>
		/// Ohne Auswahl bleibt der Dialog offen
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			if (ListView1.SelectedItems.Count == 0) return;
			pSelectedItem = ListView1.SelectedItems[0];
			bOK = true;
			this.Close();
		}

		private void ListView1_DoubleClick(object sender, EventArgs e)
		{
			cmdOK_Click(sender, e);
		}
	}
}

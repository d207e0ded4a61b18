using System;
using System.Data;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Liest ein Windows-Adressbuch über VALSANO.Wab in ein DataSet
	/// </summary>
	public class clsWabReader : ICancelable
	{
		private VALSANO.Wab.Wab pWab;

		private ProgressChangeEventHandler ProgressChangeEvent;
		public event ProgressChangeEventHandler ProgressChange
		{
			add
			{
				ProgressChangeEvent += value;
			}
			remove
			{
				ProgressChangeEvent -= value;
			}
		}
		public delegate void ProgressChangeEventHandler(int PercentDone);

		/// <summary>
		/// Öffnet das Adressbuch ("" = Standard-Adressbuch), liest höchstens MaxRecords Einträge
		/// (0 = alle) und schließt es wieder. Fehler beim Öffnen werden weitergegeben.
		/// </summary>
		public DataSet GetDataset(string Filename, int MaxRecords)
		{
			pWab = new VALSANO.Wab.Wab();
			pWab.ProgressChange += new VALSANO.Wab.Wab.ProgressChangeEventHandler(Wab_ProgressChange);
			try
			{
				pWab.OpenWab(Filename);
				return pWab.GetDataSet(MaxRecords, Constants.C_STR_Herr, Constants.C_STR_Frau);
			}
			finally
			{
				pWab.CloseWab();
				pWab.Dispose();
			}
		}

		private void Wab_ProgressChange(int PercentDone)
		{
			if (this.ProgressChangeEvent != null)
			{
				this.ProgressChangeEvent(PercentDone);
			}
		}

		/// <summary>
		/// Wab.Cancel setzt ein Flag, das die Leseschleife nach jedem Eintrag prüft
		/// </summary>
		public bool Cancel()
		{
			if (pWab != null) pWab.Cancel();
			return true;
		}
	}
}

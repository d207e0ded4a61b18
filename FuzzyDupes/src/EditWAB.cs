using System;

namespace FuzzyDupes
{
	internal class EditWAB : EditBase
	{
		private VALSANO.Wab.Wab WAB;

		/// <summary>
		/// Opens the project's address book (Filename "" is the standard book). A book that cannot
		/// be opened gives a message and false.
		/// </summary>
		public override bool OpenConnection()
		{
			if (pProject == null)
				return false;

			WAB = new VALSANO.Wab.Wab();
			try
			{
				return WAB.OpenWab((string)pProject.ConnectionParams["Filename"]);
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				WAB = null;
				return false;
			}
		}

		public override void CloseConnection()
		{
			if (WAB != null)
			{
				WAB.CloseWab();
				WAB.Dispose();
				WAB = null;
			}
		}

		/// <summary>
		/// ID is the entry's EntryID; true only when the address book deleted it.
		/// </summary>
		public override bool DeleteRecord(object ID)
		{
			if (WAB == null)
				return false;

			return WAB.DeleteEntry(Convert.ToInt32(ID));
		}
	}
}

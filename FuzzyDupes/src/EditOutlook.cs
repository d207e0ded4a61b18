using VALSANO.UniversalDB;

namespace FuzzyDupes
{
	internal class EditOutlook : EditBase
	{
		private frmSelectOutlookContactFolder Dlg;

		/// <summary>
		/// Opens Outlook again through the folder dialog, which is never shown. If Outlook cannot
		/// be opened, InitDelete has shown the message and every DeleteRecord returns false.
		/// </summary>
		public override bool OpenConnection()
		{
			if (pProject == null)
				return false;

			Dlg = new frmSelectOutlookContactFolder();
			Dlg.InitDelete();
			return true;
		}

		public override void CloseConnection()
		{
			if (Dlg != null)
			{
				// Dispose runs CloseOutlook (Logoff, Quit).
				Dlg.Dispose();
				Dlg = null;
			}
		}

		/// <summary>
		/// ID is the EntryID column: "EntryID;StoreID" of the contact.
		/// </summary>
		public override bool DeleteRecord(object ID)
		{
			if (pProject == null || Dlg == null)
				return false;

			return Dlg.DeleteItem(ID.ToString());
		}
	}
}

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Anrede-Werte für das Feld Gender
	/// </summary>
	internal class Constants
	{
		public const string C_STR_Frau = "Frau";
		public const string C_STR_Herr = "Herr";
	}
}

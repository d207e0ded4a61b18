namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Eine Klasse, deren laufendes Einlesen abgebrochen werden kann
	/// </summary>
	public interface ICancelable
	{
		/// <summary>
		/// Setzt nur ein Flag, das der laufende Lesevorgang abfragt
		/// </summary>
		bool Cancel();
	}
}

using System.ComponentModel;
using System.Globalization;
using System.Threading;
using FuzzyDupes.Properties;
using Xunit;

namespace FuzzyDupes.Tests
{
	public class LanguageTests
	{
		/// <summary>
		/// As modGlobal.Main does for GUILanguage "de"/"en": the UI culture picks the de satellites
		/// of the program (messages, form texts) and of the libraries, or the English neutral ones.
		/// </summary>
		[Theory]
		[InlineData("de-DE", "Dubletten", "%1 Datensätze wurden gelöscht.", "&Datei", "Windows-Adressbuch")]
		[InlineData("en-US", "Duplicates", "%1 records were deleted.", "&File", "Windows Address Book")]
		public void UICultureChoosesTexts(string culture, string dupes, string deleted, string file, string wab)
		{
			CultureInfo old = Thread.CurrentThread.CurrentUICulture;
			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
				Assert.Equal(dupes, Resources.DuplicateRecords);
				Assert.Equal(deleted, Resources.NRecordsDeleted);
				Assert.Equal(file, new ComponentResourceManager(typeof(frmMain)).GetString("mnuFile.Text"));
				Assert.Equal(wab, VALSANO.UniversalDB.Properties.Resources.UDB_DBFTypeWAB);
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = old;
			}
		}
	}
}

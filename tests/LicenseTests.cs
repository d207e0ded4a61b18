/*
 * Checks that the licence stays off. ReadLicense must fail with no licence file, and also with a
 * file whose key was encrypted under another pass. The licence form must refuse bad holder or key
 * input with the matching message and without writing a file. Both tests reset the shared static
 * modGlobal.bLicensed first, because it persists across tests.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuzzyDupes.Properties;
using KS.Common;
using Xunit;

namespace FuzzyDupes.Tests
{
	/// <summary>
	/// The licence check stays in force: no key is made here, only wrong ones are tried.
	/// </summary>
	public class LicenseTests
	{
		// The program's own path of the licence file (the folder of the running program).
		private static readonly string LicenseFile = Strings.ApplicationPath(true) + "license6pe.key";

		[Fact]
		public void StartStaysUnlicensedWithoutAFittingLicenceFile()
		{
			// This is asserted before the try, so a real licence file in the program folder makes
			// the test fail instead of being deleted in the finally block.
			Assert.False(File.Exists(LicenseFile));
			modGlobal.bLicensed = false;
			Assert.False(modLicense.ReadLicense());
			Assert.False(modGlobal.bLicensed);

			try
			{
				INIFile ini = new INIFile();
				ini.Filename = LicenseFile;
				ini.INIWrite("LICENSE", "USER", "Test Licence Holder");
				// Encrypted under a pass other than the program's, the key does not decrypt to a
				// valid one, so LicUser stays empty.
				ini.INIWrite("LICENSE", "KEY", CryptIni.EncryptINI("ABCD-1234-EF56-7890", "not the program's pass key"));
				Assert.False(modLicense.ReadLicense());
				Assert.False(modGlobal.bLicensed);
				Assert.Equal("", modGlobal.LicUser);
			}
			finally
			{
				File.Delete(LicenseFile);
			}
		}

		[Fact]
		public void RegistrationRefusesBadInputAndWritesNoFile()
		{
			modGlobal.bLicensed = false;
			using (Dialogs D = new Dialogs())
			using (frmLicense frm = new frmLicense())
			{
				frm.Show();
				// Each case holds a holder, a key and the expected message text; "Abcd" shows that
				// a short holder is refused just like an empty one.
				string[][] Cases =
				{
					new[] { "", "ABCD-1234-EF56-7890", Resources.LicenseEnterHolder },
					new[] { "Abcd", "ABCD-1234-EF56-7890", Resources.LicenseEnterHolder },
					new[] { "Test Licence Holder", "", Resources.LicenseEnterKey },
					new[] { "Test Licence Holder", "ABCD-1234-EF56-7890", Resources.InvalidLicenseKey },
				};
				foreach (string[] C in Cases)
				{
					frm.Controls["txtUser"].Text = C[0];
					frm.Controls["txtKey"].Text = C[1];
					// Each OK click is expected to raise one message box, which gets an OK answer;
					// its text is the last entry in Shown.
					D.Say(DialogResult.OK);
					((IButtonControl)frm.Controls["cmdOK"]).PerformClick();
					D.Check();
					Assert.Equal(C[2], D.Shown.Last());
				}
				// Four cases give four messages, and none of them licenses the program or creates
				// the file.
				Assert.Equal(4, D.Shown.Count);
				Assert.False(frm.bOK);
				Assert.False(modGlobal.bLicensed);
				Assert.False(File.Exists(LicenseFile));
			}
		}
	}
}

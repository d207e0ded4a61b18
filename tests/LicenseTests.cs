using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FuzzyDupes.Properties;
using KS.Common;
using Xunit;

namespace FuzzyDupes.Tests
{
	/// <summary>
	/// Closes the message boxes the code shows (Mono's MessageBoxForm) and keeps their texts.
	/// </summary>
	internal sealed class MessageBoxCloser : IDisposable
	{
		public readonly List<string> Texts = new List<string>();
		private readonly Timer T = new Timer();

		public MessageBoxCloser()
		{
			T.Interval = 100;
			T.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					// Only the boxes of this thread: other tests may run beside this one.
					if (f.GetType().Name != "MessageBoxForm" || f.InvokeRequired) continue;
					FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					Texts.Add(fi == null ? f.Text : (string)fi.GetValue(f));
					f.Close();
				}
			};
			T.Start();
		}

		public void Dispose()
		{
			T.Stop();
			T.Dispose();
		}
	}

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
			Assert.False(File.Exists(LicenseFile));
			modGlobal.bLicensed = false;
			Assert.False(modLicense.ReadLicense());
			Assert.False(modGlobal.bLicensed);

			try
			{
				INIFile ini = new INIFile();
				ini.Filename = LicenseFile;
				ini.INIWrite("LICENSE", "USER", "Test Licence Holder");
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
			using (MessageBoxCloser Closer = new MessageBoxCloser())
			using (frmLicense frm = new frmLicense())
			{
				frm.Show();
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
					((IButtonControl)frm.Controls["cmdOK"]).PerformClick();
					Assert.Equal(C[2], Closer.Texts[Closer.Texts.Count - 1]);
				}
				Assert.Equal(4, Closer.Texts.Count);
				Assert.False(frm.bOK);
				Assert.False(modGlobal.bLicensed);
				Assert.False(File.Exists(LicenseFile));
			}
		}
	}
}

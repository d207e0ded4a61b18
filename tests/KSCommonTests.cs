/*
 * Checks the helpers of KS.Common that the program leans on: trailing-backslash handling,
 * conversions that fall back to a default instead of throwing, and VB-style string positions that
 * count from 1. It also round-trips a KSRegistry value through a throw-away subkey and an INIFile
 * through a temporary file, with CryptIni encrypting one value. Each test that touches the
 * registry or disk removes what it created in a finally block.
 */
using System;
using System.IO;
using KS.Common;
using Microsoft.Win32;
using Xunit;

namespace FuzzyDupes.Tests
{
	public class KSCommonTests
	{
		[Fact]
		public void BackSlashAddsAndStripsOnce()
		{
			// With true, BackSlash appends a backslash only when one is missing; with false, it
			// removes one only when present, so calling it twice gives the same result.
			Assert.Equal(@"C:\Data\", Strings.BackSlash(@"C:\Data", true));
			Assert.Equal(@"C:\Data\", Strings.BackSlash(@"C:\Data\", true));
			Assert.Equal(@"C:\Data", Strings.BackSlash(@"C:\Data\", false));
			Assert.Equal(@"C:\Data", Strings.BackSlash(@"C:\Data", false));
		}

		[Fact]
		public void GetSafeValuesNeverThrow()
		{
			Assert.Equal("", Strings.GetSafeString(null));
			Assert.Equal("", Strings.GetSafeString(DBNull.Value));
			Assert.Equal(7, Strings.GetSafeInteger("7", 0));
			// Text that does not parse, like "abc", gives back the fallback 3 rather than
			// throwing.
			Assert.Equal(3, Strings.GetSafeInteger("abc", 3));
			Assert.Equal(3, Strings.GetSafeInteger(DBNull.Value, 3));
			Assert.Equal(1.0, Strings.GetSafeDouble(null, 1));
			Assert.True(Strings.GetSafeBool(1));
			Assert.True(Strings.GetSafeBool("True"));
			// Only numeric 1 and "True" count as true here; "0", unparsable text and DBNull all
			// give false.
			Assert.False(Strings.GetSafeBool("0"));
			Assert.False(Strings.GetSafeBool("x"));
			Assert.False(Strings.GetSafeBool(DBNull.Value));
		}

		[Fact]
		public void PositionsAreOneBased()
		{
			// The space in "&7 C:\a.mdb" is the third character, so InStr returns 3; a miss
			// returns 0, not -1.
			Assert.Equal(3, Strings.InStr("&7 C:\\a.mdb", " "));
			Assert.Equal(0, Strings.InStr("abc", "x"));
			// StrMid from position 4 keeps everything after the "&7 " prefix.
			Assert.Equal("C:\\a.mdb", Strings.StrMid("&7 C:\\a.mdb", 4));
			// Asking for more characters than the input has returns the input unchanged (here
			// empty) instead of throwing.
			Assert.Equal("", Strings.StrLeft("", 6));
			Assert.Equal("001", Strings.LeadingZero("1", 3));
		}

		[Fact]
		public void RegistryValueIsWrittenAndReadBack()
		{
			// The GUID makes the subkey unique per run, and the cleanup deletes its whole tree
			// under HKEY_CURRENT_USER without failing if it is absent.
			string section = @"Software\FuzzyDupesTests\" + Guid.NewGuid().ToString("N");
			KSRegistry r = new KSRegistry();
			r.sectionKey = section;
			r.valueKey = "MaxRecords";
			r.defaultValue = 1000;
			try
			{
				// Before anything is written, the value reads back as defaultValue.
				Assert.Equal(1000, r.value);
				r.value = 250;
				// A second instance has to read from the registry, not from r's memory, so this
				// proves the write reached the registry.
				KSRegistry r2 = new KSRegistry();
				r2.sectionKey = section;
				r2.valueKey = "MaxRecords";
				r2.defaultValue = 1000;
				Assert.Equal(250, Strings.GetSafeInteger(r2.value, 0));
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(section, false);
			}
		}

		[Fact]
		public void IniFileAndCryptIniRoundTrip()
		{
			string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
			INIFile ini = new INIFile();
			ini.Filename = f;
			try
			{
				Assert.Equal("none", ini.INIRead("LICENSE", "USER", "none"));
				ini.INIWrite("LICENSE", "USER", "Max Mustermann");
				ini.INIWrite("LICENSE", "KEY", CryptIni.EncryptINI("ABCD-1234", "pass"));
				ini.INIWrite("Other", "Note", "x");
				// Writing USER again after another section was added must leave the later value as
				// the one read back.
				ini.INIWrite("LICENSE", "USER", "Erika Mustermann");
				Assert.Equal("Erika Mustermann", ini.INIRead("LICENSE", "USER", ""));
				Assert.Equal("ABCD-1234", CryptIni.DecryptINI(ini.INIRead("LICENSE", "KEY", ""), "pass"));
				// A different pass must not give back the plain text, and an empty input decrypts
				// to empty.
				Assert.NotEqual("ABCD-1234", CryptIni.DecryptINI(ini.INIRead("LICENSE", "KEY", ""), "other"));
				Assert.Equal("", CryptIni.DecryptINI("", "pass"));
			}
			finally
			{
				File.Delete(f);
			}
		}
	}
}

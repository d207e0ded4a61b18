/*
 * Manages licensing and a trial period. ReadLicense loads a user name and an encrypted key from a
 * key file in the application folder. It recomputes the expected key from two hashes of the user
 * name and, on a match, sets the shared licensed flag and licensed user in modGlobal. WriteLicense
 * checks a key the same way before replacing that file, while LicRunFirst and DaysRun track a
 * first-run date in the registry per version, which CheckRegistration uses for unlicensed runs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using KS.Common;
using System.Reflection;

namespace FuzzyDupes
{
    internal sealed class modLicense
    {
        private const string C_PassKey = "<INI_PASS_KEY>";

        private static string C_RegistrySectionKey = @"Software\{379fa20f-8393-4afc-bcbf-b629a3e11c90}\Settings";

        /// <summary>
        /// Reads one value under the fixed settings key through the registry wrapper, which is
        /// handed DefaultValue as its fallback.
        /// </summary>
        private static object GetMySetting(string ValueKey, object DefaultValue)
        {
            object TheValue;
            KSRegistry reg = new KSRegistry();
            reg.sectionKey = C_RegistrySectionKey;
            reg.valueKey = ValueKey;
            reg.defaultValue = DefaultValue;
            TheValue = reg.value;
            return TheValue;
        }

        /// <summary>
        /// The write happens through the value assignment alone; no further call is made on the
        /// wrapper.
        /// </summary>
        private static void SaveMySetting(string ValueKey, object Value)
        {
            KSRegistry reg = new KSRegistry();
            reg.sectionKey = C_RegistrySectionKey;
            reg.valueKey = ValueKey;
            reg.value = Value;
        }

        public static bool ReadLicense()
        {
            // ApplicationPath(true) is joined directly to the file name, so its result is expected
            // to end with a separator.
            string lic = Strings.ApplicationPath(true) + "license6pe.key";


            if (!HelperFunctions.FileExists(lic))
            {
                modGlobal.bLicensed = false;
                return false;
            }

            INIFile ini = new INIFile();
            ini.Filename = lic;

            string user = "";
            string license = "";

            user = ini.INIRead("LICENSE", "USER", "");

            // User names of four characters or fewer are rejected with a message; bLicensed is
            // left as it was here, unlike the missing-file path.
            if (user.Length <= 4)
            {
                modGlobal.ErrMsgBox("Invalid License File.");
                return false;
            }

            license = ini.INIRead("LICENSE", "KEY", "");
            license = CryptIni.DecryptINI(license, C_PassKey);

            string sKey = "";
            // Key derivation: two hashes of the user name with seeds 853 and 96254, each as
            // uppercase hex passed through LeadingZero with width 8, are joined and dashed. For a
            // 16-character result "0123456789ABCDEF", inserts at 4, 9 and 14 give
            // "0123-4567-89AB-CDEF"; the offsets assume each half is exactly 8 characters.
            ulong a = VALSANO.FuzzyDupesNet.CHashFunction.hash(user, user.Length, 853);
            ulong b = VALSANO.FuzzyDupesNet.CHashFunction.hash(user, user.Length, 96254);

            string sA = string.Format("{0:x}", a).ToUpper();
            sA = Strings.LeadingZero(sA, 8);

            string sB = string.Format("{0:x}", b).ToUpper();
            sB = Strings.LeadingZero(sB, 8);

            sKey = sA + sB;

            sKey = sKey.Insert(4, "-");
            sKey = sKey.Insert(9, "-");
            sKey = sKey.Insert(14, "-");

            // Exact, case-sensitive comparison, so the decrypted key must match the uppercase
            // dashed form.
            modGlobal.bLicensed = (license == sKey);

              if (modGlobal.bLicensed)
              {
                  modGlobal.LicUser = user;
              }

            return modGlobal.bLicensed;


        }



        /// <summary>
        /// Repeats ReadLicense's key derivation, so both must change together or written licenses
        /// will stop validating.
        /// </summary>
        public static bool WriteLicense(string strUser, string strKey)
        {
            string sKey = "";
            ulong a = VALSANO.FuzzyDupesNet.CHashFunction.hash(strUser, strUser.Length, 853);
            ulong b = VALSANO.FuzzyDupesNet.CHashFunction.hash(strUser, strUser.Length, 96254);

            string sA = string.Format("{0:x}", a).ToUpper();
            
            
            sA = Strings.LeadingZero(sA, 8);

            string sB = string.Format("{0:x}", b).ToUpper();
            sB = Strings.LeadingZero(sB, 8);

            sKey = sA + sB;

            sKey = sKey.Insert(4, "-");
            sKey = sKey.Insert(9, "-");
            sKey = sKey.Insert(14, "-");

            // A wrong key returns before the file is touched, so an existing license file
            // survives.
            if (sKey != strKey) return false;


            string strLicFile = Strings.ApplicationPath(true) + "license6pe.key";

            // The old file is deleted first; a failed delete is reported and nothing is written.
            if (HelperFunctions.FileExists(strLicFile))
            {
                try
                {
                    System.IO.File.Delete(strLicFile);
                }
                catch (Exception ex)
                {
                    modGlobal.ErrMsgBox(ex.Message);
                    return false;
                }
            }




            INIFile ini;

            try
            {
                ini = new INIFile();
                ini.Filename = strLicFile;

                // Notice entries go in their own section; ReadLicense only reads the LICENSE
                // section.
                ini.INIWrite("FuzzyDupes License", "Hinweis", "Die Weitergabe dieser Datei ist verboten.");
                ini.INIWrite("FuzzyDupes License", "Note", "Distribution of this file is prohibited.");

                ini.INIWrite("LICENSE", "USER", strUser);

                // Encrypted with the same pass key ReadLicense decrypts with.
                ini.INIWrite("LICENSE", "KEY", CryptIni.EncryptINI(strKey, C_PassKey));
            }
            catch (Exception ex)
            {
                modGlobal.ErrMsgBox(ex.Message);
                return false;
            }



            // Sets the shared state directly, so no ReadLicense call is needed after a successful
            // write.
            modGlobal.bLicensed = true;
            modGlobal.LicUser = strUser;
            return true;


        }

        public static DateTime LicRunFirst()
        {
            string rungestartet;
            string s;
            int i = 0;
            string sDemoVersion = "";
            DateTime RunS;
            Assembly asm = typeof(modGlobal).Assembly;

            Version version = asm.GetName().Version;
            s = version.Major + "." + version.Minor + "." + version.Revision;
            // Version tag is Major and Minor joined as digits, e.g. 2.5 gives "25"; the stored tag
            // defaults to the current one.
            sDemoVersion = version.Major.ToString() + version.Minor.ToString();
            RunS = new DateTime(2000, 1, 1);
            s = Strings.GetSafeString(GetMySetting("DemoVersion", sDemoVersion));
            if (Strings.IsNumeric(s))
            {
                i = Strings.GetSafeInteger(s, 0);
                // A lower stored tag marks a newer version, so RunFirst is reset and the returned
                // date is now plus 20 days, making DaysRun about -20.
                if (i < Strings.GetSafeInteger(sDemoVersion, 0))
                {
                    SaveMySetting("RunFirst", System.DateTime.Now.ToLongDateString());
                    RunS = System.DateTime.Now.AddDays(20.0);
                }
                else
                {

                    rungestartet = Strings.GetSafeString(GetMySetting("RunFirst", ""));
                    // Stored with ToLongDateString, so only the date survives and is read back
                    // with DateTime.Parse; a missing or unparsable value restarts the trial today.
                    if (rungestartet != "" && Strings.IsDate(rungestartet))
                    {
                        RunS = DateTime.Parse(rungestartet);
                    }
                    else
                    {
                        SaveMySetting("RunFirst", System.DateTime.Now.ToLongDateString());
                        RunS = System.DateTime.Now;
                    }
                }
            }
            else
            {
                // A non-numeric stored tag yields 1 Jan 2000, far enough back to count as expired.
                RunS = new DateTime(2000, 1, 1);
            }
            // The current tag is saved on every call, so the reset branch fires once per version.
            SaveMySetting("DemoVersion", sDemoVersion);

            return RunS;
        }

        public static int DaysRun()
        {
            // TimeSpan.Days truncates to whole days and is negative during the 20-day extension.
            return DateTime.Now.Subtract(LicRunFirst()).Days;
        }

        
        

        public static bool CheckRegistration()
        {
            int iZehn;
            // DaysRun runs even when licensed, so its registry writes always happen.
            iZehn = DaysRun();
            if (modGlobal.bLicensed == false)
            {
                // Unlicensed: over 30 days closes the splash, shows the expiry message and returns
                // false; 10 to 30 shows the demo dialog modally and continues; fewer passes
                // silently.
                if (iZehn > 30)
                {
                    modGlobal.fSplash.Close();

                    modGlobal.ErrMsgBox(FuzzyDupes.Properties.Resources.DemoExpired);

                    return false;
                }
                if (iZehn >= 10)
                {
                    modGlobal.fSplash.Close();
                    frmDemo fdemo = new frmDemo();
                    fdemo.ShowDialog();
                    fdemo.Dispose();
                    fdemo = null;
                }

            }

        return true;
        }

    

    }
}

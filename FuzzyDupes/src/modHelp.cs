/*
 * Builds help URLs from a base address in the resources and opens them through modGlobal.OpenURL.
 * The index request carries only a command code, and every other topic carries the topics command
 * plus its key number.
 */
using System;

namespace FuzzyDupes
{
    internal sealed class modHelp
    {
        #region HelpCommand

        /// <summary>
        /// Codes sent in the CMD query parameter.
        /// </summary>
        public enum HelpCommands
        {
            HelpTopics = 1,
            HelpIndex = 3
        }

        #endregion

        /// <summary>
        /// The numeric value of each key is sent as the KEY query parameter.
        /// </summary>
        public enum HelpKeys
        {
            CTX_HelpIndex = 0,         // Help index
            CTX_Wizard = 1,            // Wizard help
            CTX_DupeCheck = 2,         // Duplicate Search help
            CTX_Import = 3,            // Import help
            CTX_ImportOptions = 4,     // Import options
            CTX_RobinsonOptions =5,    // Robinson options
            CTX_DeleteOptions = 6,     // Delete options
            CTX_DeleteListOptions = 7, // Delete List options 
            CTX_NormalizeEditor = 8,   // Normalize Editor help
            CTX_WizardTips = 9,        // Wizard tips help
            CTX_WizardOptions = 10     // Wizard options
        }

        public static string GetHelpURL(HelpKeys cHelpKey)
        {
            string strHelpURL;

            // CTX_HelpIndex yields base + "?CMD=3", while CTX_Import yields base + "?CMD=1&KEY=3".
            if (cHelpKey == HelpKeys.CTX_HelpIndex)
            {
                strHelpURL = FuzzyDupes.Properties.Resources.C_HelpURL + "?CMD=" + Convert.ToInt32(HelpCommands.HelpIndex);
            }
            else
            {
                strHelpURL = FuzzyDupes.Properties.Resources.C_HelpURL + "?CMD=" + Convert.ToInt32(HelpCommands.HelpTopics) + "&KEY=" + Convert.ToInt32(cHelpKey);
            }
            return strHelpURL;
        }

        public static void ShowHelp(HelpKeys cHelpKey)
        {
            string strHelpURL = modHelp.GetHelpURL(cHelpKey);
            modGlobal.OpenURL(strHelpURL);
        }
    }
}

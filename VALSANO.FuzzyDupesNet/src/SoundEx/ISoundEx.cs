using System;

namespace VALSANO.FuzzyDupesNet.SoundEx
{
    /// <summary>
    /// Base of the Soundex variants: the code table is shared, the coding rules are the subclass's.
    /// </summary>
    abstract class ISoundEx
    {
        public abstract string GenerateSoundEx(string s, int len, bool PadZeros);

        /// <summary>
        /// Code of one letter, case ignored: BFPV=1, CGJKQSXZ=2, DT=3, L=4, MN=5, R=6. Vowels,
        /// H, W, Y and all other characters give "".
        /// </summary>
        protected static string EncodeChar(char c)
        {
            switch (Char.ToUpperInvariant(c))
            {
                case 'B': case 'F': case 'P': case 'V':
                    return "1";
                case 'C': case 'G': case 'J': case 'K': case 'Q': case 'S': case 'X': case 'Z':
                    return "2";
                case 'D': case 'T':
                    return "3";
                case 'L':
                    return "4";
                case 'M': case 'N':
                    return "5";
                case 'R':
                    return "6";
                default:
                    return "";
            }
        }
    }
}

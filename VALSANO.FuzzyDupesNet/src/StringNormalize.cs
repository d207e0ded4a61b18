using System;
using System.Text;

namespace VALSANO.FuzzyDupesNet
{
    public static class StringNormalize
    {
        /// <summary>
        /// Standard form of a text: accents removed (ß becomes SS), upper case, every character
        /// that is no letter or digit turned into a space, runs of spaces made one, trimmed. Text
        /// of punctuation only gives "".
        /// </summary>
        public static String StandardNormalize(String S)
        {
            var b = new StringBuilder(S.Length);
            foreach (var c in Strings.RemoveAccents(S).ToUpperInvariant())
            {
                if (Char.IsLetterOrDigit(c))
                    b.Append(c);
                else if (b.Length > 0 && b[b.Length - 1] != ' ')
                    b.Append(' ');
            }
            return b.ToString().TrimEnd();
        }
    }
}

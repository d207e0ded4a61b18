/*
 * Reduces text to a plain form for matching. RemoveAccents strips combining marks after Unicode
 * decomposition, and String2AlphaNumeric then keeps only letters and digits.
 */
using System;
using System.Text;
using System.Globalization;

namespace VALSANO.FuzzyDupesNet
{
    static class Strings
    {
        static public string RemoveAccents(String input)
        {
            // FormKD splits "é" into "e" plus a combining accent and expands compatibility forms,
            // so "Müller" ends up as "Muller".
            var decomposed = input.Normalize(NormalizationForm.FormKD);
            
            var b = new StringBuilder();
            foreach (var c in decomposed)
            {
                // "ß" does not decompose, so it is written out as "ss".
                if(c == 'ß')
                {
                    b.Append("ss");
                }
                else if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    b.Append(c);
            }
            return b.ToString();
        }

        static public string String2AlphaNumeric(String input)
        {
            var deaccented = RemoveAccents(input);

            var b = new StringBuilder();
            foreach (var c in deaccented)
            {
                if (Char.IsLetterOrDigit(c))
                {
                    b.Append(c);
                }
            }
            return b.ToString();
        }

    }
}

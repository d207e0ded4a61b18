using System;

namespace VALSANO.FuzzyDupesNet
{
    /// <summary>
    /// 32-bit hash of a string in the lookup manner: the characters are taken twelve at a time
    /// into three words that are mixed, the remainder and the length go into the last round.
    /// The same input and initval always give the same value.
    /// </summary>
    public class CHashFunction
    {
        public static ulong hash(string k, int length, int initval)
        {
            uint a = 0x9e3779b9, b = 0x9e3779b9, c = (uint)initval;
            int i = 0, len = length;
            while (len >= 12)
            {
                a += Word(k, i);
                b += Word(k, i + 4);
                c += Word(k, i + 8);
                Mix(ref a, ref b, ref c);
                i += 12;
                len -= 12;
            }
            c += (uint)length;
            // The first byte of c holds the length, so the remaining characters 8 to 10 go above it.
            for (int j = 0; j < len; j++)
            {
                uint v = k[i + j];
                if (j < 4) a += v << (8 * j);
                else if (j < 8) b += v << (8 * (j - 4));
                else c += v << (8 * (j - 7));
            }
            Mix(ref a, ref b, ref c);
            return c;
        }

        private static uint Word(string k, int i)
        {
            return k[i] + ((uint)k[i + 1] << 8) + ((uint)k[i + 2] << 16) + ((uint)k[i + 3] << 24);
        }

        private static void Mix(ref uint a, ref uint b, ref uint c)
        {
            a -= b; a -= c; a ^= (c >> 13);
            b -= c; b -= a; b ^= (a << 8);
            c -= a; c -= b; c ^= (b >> 13);
            a -= b; a -= c; a ^= (c >> 12);
            b -= c; b -= a; b ^= (a << 16);
            c -= a; c -= b; c ^= (b >> 5);
            a -= b; a -= c; a ^= (c >> 3);
            b -= c; b -= a; b ^= (a << 10);
            c -= a; c -= b; c ^= (b >> 15);
        }
    }
}

using System;

namespace VALSANO.FuzzyDupesNet
{

	//Implementation of similarity algorithm to determine how similar two strings are
	//based on the approach proposed by Ratcliff and Obershelp.

	//Accepts the two strings along with a minimum length
	//and determines the length of the largest common substring
	//between the two.
	            
	//This is a helper class - it does not need to be visible outside the fuzzydupes.DLL

	internal class clsSimil
	{	
		private double TwistAttenuation=0.75;
		private struct SubString
		{
			public int o1;
			public int o2;
			public int len;
		}


		/// <summary>
		/// Running total of matched characters, each common substring adding twice its length (once
		/// per string), scaled down for crossed matches.
		/// </summary>
		private double tcnt;
		/// <summary>
		/// Combined length of both strings, so a full match gives tcnt == tlen and a score of 100.
		/// </summary>
		private int tlen;


		/// <summary>
		/// Averages both directions because g_simil is not symmetric: the greedy split can differ
		/// when the strings swap roles.
		/// </summary>
		public double simil_mean(string S1, string S2)
		{
			return (g_simil(S1,S2) + g_simil(S2,S1)) / 2;
		}


		public double simil_max(string S1, string S2)
		{
			return Math.Max(g_simil(S1,S2), g_simil(S2,S1));
		}

		public double simil_min(string S1, string S2)
		{
			return Math.Min(g_simil(S1,S2), g_simil(S2,S1));
		}
			     


        
		// Public entry point to similarity algorithms
		//' Accepts two strings, S1 and S2 for which this function
		//' will determine a similarity percentage value. 
        public double g_simil(string S1, string S2)
		{
			int a, b;
            SubString ss = new SubString();

			if (S1 == null || S2 == null)
				return 0;                                // a null string has 0% similarity

			if (S1 == S2)
				return 100;                              // two identical strings have 100% similarity

			// Null and identical inputs are settled before this, so equal empty strings score 100
			// while one empty string scores 0.
			a = S1.Length; b = S2.Length;
			if (a == 0 || b == 0)
				return 0;                                // an empty string has 0% similarity
			
			tcnt = 0;
			// Example: "abcd" vs "abxd" gives tlen 8; matches "ab" and "d" give tcnt 6, so the
			// score is 75.
			tlen = a + b;

            // Passing ss with len 0 makes ksimil search the whole strings for the first common
            // substring.
            ksimil(S1, S2, ref ss, 1, 0);
 
			return (tcnt / tlen) * 100.0D;
		}

        //Recursively calculate the similarity of S1 compared to S2.
        //Accepts the two strings and the lengths of each to use
		//when performing recursive similarity calculations.

		
		// ReSharper disable once UnusedMember.Local
		private void rsimil(string S1, int s1len, string S2, int s2len)
		{
			int i, j, k;
			SubString ss = new SubString();
			string x, y;

			if (s1len == 0 || s2len == 0)
				return;
			
			find_biggest_substring(S1, s1len, S2, s2len, ref ss);
			if (ss.len > 0)
			{
				// Both occurrences count, matching tlen being the sum of both lengths.
				tcnt += ss.len * 2;
				rsimil(S1, ss.o1, S2, ss.o2);
				i = ss.o1 + ss.len;
				j = ss.o2 + ss.len;
				if (i < s1len && j < s2len)
				{
					k = s1len - i;
					x = S1.Substring(i);
					y = S2.Substring(j);
					rsimil(x, k, y, s2len - j);
				}
			}
		}

        //Determines which substrings of S1 and S2 should be used to recursively
		//determines the similarity.
		private void ksimil(string S1, string S2, ref SubString ss, double TwistFactor, int Depth)
		{
			string SS1;
			string SS2;
			string XL;
			string YL;
			var ssSame = new SubString();
			var ssCross = new SubString();

			if (S1.Length == 0 || S2.Length == 0)
				return;
			
			// A caller that already found the substring passes it in filled so the search is not
			// repeated.
			if (ss.len == 0)
                find_biggest_substring(S1, S1.Length, S2, S2.Length, ref ss);
			
			if (ss.len > 0) 
			{
				// Weight is TwistFactor raised to Depth; with TwistFactor 1 a match counts fully
				// at any depth.
				tcnt += ss.len * 2 * Math.Pow(TwistFactor, Depth);
				SS1 = S1.Substring(0, ss.o1);
				SS2 = S2.Substring(0, ss.o2);
				XL = S1.Substring(ss.o1 + ss.len);
				YL = S2.Substring(ss.o2 + ss.len);
				find_biggest_substring(SS1, SS1.Length, SS2, SS2.Length, ref ssSame);
				find_biggest_substring(SS1, SS1.Length, YL, YL.Length, ref ssCross);
				// Only the larger of the same-side and crossed candidates is followed; on a tie
				// the crossed one wins. The part of S2 it matched is not offered to XL again.
				if (ssCross.len > 0 || ssSame.len > 0) 
				{
					if (ssSame.len > ssCross.len) 
					{
						ksimil(SS1, SS2, ref ssSame, TwistFactor, Depth + 1);
						SS2 = "";
					}
					else 
					{
						ksimil(SS1, YL, ref ssCross, TwistFactor * TwistAttenuation, Depth + 1);
						YL = "";
					}
				}
				// ssSame and ssCross are reused here; find_biggest_substring overwrites o1, o2 and
				// len.
				find_biggest_substring(XL,XL.Length,SS2,SS2.Length,ref ssSame);
				find_biggest_substring(XL,XL.Length,YL,YL.Length,ref ssCross);
				if (ssCross.len > 0 || ssSame.len > 0) 
				{
					if (ssSame.len > ssCross.len) 
					{
						ksimil(XL, SS2, ref ssSame, TwistFactor * TwistAttenuation, Depth + 1);
					}
					else 
					{
						ksimil(XL, YL, ref ssCross, TwistFactor, Depth + 1);
					}
				}
			}
			else 
			{
				return;
			}
		}

        //Finds the longest common substring of S1 and S2 and stores its
		//offsets in both strings and its length in ss.
        private void find_biggest_substring(string S1, int s1len, string S2, int s2len, ref SubString ss)
		{
			int i, j, minlen, sz, k;
			string r,r0;
			minlen = 1;
			// o2 of -1 means nothing found yet, so the first single-character match is taken even
			// though sz equals minlen.
			ss.o2 = -1;
			for (i = 0; i <= s1len - minlen; i++) 
			{
				for (j = 0; j <= s2len - minlen; j++) 
				{
					sz = minlen;
					for(;;)
					{
						k = s1len - i;
						if (k < sz)
							break;
						k = s2len - j;
						if (k < sz)
							break;
						r = S1.Substring(i, sz);
						r0 = S2.Substring(j, sz);
						
						if (r != r0)
							break;
						if (sz > minlen || ss.o2 < 0) 
						{
							ss.o1 = i;
							ss.o2 = j;
							minlen = sz;
						}
						sz++;
					}
				}
			}
			
			if (ss.o2 < 0) 
			{
				ss.len = 0;
			}
			else 
			{
				ss.len = minlen;
			}
		}
	}
}

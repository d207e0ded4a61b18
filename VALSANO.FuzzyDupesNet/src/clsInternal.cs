/*
 * Holds small data records plus the trigram index that clusters similar strings. String2TriHash
 * adds each string's trigrams to the hash under the record id. String2IDList later counts, per
 * record id, how many trigrams a query shares with it, using a byte buffer. ClearTribuf zeroes
 * that buffer between queries.
 */
using System;
using VALSANO.FuzzyDupesNet.SoundEx;

namespace VALSANO.FuzzyDupesNet
{
    class MergeIDItem
    {
        public Guid FuzzyDupesID;
        public Int32 SourceID;

        public MergeIDItem()
        {
            this.FuzzyDupesID = Guid.Empty;
            this.SourceID = 0;
        }

        public MergeIDItem(Guid fuzzydupesid, int sourceid)
        {
            this.FuzzyDupesID = fuzzydupesid;
            this.SourceID = sourceid;
        }
    }

    class ColumnMapping
    {
        public Int32 Index;
        public String ColumnName;
        public Boolean Cluster;
        public Boolean DupeSearch;
    }

    class ClusterEngine
    {

        private LLHash trihash;

        public Int64 TrigramCount;
        public Int64 TrigramChecked;
        private Int32 pMaxVal;

        public ClusterEngine(Int32 maxval)
        {
            this.pMaxVal = maxval;
           
            this.trihash = new LLHash(maxval, 1);
        }
        
        public void String2TriHash(String S, Int32 id, Byte ColumnIndex)
        {
            String tristr;
            Int32 trilen;
            // The padding gives the first and last characters trigrams of their own: "ab" becomes
            // "_ab_", giving "_ab" and "ab_" (trilen 2); at most 255 trigrams are taken.
            S = "_" + S + "_";
            trilen = S.Length - 2;
            if (trilen > 255)
                trilen = 255;
            // Prefixing the column index keeps the same trigram in different columns under
            // separate keys.
            char cIdx = (char)ColumnIndex;
            for (int i = 0; i < trilen; i++)
            {
                tristr = S.Substring(i, 3);                
                this.trihash.Add(cIdx + tristr, id);
                this.TrigramCount += 1;
            }
        }
        
        public unsafe void String2IDList(String S, Int32 id, Byte ColumnIndex, Byte[] tribuf)
        {
            String tristr;
            Int32 trilen;
            S = "_" + S + "_";
            trilen = S.Length - 2;
            if (trilen > 255)
                trilen = 255;
            
            char cIdx = (char)ColumnIndex;

            fixed (byte* p = tribuf)
            {
                for (int i = 0; i < trilen; i++)
                {
                    tristr = S.Substring(i, 3);

                    IntArray ids = this.trihash.GetItem(cIdx + tristr);

                    if (ids != null)
                    {

                        // Counts every stored id visited, including the query's own.
                        this.TrigramChecked += ids.Count;

                        foreach (Int32 recid in ids)
                        {
                            // The query's own record is skipped, and counts stop at 255 so the
                            // byte cannot wrap. Every stored id must index within tribuf, because
                            // pointer access does no bounds check. A trigram repeated in S counts
                            // each time.
                            if ((recid != id) && (p[recid] < 255))
                                p[recid]++;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes every byte, since String2IDList only adds to the counts already in the buffer.
        /// </summary>
        public unsafe void ClearTribuf(ref Byte[] tribuf)
        {
            Int32 arraylength = tribuf.Length;
                        
            fixed (byte* p = tribuf)
            {
                byte* tp = p;
                for (int i = 0; i < arraylength; i++)
                {
                    *tp++ = 0;
                }
            }
        }
    }
}

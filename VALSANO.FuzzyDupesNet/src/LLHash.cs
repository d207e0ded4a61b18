using System;
using System.Collections.Generic;

namespace VALSANO.FuzzyDupesNet
{
    /// <summary>
    /// Maps a key (column tag + trigram) to the list of record IDs holding it. Keys compare
    /// ordinally. Only read (GetItem) once it is built, so concurrent reads are safe.
    /// </summary>
    internal class LLHash
    {
        private Dictionary<String, IntArray> table;
        // Starting capacity of each ID list.
        private Int32 listSize;

        public LLHash(Int32 size, Int32 listSize)
        {
            this.table = new Dictionary<String, IntArray>(Math.Min(Math.Max(size, 16), 1 << 16), StringComparer.Ordinal);
            this.listSize = Math.Max(listSize, 1);
        }

        public void Add(String key, Int32 id)
        {
            IntArray ids;
            if (!this.table.TryGetValue(key, out ids))
            {
                ids = new IntArray(this.listSize);
                this.table.Add(key, ids);
            }
            // IDs arrive in ascending order; a trigram repeated within one record is kept once.
            if (ids.Count > 0 && ids[ids.Count - 1] == id)
                return;
            ids.Add(id);
        }

        /// <summary>
        /// Returns null when no record holds the key.
        /// </summary>
        public IntArray GetItem(String key)
        {
            IntArray ids;
            return this.table.TryGetValue(key, out ids) ? ids : null;
        }
    }
}

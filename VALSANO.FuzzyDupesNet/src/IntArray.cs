using System;
using System.Collections;
using System.Collections.Generic;

namespace VALSANO.FuzzyDupesNet
{
    /// <summary>
    /// Growable list of Int32 values (record IDs of a trigram, row indices of a grid group).
    /// Enumerates as Int32, so foreach over it does not box.
    /// </summary>
    public class IntArray : IEnumerable<Int32>
    {
        private Int32[] items;
        private Int32 count;

        public IntArray(Int32 capacity)
        {
            this.items = new Int32[Math.Max(capacity, 1)];
        }

        public Int32 Count
        {
            get { return this.count; }
        }

        public Int32 this[Int32 index]
        {
            get { return this.items[index]; }
        }

        public void Add(Int32 value)
        {
            if (this.count == this.items.Length)
                Array.Resize(ref this.items, this.items.Length * 2);
            this.items[this.count++] = value;
        }

        public IEnumerator<Int32> GetEnumerator()
        {
            for (int i = 0; i < this.count; i++)
                yield return this.items[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}

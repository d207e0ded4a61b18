// Stand-in for the Janus control suite (Janus.Windows.Common), written from the program's calls.
// The lists behind Commands, CommandBars, Panels, TabPages, Groups, Items and the status bar's
// Panels: indexed by position and by key, with AddRange.
using System;
using System.Collections.ObjectModel;

namespace Janus.Windows.Common
{
	public class JanusCollection<T> : Collection<T> where T : class
	{
		private readonly Func<T, string> key;
		private readonly Action<T> attach;
		private readonly Action changed;

		internal JanusCollection(Func<T, string> key, Action<T> attach = null, Action changed = null)
		{
			this.key = key;
			this.attach = attach;
			this.changed = changed;
		}

		// null, wenn kein Eintrag diesen Key hat
		public T this[string key]
		{
			get
			{
				foreach (T item in this)
					if (string.Equals(this.key(item), key, StringComparison.OrdinalIgnoreCase)) return item;
				return null;
			}
		}

		public bool Contains(string key) => this[key] != null;

		public void AddRange(T[] items)
		{
			foreach (T item in items) Add(item);
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			attach?.Invoke(item);
			changed?.Invoke();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			attach?.Invoke(item);
			changed?.Invoke();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			changed?.Invoke();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			changed?.Invoke();
		}
	}
}

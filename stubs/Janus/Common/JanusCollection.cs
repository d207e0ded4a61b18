// Stand-in for the Janus control suite (Janus.Windows.Common), written from the program's calls.
// The lists behind Commands, CommandBars, Panels, TabPages, Groups, Items and the status bar's
// Panels: indexed by position and by key, with AddRange. Their base also serves the grid's lists.
using System;
using System.Collections.ObjectModel;

namespace Janus.Windows.Common
{
	// Liste, die eingefügte und ersetzte Einträge an Attach und jede Änderung an Changed meldet
	public class NotifyingCollection<T> : Collection<T>
	{
		internal Action<T> Attach;
		internal Action Changed;

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			Attach?.Invoke(item);
			Changed?.Invoke();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			Attach?.Invoke(item);
			Changed?.Invoke();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Changed?.Invoke();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Changed?.Invoke();
		}
	}

	public class JanusCollection<T> : NotifyingCollection<T> where T : class
	{
		private readonly Func<T, string> key;

		internal JanusCollection(Func<T, string> key, Action<T> attach = null, Action changed = null)
		{
			this.key = key;
			Attach = attach;
			Changed = changed;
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
	}
}

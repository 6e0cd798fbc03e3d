// Stand-in for Svelto.DataStructures: FasterList (array-backed list), ThreadSafeQueue and ReadOnlyDictionary.
using System;
using System.Collections.Generic;

namespace Svelto.DataStructures
{
	public class FasterList<T>
	{
		T[] items;
		int count;

		public FasterList() : this(4)
		{
		}

		public FasterList(int initialSize)
		{
			items = new T[Math.Max(initialSize, 1)];
		}

		public int Count
		{
			get { return count; }
		}

		public T this[int index]
		{
			get
			{
				if ((uint)index >= (uint)count)
					throw new ArgumentOutOfRangeException("index");
				return items[index];
			}
		}

		public void Add(T item)
		{
			if (count == items.Length)
				Array.Resize(ref items, count * 2);
			items[count++] = item;
		}

		public void AddRange(ICollection<T> collection)
		{
			foreach (T item in collection)
				Add(item);
		}

		/// <summary>
		/// Removes the first equal item as UnorderredRemoveAt does; false when there is none.
		/// </summary>
		public bool UnorderredRemove(T item)
		{
			int index = Array.IndexOf(items, item, 0, count);
			if (index < 0)
				return false;
			UnorderredRemoveAt(index);
			return true;
		}

		/// <summary>
		/// Moves the last item into the removed slot, so the order of the rest is not kept.
		/// </summary>
		public void UnorderredRemoveAt(int index)
		{
			if ((uint)index >= (uint)count)
				throw new ArgumentOutOfRangeException("index");
			count--;
			items[index] = items[count];
			items[count] = default(T);
		}

		/// <summary>
		/// The items in order.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < count; i++)
				yield return items[i];
		}
	}

	public sealed class ThreadSafeQueue<T>
	{
		readonly Queue<T> queue = new Queue<T>();

		public int Count
		{
			get { lock (queue) return queue.Count; }
		}

		public void Enqueue(T item)
		{
			lock (queue)
				queue.Enqueue(item);
		}

		/// <summary>
		/// Takes every queued item, oldest first, and leaves the queue empty.
		/// </summary>
		public T[] DequeueAll()
		{
			lock (queue)
			{
				T[] items = queue.ToArray();
				queue.Clear();
				return items;
			}
		}

		public void Clear()
		{
			lock (queue)
				queue.Clear();
		}
	}

	/// <summary>
	/// A read-only view of a dictionary; the framework's own collection does this work.
	/// </summary>
	public sealed class ReadOnlyDictionary<TKey, TValue> : System.Collections.ObjectModel.ReadOnlyDictionary<TKey, TValue>
	{
		public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary)
		{
		}
	}
}

using System.Collections.Generic;

/// <summary>
/// A queue that holds at most its capacity; a push beyond it drops the oldest entry.
/// </summary>
internal sealed class BoundedQueue<T>
{
	readonly int capacity;
	readonly Queue<T> items = new Queue<T>();

	public BoundedQueue(int capacity)
	{
		this.capacity = capacity;
	}

	public int Count
	{
		get { return items.Count; }
	}

	public void Push(T item)
	{
		if (items.Count == capacity)
			items.Dequeue();
		items.Enqueue(item);
	}
}

using System.Collections.Generic;

/// <summary>
/// Keeps recycled objects for reuse, in pools named by an id or by a name.
/// </summary>
internal class ObjectPool<T> where T : class
{
	readonly Dictionary<int, Stack<T>> poolsById = new Dictionary<int, Stack<T>>();
	readonly Dictionary<string, Stack<T>> poolsByName = new Dictionary<string, Stack<T>>();

	public virtual void Recycle(T pooled, int poolId)
	{
		Stack<T> pool;
		if (!poolsById.TryGetValue(poolId, out pool))
			poolsById[poolId] = pool = new Stack<T>();
		pool.Push(pooled);
	}

	public virtual void Recycle(T pooled, string poolName)
	{
		Stack<T> pool;
		if (!poolsByName.TryGetValue(poolName, out pool))
			poolsByName[poolName] = pool = new Stack<T>();
		pool.Push(pooled);
	}
}

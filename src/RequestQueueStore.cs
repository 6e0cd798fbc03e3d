/*
 * Keeps request queues in two dictionaries, one keyed by group and one by handle, each entry a
 * BoundedQueue created with capacity 20. Enqueue adds work by group and makes sure the handle has
 * a queue. The getters return null for unknown keys, and the removers do nothing for them.
 */
using System.Collections.Generic;

internal sealed class RequestQueueStore
{
    public Dictionary<int, BoundedQueue<RequestGroup>> groupQueues = new Dictionary<int, BoundedQueue<RequestGroup>>();
    public Dictionary<int, BoundedQueue<RequestHandle>> handleQueues = new Dictionary<int, BoundedQueue<RequestHandle>>();

    public void Enqueue(int handle, int group, List<RequestEntry> requests)
    {
        // The group's queue is created on first use, so repeated calls with one group share a
        // queue. The handle only gets an empty queue here; nothing is pushed onto it.
        if (!this.groupQueues.ContainsKey(group))
        {
            BoundedQueue<RequestGroup> queue = new BoundedQueue<RequestGroup>(20);
            queue.Push(new RequestGroup(requests, null));
            this.groupQueues.Add(group, queue);
        }
        else
        {
            this.groupQueues[group].Push(new RequestGroup(requests, null));
        }

        if (!this.handleQueues.ContainsKey(handle))
        {
            this.handleQueues.Add(handle, new BoundedQueue<RequestHandle>(20));
        }
    }

    public void RemoveGroup(int group)
    {
        if (this.groupQueues.ContainsKey(group))
        {
            this.groupQueues.Remove(group);
        }
    }

    public void RemoveHandle(int handle)
    {
        if (this.handleQueues.ContainsKey(handle))
        {
            this.handleQueues.Remove(handle);
        }
    }

    public BoundedQueue<RequestGroup> GetGroup(int group)
    {
        // Returns null for an unknown group, so callers must check before use.
        if (this.groupQueues.ContainsKey(group))
        {
            return this.groupQueues[group];
        }

        return null;
    }

    public BoundedQueue<RequestHandle> GetHandle(int handle)
    {
        if (this.handleQueues.ContainsKey(handle))
        {
            return this.handleQueues[handle];
        }

        return null;
    }
}

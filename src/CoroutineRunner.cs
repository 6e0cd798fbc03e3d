/*
 * Runs enumerator tasks on a persistent Unity GameObject. StartCoroutine queues tasks, and a loop
 * on the first RunnerBehaviour moves them into a list and steps every task once per frame. Tasks
 * that yield a Unity wait object are handed to the second behaviour, which waits before going on.
 * StopAllCoroutines halts those waits, drops queued tasks and enters a flushing state that admits
 * no new tasks until the list drains, after which stopped turns false again.
 */
using System.Collections;
using Svelto.DataStructures;
using Svelto.Tasks;
using Svelto.Tasks.Internal;
using UnityEngine;

internal sealed class CoroutineRunner : IRunner
{
    private FasterList<IEnumerator> _coroutines;
    private RunnerBehaviour _runnerBehaviour;
    private RunnerBehaviour _yieldBehaviour;
    private GameObject _runnerObject;
    private bool _flushingOnStop;
    private bool _paused;
    private bool _stopped;
    private ThreadSafeQueue<IEnumerator> _newTasks = new ThreadSafeQueue<IEnumerator>();

    public CoroutineRunner()
    {
        _coroutines = new FasterList<IEnumerator>(3);
        _runnerObject = new GameObject(StringTable2.aaia(462333205));
        _runnerBehaviour = _runnerObject.AddComponent<RunnerBehaviour>();
        _yieldBehaviour = _runnerObject.AddComponent<RunnerBehaviour>();
        _runnerBehaviour.StartCoroutine(CreateRunnerLoop());
        // DontDestroyOnLoad keeps the runner and its loop alive across scene loads.
        UnityEngine.Object.DontDestroyOnLoad(_runnerObject);
    }

    public bool paused
    {
        get { return _paused; }
        set { _paused = value; }
    }

    private void SetStopped(bool value)
    {
        _stopped = value;
    }

    public bool stopped
    {
        get { return _stopped; }
    }

    public int numberOfRunningTasks
    {
        get { return _coroutines.Count; }
    }

    public void StopAllCoroutines()
    {
        SetStopped(true);
        paused = false;
        _yieldBehaviour.StopAllCoroutines();
        _newTasks.Clear();
        _flushingOnStop = true;
    }

    public void StartCoroutine(PausableTask task)
    {
        paused = false;
        _newTasks.Enqueue(task);
    }

    protected IEnumerator CreateRunnerLoop()
    {
        while (true)
        {
            // While flushing, newly queued tasks stay in the queue until the list has drained.
            if (_newTasks.Count > 0 && !_flushingOnStop)
            {
                _coroutines.AddRange(_newTasks.DequeueAll());
            }

            for (int index = 0; index < _coroutines.Count; index++)
            {
                IEnumerator task = _coroutines[index];
                try
                {
                    if (!task.MoveNext())
                    {
                        // The index steps back so that the item moved into this slot is still
                        // visited.
                        _coroutines.UnorderredRemoveAt(index--);
                    }
                    else
                    {
                        object current = task.Current;
                        IEnumerator continuation = null;
                        YieldInstructionWrapper wrapper = current as YieldInstructionWrapper;
                        if (wrapper != null)
                        {
                            // A wrapped instruction is waited on by the yield behaviour, while the
                            // task stays in the list and keeps being stepped.
                            current = wrapper.Instruction;
                        }
                        else
                        {
                            continuation = task;
                        }

                        // Any other yielded value, including null, just means the task runs again
                        // next frame.
                        if (current is WWW || current is YieldInstruction || current is AsyncOperation)
                        {
                            _yieldBehaviour.StartCoroutine(YieldThenTask(current, continuation));
                            if (continuation != null)
                            {
                                // A task that yielded a raw wait object leaves the list, and
                                // YieldThenTask resumes it after the wait.
                                _coroutines.UnorderredRemoveAt(index--);
                            }
                        }
                    }
                }
                catch (System.Exception exception)
                {
                    string message = StringTable2.aaia(462333425);
                    Debug.LogException(new CoroutineException(message, exception));
                    // A task that throws is logged and dropped, and the loop goes on with the
                    // rest.
                    _coroutines.UnorderredRemoveAt(index--);
                }
            }

            // Tasks already in the list keep running after StopAllCoroutines, and stopped clears
            // only once all of them have finished.
            if (_flushingOnStop && _coroutines.Count == 0)
            {
                _flushingOnStop = false;
                SetStopped(false);
            }

            yield return null;
        }
    }

    private IEnumerator YieldThenTask(object yieldInstruction, IEnumerator task)
    {
        yield return yieldInstruction;
        // Yielding the enumerator makes Unity run the rest of the task as a nested coroutine; with
        // a null task it just waits one more frame.
        yield return task;
    }
}

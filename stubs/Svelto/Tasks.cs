// Stand-in for Svelto.Tasks: tasks, the pausable task stepper, task routines, the task runner (on the project's CoroutineRunner), waits in game time and the parallel task collection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Svelto.Tasks
{
	public interface IAbstractTask
	{
		bool isDone { get; }
	}

	public interface ITask : IAbstractTask
	{
		void Execute();
	}

	public interface IRunner
	{
		bool paused { get; set; }
		bool stopped { get; }
		int numberOfRunningTasks { get; }
		void StopAllCoroutines();
		void StartCoroutine(PausableTask task);
	}

	public interface ITaskRoutine
	{
		ITaskRoutine SetEnumerator(IEnumerator enumerator);
		void Start();
		void Stop();
	}

	public class CoroutineException : Exception
	{
		public CoroutineException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Steps an enumerator once per MoveNext. A yielded enumerator runs nested to its end before
	/// the outer one resumes; a yielded task is started (Execute for an ITask) and waited on until
	/// isDone; null waits one step; any other value (a Unity yield instruction) is left in Current
	/// for the runner to hand to the engine. It ends when stopped, and makes no progress while its
	/// runner is paused or stopped.
	/// </summary>
	public sealed class PausableTask : IEnumerator
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		readonly IRunner runner;
		IAbstractTask waitingOn;
		object current;
		bool stopped;

		public PausableTask(IEnumerator task, IRunner runner)
		{
			stack.Push(task);
			this.runner = runner;
		}

		public object Current
		{
			get { return current; }
		}

		internal void Stop()
		{
			stopped = true;
		}

		public bool MoveNext()
		{
			current = null;
			if (stopped || (runner != null && runner.stopped))
				return false;
			if (runner != null && runner.paused)
				return true;
			if (waitingOn != null)
			{
				if (!waitingOn.isDone)
					return true;
				waitingOn = null;
			}
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded == null)
					return true;
				IEnumerator nested = yielded as IEnumerator;
				if (nested != null)
				{
					stack.Push(nested);
					continue;
				}
				IAbstractTask task = yielded as IAbstractTask;
				if (task != null)
				{
					ITask executable = task as ITask;
					if (executable != null)
						executable.Execute();
					if (task.isDone)
						continue;
					waitingOn = task;
					return true;
				}
				current = yielded;
				return true;
			}
			return false;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// One shared instance; its runner is the project's CoroutineRunner, created on first use.
	/// </summary>
	public sealed class TaskRunner
	{
		static TaskRunner instance;
		IRunner runner;

		public static TaskRunner Instance
		{
			get
			{
				if (instance == null)
					instance = new TaskRunner();
				return instance;
			}
		}

		internal IRunner Runner
		{
			get
			{
				if (runner == null)
					runner = new CoroutineRunner();
				return runner;
			}
		}

		public ITaskRoutine Run(IEnumerator task)
		{
			ITaskRoutine routine = AllocateNewTaskRoutine().SetEnumerator(task);
			routine.Start();
			return routine;
		}

		public ITaskRoutine Run(Func<IEnumerator> taskGenerator)
		{
			return Run(taskGenerator());
		}

		public ITaskRoutine AllocateNewTaskRoutine()
		{
			return new TaskRoutine(this);
		}
	}

	/// <summary>
	/// Start stops the task it started before and starts the enumerator as a new task.
	/// </summary>
	internal sealed class TaskRoutine : ITaskRoutine
	{
		readonly TaskRunner taskRunner;
		IEnumerator enumerator;
		PausableTask task;

		public TaskRoutine(TaskRunner taskRunner)
		{
			this.taskRunner = taskRunner;
		}

		public ITaskRoutine SetEnumerator(IEnumerator enumerator)
		{
			this.enumerator = enumerator;
			return this;
		}

		public void Start()
		{
			Stop();
			IRunner runner = taskRunner.Runner;
			task = new PausableTask(enumerator, runner);
			runner.StartCoroutine(task);
		}

		public void Stop()
		{
			if (task != null)
				task.Stop();
		}
	}

	/// <summary>
	/// Goes on until the given seconds of game time have passed since its first step.
	/// </summary>
	public sealed class WaitForSecondsEnumerator : IEnumerator
	{
		readonly float seconds;
		float start = -1f;

		public WaitForSecondsEnumerator(float seconds)
		{
			this.seconds = seconds;
		}

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			if (start < 0f)
				start = UnityEngine.Time.time;
			return UnityEngine.Time.time - start < seconds;
		}

		public void Reset()
		{
			start = -1f;
		}
	}

	/// <summary>
	/// Steps every added enumerator once per MoveNext, in the order added, until all have ended,
	/// then calls onComplete. Each is stepped as a PausableTask; a Unity yield instruction inside
	/// one is waited on for a single step only.
	/// </summary>
	public class ParallelTaskCollection : IEnumerator
	{
		readonly List<PausableTask> tasks = new List<PausableTask>();

		public event Action onComplete;

		public object Current
		{
			get { return null; }
		}

		public void Add(IEnumerator task)
		{
			tasks.Add(new PausableTask(task, null));
		}

		public bool MoveNext()
		{
			for (int i = 0; i < tasks.Count; i++)
			{
				if (!tasks[i].MoveNext())
					tasks.RemoveAt(i--);
			}
			if (tasks.Count > 0)
				return true;
			if (onComplete != null)
				onComplete();
			return false;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}

namespace Svelto.Tasks.Internal
{
	public class RunnerBehaviour : UnityEngine.MonoBehaviour
	{
	}
}

// Stand-in for DOTween (DG.Tweening): tweens that move a float from where its getter reads it to an end value over a duration, and sequences that play tweens and callbacks one after another; all are stepped each frame by game time.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal bool killed;

		/// <summary>
		/// Steps the tween by the time given; false once it has ended.
		/// </summary>
		internal abstract bool Step(float deltaTime);
	}

	/// <summary>
	/// Reads its start value on its first step, then moves linearly to the end value.
	/// </summary>
	public sealed class Tweener : Tween
	{
		readonly DOGetter<float> getter;
		readonly DOSetter<float> setter;
		readonly float endValue;
		readonly float duration;
		float start;
		float elapsed = -1f;

		internal Tweener(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
		}

		internal override bool Step(float deltaTime)
		{
			if (elapsed < 0f)
			{
				start = getter();
				elapsed = 0f;
			}
			elapsed += deltaTime;
			float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
			setter(start + (endValue - start) * t);
			return t < 1f;
		}
	}

	public sealed class Sequence : Tween
	{
		internal readonly Queue<Tween> steps = new Queue<Tween>();

		internal override bool Step(float deltaTime)
		{
			while (steps.Count > 0)
			{
				if (steps.Peek().Step(deltaTime))
					return true;
				steps.Dequeue();
				deltaTime = 0f;
			}
			return false;
		}
	}

	sealed class CallbackStep : Tween
	{
		readonly TweenCallback callback;

		internal CallbackStep(TweenCallback callback)
		{
			this.callback = callback;
		}

		internal override bool Step(float deltaTime)
		{
			callback();
			return false;
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> playing = new List<Tween>();
		static Runner runner;

		/// <summary>
		/// A new sequence plays from the next frame on.
		/// </summary>
		public static Sequence Sequence()
		{
			return Play(new Sequence());
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Play(new Tweener(getter, setter, endValue, duration));
		}

		static T Play<T>(T tween) where T : Tween
		{
			if (runner == null)
			{
				GameObject runnerObject = new GameObject("DOTween");
				Object.DontDestroyOnLoad(runnerObject);
				runner = runnerObject.AddComponent<Runner>();
			}
			playing.Add(tween);
			return tween;
		}

		internal static void Remove(Tween tween)
		{
			playing.Remove(tween);
		}

		sealed class Runner : MonoBehaviour
		{
			void Update()
			{
				foreach (Tween tween in playing.ToArray())
					if (tween.killed || !tween.Step(Time.deltaTime))
						playing.Remove(tween);
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// The tween plays as the sequence's next step instead of on its own.
		/// </summary>
		public static Sequence Append(this Sequence sequence, Tween tween)
		{
			DOTween.Remove(tween);
			sequence.steps.Enqueue(tween);
			return sequence;
		}

		public static Sequence AppendCallback(this Sequence sequence, TweenCallback callback)
		{
			sequence.steps.Enqueue(new CallbackStep(callback));
			return sequence;
		}
	}

	public static class TweenExtensions
	{
		/// <summary>
		/// Stops the tween where it is; a missing tween is let be, as in the library.
		/// </summary>
		public static void Kill(this Tween tween, bool complete = false)
		{
			if (tween != null)
				tween.killed = true;
		}
	}
}

using System.Linq;
using Rewired;
using Simulation.Hardware.Movement;
using UnityEngine;

namespace Game.Tests
{
	/// <summary>
	/// Loads the battle scene as the engine does: the battle context object, then frames until the
	/// battle has started.
	/// </summary>
	internal sealed class BattleStart
	{
		public readonly GameObject Scene;
		public readonly BattleContext Context;

		public BattleStart()
		{
			Fabric.EventManager.Instance.posted.Clear();
			Scene = new GameObject("Battle");
			Context = Scene.AddComponent<BattleContext>();
			for (int frame = 0; frame < 20 && (Context.CompositionRoot == null || !Root.IsStarted); frame++)
				GameStart.RunFrames(1);
		}

		public BattleCompositionRoot Root
		{
			get { return Context.CompositionRoot; }
		}

		public BattleCompositionRoot.Robot Local
		{
			get { return Root.Robots.First(robot => robot.data.isLocal); }
		}

		public BattleCompositionRoot.Robot Bot
		{
			get { return Root.Robots.First(robot => robot.data.isAi); }
		}

		public T Get<T>() where T : class
		{
			return Root.Container.Build<T>();
		}

		public static Player Input
		{
			get { return ReInput.players.GetPlayer(0); }
		}

		public static WheelPartComponentImplementor[] Wheels(BattleCompositionRoot.Robot robot)
		{
			return robot.machine.GetComponentsInChildren<WheelPartComponentImplementor>();
		}

		public void End()
		{
			Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 0f);
			Object.Destroy(Scene);
		}
	}
}

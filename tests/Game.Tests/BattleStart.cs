using System.Linq;
using Network.Events;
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

		/// <summary>
		/// A battle the player queued against players, so a match against a remote player.
		/// </summary>
		public static BattleStart AgainstAPlayer()
		{
			Servers.StandInServer.Player.AgainstPlayers = true;
			try
			{
				return new BattleStart();
			}
			finally
			{
				Servers.StandInServer.Player.AgainstPlayers = false;
			}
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

		public static ChunkInfo Hit(int machineId, byte x, byte y, byte z, int damage)
		{
			return new ChunkInfo { Id = machineId, Position = new Byte3(x, y, z), Size = damage };
		}

		/// <summary>
		/// A rail gun shot by the player with the id, striking with the hits given.
		/// </summary>
		public static ItemDropState Shot(int shooter, params ChunkInfo[] hits)
		{
			ItemDropState shot = new ItemDropState();
			shot.Initialize(shooter, new Vector3(1f, 2f, 3f), Vector3.forward, new ActivableItemDescriptor(ItemCategory.RailGun, ItemSize.Tiny), hits.ToList(), 0.25f);
			return shot;
		}

		/// <summary>
		/// The robot's cubes (the first of them when a count is given), hit hard enough to go.
		/// </summary>
		public static ItemDropState Wreck(int shooter, BattleCompositionRoot.Robot robot, int count = int.MaxValue)
		{
			return Shot(shooter, robot.data.cubes.Take(count).Select(cube => Hit(robot.data.machineId, cube.x, cube.y, cube.z, 1000)).ToArray());
		}

		/// <summary>
		/// The event goes to the battle server, which answers or relays it within the frames run.
		/// </summary>
		public void Send(NetworkEvent networkEvent, BinarySerializable payload, int frames = 3)
		{
			Get<INetworkCommandSender>().SendNetworkCommand(networkEvent, payload);
			GameStart.RunFrames(frames);
		}

		public static WheelPartComponentImplementor[] Wheels(BattleCompositionRoot.Robot robot)
		{
			return robot.machine.GetComponentsInChildren<WheelPartComponentImplementor>();
		}

		public void End()
		{
			Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 0f);
			Input.SetAxis(MachineInputWrapper.TURN_INPUT_INDEX, 0f);
			Object.Destroy(Scene);
		}
	}
}

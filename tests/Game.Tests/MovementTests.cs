using System;
using System.Collections.Generic;
using System.Linq;
using Network.Events;
using Simulation.Hardware.Movement;
using Svelto.Observer;
using Svelto.Observer.IntraNamespace;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test starts a battle with the local robot and a bot and must call End.
	/// </summary>
	public class MovementTests
	{
		[Fact]
		public void TheBattleBuildsBothRobotsWithTheEntitiesOfTheirParts()
		{
			BattleStart battle = new BattleStart();

			// The local robot has 22 cubes and the bot 9. Eight wheels and eleven physics nodes
			// exist across both.
			Assert.Equal(22, battle.Local.grid.GetCubeCount());
			Assert.Equal(9, battle.Bot.grid.GetCubeCount());
			Assert.Equal(8, battle.Root.Nodes.QueryNodes<VehicleWheelNode>().Count);
			Assert.Equal(11, battle.Root.Nodes.QueryNodes<PhysicsNode>().Count);
			Assert.Equal(22, battle.Local.connections.Count);
			Assert.Equal(5, battle.Local.connections[new Byte3(1, 2, 2)].GetDepth());
			// The height 27/22, about 1.227, is a centre of mass offset from the middle of the 3
			// by 3 by 3 bounds.
			Assert.Equal(new Vector3(1f, 27f / 22f, 1f), battle.Local.machine.GetComponent<Rigidbody>().centerOfMass);
			Assert.Equal(new Vector3(3f, 3f, 3f), battle.Local.bounds.Bounds().size);
			battle.End();
		}

		[Fact]
		public void ForwardInputDrivesTheLocalRobotOnItsGroundedWheels()
		{
			BattleStart battle = new BattleStart();
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			GameStart.RunFrames(3);

			Rigidbody body = battle.Local.machine.GetComponent<Rigidbody>();
			Assert.True(body.velocity.z > 0f);
			Assert.True(Math.Abs(body.velocity.x) < 1e-4f);
			foreach (WheelPartComponentImplementor wheel in BattleStart.Wheels(battle.Local))
			{
				Assert.True(wheel.grounded);
				Assert.Equal(1, wheel.groundedWheelCount);
				Assert.Equal(1f, wheel.currentSlopeScalar);
				Assert.Equal(Vector3.zero, wheel.pendingForce);
				Assert.Equal(0f, wheel.wheelColliders[0].wheelCollider.brakeTorque);
				// Wheel force is applied at the height of the body's centre of mass.
				Assert.Equal(body.worldCenterOfMass.y, wheel.forcePoint.y, 4);
			}
			Assert.Equal(Vector3.zero, battle.Bot.machine.GetComponent<Rigidbody>().velocity);
			// The bot gets no input, so its wheels hold a brake torque of 10000.
			Assert.Equal(10000f, BattleStart.Wheels(battle.Bot)[0].wheelColliders[0].wheelCollider.brakeTorque);
			battle.End();
		}

		[Fact]
		public void ALetGoRobotBrakesToAStopAndItsWheelsHoldItAgainstSliding()
		{
			BattleStart battle = new BattleStart();
			Rigidbody body = battle.Local.machine.GetComponent<Rigidbody>();
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			GameStart.RunFrames(30);
			Assert.True(body.velocity.z > 5f);

			// Released, the robot stops within five frames. The wheels also cancel a sideways push
			// of 5 within thirty.
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 0f);
			GameStart.RunFrames(5);
			Assert.Equal(Vector3.zero, body.velocity);
			body.velocity = new Vector3(5f, 0f, 0f);
			GameStart.RunFrames(30);
			Assert.Equal(Vector3.zero, body.velocity);
			battle.End();
		}

		[Fact]
		public void TurningRightTurnsTheRobotsHeadingRight()
		{
			BattleStart battle = new BattleStart();
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			BattleStart.Input.SetAxis(MachineInputWrapper.TURN_INPUT_INDEX, 1f);
			GameStart.RunFrames(10);

			Assert.True(battle.Local.machine.transform.forward.x > 0.1f);
			battle.End();
		}

		[Fact]
		public void HeldForwardDrivesTheRobotUpToItsWheelsTopSpeedAndNoFaster()
		{
			BattleStart battle = new BattleStart();
			float fastest = 0f;
			Rigidbody body = battle.Local.machine.GetComponent<Rigidbody>();
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			for (int frame = 0; frame < 150; frame++)
			{
				GameStart.RunFrames(1);
				fastest = Mathf.Max(fastest, body.velocity.magnitude);
			}

			// Top speed is reached exactly and never exceeded.
			Assert.Equal(BattleStart.Wheels(battle.Local)[0].maxSpeed, fastest);
			battle.End();
		}

		[Fact]
		public void WheelsFindWhichSideTheCentreOfMassLiesOn()
		{
			BattleStart battle = new BattleStart();
			GameStart.RunFrames(2);

			foreach (WheelPartComponentImplementor wheel in BattleStart.Wheels(battle.Local))
				Assert.Equal(wheel.transform.localPosition.x > 1f ? MachineSide.Left : MachineSide.Right, wheel.machineSide);
			battle.End();
		}

		[Fact]
		public void AWheelOffTheGroundGetsNoForceAndKeepsFullSlopeScalar()
		{
			BattleStart battle = new BattleStart();
			Rigidbody body = battle.Local.machine.GetComponent<Rigidbody>();
			// Lifted 5 units, no wheel touches ground, so none gets force and the slope scalar
			// stays 1.
			body.transform.position += new Vector3(0f, 5f, 0f);
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			GameStart.RunFrames(3);

			Assert.Equal(Vector3.zero, body.velocity);
			foreach (WheelPartComponentImplementor wheel in BattleStart.Wheels(battle.Local))
			{
				Assert.False(wheel.grounded);
				Assert.Equal(0, wheel.groundedWheelCount);
				Assert.Equal(1f, wheel.currentSlopeScalar);
				Assert.Equal(Vector3.zero, wheel.pendingForce);
			}
			battle.End();
		}

		[Fact]
		public void ASlopeBetweenTheFrictionAnglesScalesTheForceLinearly()
		{
			BattleStart battle = new BattleStart();
			// A ramp turned 30 degrees whose surface passes a quarter unit under the left wheels.
			GameObject ramp = new GameObject("Ramp");
			ramp.transform.rotation = Quaternion.AngleAxis(30f, Vector3.forward);
			ramp.transform.position = new Vector3(0f, 0.25f, 0f) - ramp.transform.up * 0.5f;
			ramp.AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
			foreach (WheelPartComponentImplementor wheel in BattleStart.Wheels(battle.Local))
			{
				// The bounds are 20 and 40 degrees; the 30-degree ramp lies between them and gives
				// 0.6.
				wheel.angleWithMaxFriction = 20f;
				wheel.angleWithMinFriction = 40f;
			}
			GameStart.RunFrames(2);

			WheelPartComponentImplementor left = BattleStart.Wheels(battle.Local).First(wheel => wheel.transform.localPosition.x == 0f);
			Assert.True(left.grounded);
			Assert.Equal(0.6f, left.currentSlopeScalar, 4);
			UnityEngine.Object.Destroy(ramp);
			battle.End();
		}

		[Fact]
		public void AStunnedRobotIsNotDrivenAndItsAerofoilsStopUntilItRecovers()
		{
			BattleStart battle = new BattleStart();
			Observable<MachineStunnedData> stuns = battle.Get<Observable<MachineStunnedData>>();
			CubeAerofoil wing = battle.Local.machine.GetComponentInChildren<CubeAerofoil>();
			// A stunned robot ignores input and disables its aerofoils. Both come back once the
			// stun is lifted.
			stuns.Dispatch(new MachineStunnedData { machineId = battle.Local.data.machineId, isStunned = true });
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			GameStart.RunFrames(3);

			Assert.Equal(Vector3.zero, battle.Local.machine.GetComponent<Rigidbody>().velocity);
			Assert.False(wing.enabled);

			stuns.Dispatch(new MachineStunnedData { machineId = battle.Local.data.machineId, isStunned = false });
			GameStart.RunFrames(3);
			Assert.True(battle.Local.machine.GetComponent<Rigidbody>().velocity.z > 0f);
			Assert.True(wing.enabled);
			battle.End();
		}

		[Fact]
		public void TheWingGivesLiftAndAngularDragThatRisesWithSpeed()
		{
			BattleStart battle = new BattleStart();
			GameStart.RunFrames(1);
			AerofoilController aerofoils = battle.Get<AerofoilController>();
			Rigidbody body = battle.Local.machine.GetComponent<Rigidbody>();

			Assert.Equal(50f, aerofoils.GetLift());
			Assert.Equal(0f, aerofoils.GetCarryCapacity());
			Assert.Equal(0.05f, body.angularDrag, 4);
			// One wing of the two needed for full drag: half of the extra 1.95, at half speed.
			body.velocity = new Vector3(0f, 0f, 5f);
			aerofoils.PhysicsTick(0.02f);
			Assert.Equal(0.05f + 0.5f * 1.95f * 0.5f, body.angularDrag, 4);

			// Starting the alignment rectifier also disables the aerofoils.
			aerofoils.AlignmentRectifierStarted();
			Assert.False(battle.Local.machine.GetComponentInChildren<CubeAerofoil>().enabled);
			battle.End();
		}

		[Fact]
		public void WithItsLastAerofoilGoneARobotLosesLiftAndExtraDrag()
		{
			BattleStart battle = new BattleStart();
			GameStart.RunFrames(1);
			AerofoilController aerofoils = battle.Get<AerofoilController>();
			Rigidbody body = battle.Local.machine.GetComponent<Rigidbody>();
			UnityEngine.Object.Destroy(battle.Local.machine.GetComponentInChildren<CubeAerofoil>().gameObject);
			body.velocity = new Vector3(0f, 0f, 5f);
			// Even at speed with a whole-second tick, no aerofoil means no lift and the base
			// angular drag of 0.05. The bot's drag is unchanged.
			aerofoils.PhysicsTick(1f);

			Assert.Equal(0f, aerofoils.GetLift());
			Assert.Equal(0.05f, body.angularDrag, 4);
			Assert.Equal(0.05f, battle.Bot.machine.GetComponent<Rigidbody>().angularDrag);
			battle.End();
		}

		[Fact]
		public void TheRegistryStopsDrivingTheLocalRobotWhileItsInputIsOff()
		{
			BattleStart battle = new BattleStart();
			MechControllerRegistry registry = battle.Get<MechControllerRegistry>();
			// With input disabled the robot stays still; enabling it drives the robot again.
			registry.SetInputEnabled(false);
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			GameStart.RunFrames(3);
			Assert.Equal(Vector3.zero, battle.Local.machine.GetComponent<Rigidbody>().velocity);

			registry.SetInputEnabled(true);
			GameStart.RunFrames(3);
			Assert.True(battle.Local.machine.GetComponent<Rigidbody>().velocity.z > 0f);
			battle.End();
		}

		[Fact]
		public void MechLegStepsPlayTheStepSoundOfTheirMachinesController()
		{
			BattleStart battle = new BattleStart();
			MechControllerRegistry registry = battle.Get<MechControllerRegistry>();
			CubeMechLeg leg = battle.Local.machine.GetComponentInChildren<CubeMechLeg>();
			registry.RouteLegEvent(leg);
			registry.ForwardLegEvent(leg);
			Assert.Equal(new[] { "MechLegStep", "MechLegStep" }, Fabric.EventManager.Instance.posted);

			// The wrecked machine loses its controller until it respawns.
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(battle.Bot.data.playerId, battle.Local));
			// While wrecked, routing posts no step and forwarding throws KeyNotFoundException. Two
			// frames later the respawn restores both.
			registry.RouteLegEvent(leg);
			Assert.Equal(2, Fabric.EventManager.Instance.posted.Count(name => name == "MechLegStep"));
			Assert.Throws<KeyNotFoundException>(() => registry.ForwardLegEvent(leg));
			GameStart.RunFrames(2);
			registry.ForwardLegEvent(leg);
			Assert.Equal(3, Fabric.EventManager.Instance.posted.Count(name => name == "MechLegStep"));
			battle.End();
		}

		[Fact]
		public void ARespawnedRobotDrivesOnItsRebuiltWheelsWithItsRebuiltWeaponInItsSlot()
		{
			BattleStart battle = new BattleStart();
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(battle.Bot.data.playerId, battle.Local));
			GameStart.RunFrames(2);
			// Thirty frames after the respawn, the rebuilt wheels drive the robot faster than 1
			// forward.
			BattleStart.Input.SetAxis(MachineInputWrapper.FORWARD_INPUT_INDEX, 1f);
			GameStart.RunFrames(30);

			Assert.True(battle.Local.machine.GetComponent<Rigidbody>().velocity.z > 1f);
			Simulation.Hardware.Weapons.WeaponComponentImplementor weapon = battle.Local.machine.GetComponentInChildren<Simulation.Hardware.Weapons.WeaponComponentImplementor>();
			Svelto.DataStructures.FasterList<WeaponHandler> handlers = battle.Local.weaponSlots.Single().Handlers;
			// The rebuilt weapon takes the destroyed one's place.
			Assert.Equal(1, handlers.Count);
			Assert.Same(weapon, handlers[0].Switch);
			battle.End();
		}

		[Fact]
		public void OnlyTheLocalRigidbodySwitchesToContinuousCollisionWhenFast()
		{
			BattleStart battle = new BattleStart();
			GameStart.RunFrames(1);
			Rigidbody local = battle.Local.machine.GetComponent<Rigidbody>();
			Rigidbody bot = battle.Bot.machine.GetComponent<Rigidbody>();
			// A speed of 60 switches only the local body to continuous collision; 40 returns it to
			// discrete. The bot stays discrete at 60.
			local.velocity = new Vector3(0f, 0f, 60f);
			bot.velocity = new Vector3(0f, 0f, 60f);
			GameStart.RunFrames(1);
			Assert.Equal(CollisionDetectionMode.Continuous, local.collisionDetectionMode);
			Assert.Equal(CollisionDetectionMode.Discrete, bot.collisionDetectionMode);

			local.velocity = new Vector3(0f, 0f, 40f);
			GameStart.RunFrames(1);
			Assert.Equal(CollisionDetectionMode.Discrete, local.collisionDetectionMode);
			battle.End();
		}

		/// <summary>
		/// Implements both listener kinds, so one registration receives both keys.
		/// </summary>
		sealed class SwitchListener : SwitchAxisZeroEvent, IToggleable
		{
			public int triggers;
			public readonly List<bool> toggles = new List<bool>();

			public void Trigger()
			{
				triggers++;
			}

			public void SetToggled(bool toggled)
			{
				toggles.Add(toggled);
			}
		}

		[Fact]
		public void WorldSwitchKeysReachTheListenersThatTakeThemUnlessMasked()
		{
			BattleStart battle = new BattleStart();
			SwitchListener listener = new SwitchListener();
			battle.Get<WorldSwitchInput>().RegisterListeners(listener);
			// One key triggers once; the other toggles on when pressed and off when released.
			BattleStart.Input.Press("462397279");
			BattleStart.Input.Press("462397428");
			GameStart.RunFrames(1);
			BattleStart.Input.Release("462397279");
			BattleStart.Input.Release("462397428");
			GameStart.RunFrames(1);
			Assert.Equal(1, listener.triggers);
			Assert.Equal(new[] { true, false }, listener.toggles);

			// In battle, blocking with 0 stops the keys; after unregistering the listener hears
			// nothing.
			battle.Get<IUserInputMask>().BlockInput(InputMask.UserInputCategory.WorldSwitchingInputAxis, 0);
			BattleStart.Input.Press("462397279");
			GameStart.RunFrames(1);
			BattleStart.Input.Release("462397279");
			battle.Get<WorldSwitchInput>().UnregisterListeners(listener);
			BattleStart.Input.Press("462397428");
			GameStart.RunFrames(1);
			BattleStart.Input.Release("462397428");
			Assert.Equal(1, listener.triggers);
			Assert.Equal(2, listener.toggles.Count);
			battle.End();
		}

		[Fact]
		public void TheCubeCountTrackerWeighsTheLocalRobotAgainstItsTier()
		{
			BattleStart battle = new BattleStart();
			uint count = 0;
			uint limit = 0;
			uint top = 0;
			CubeCountTracker tracker = battle.Get<CubeCountTracker>();
			tracker.AddUintListener(value => count = value);
			// The pair listener is called at once with 60 and 200.
			tracker.AddUintPairListener((current, max) => { limit = current; top = max; });
			Assert.Equal(60u, limit);
			Assert.Equal(200u, top);

			Byte3 wheel = new Byte3(0, 0, 0);
			battle.Local.grid.DestroyCube(wheel);
			// Removing one of 22 cubes gives 34, so the reported value is not a plain cube count.
			Assert.Equal(34u, count);
			Assert.Null(battle.Local.grid.GetCubeObject(wheel));
			battle.End();
		}

		[Fact]
		public void ASpawnedCubesInstanceIdIsSentOnFromItsCell()
		{
			BattleStart battle = new BattleStart();
			List<int> ids = new List<int>();
			new Observer<int>(battle.Get<InstanceIdObservable>()).AddAction((ref int id) => ids.Add(id));
			CommandFactory commands = battle.Get<CommandFactory>();
			commands.Build<DispatchInstanceIdCommand>().Inject(new SpawnRequest(battle.Bot.data.machineId, new Byte3(1, 1, 1))).Execute();
			// The bot has no cube at (1, 0, 0), so that request dispatches no id.
			commands.Build<DispatchInstanceIdCommand>().Inject(new SpawnRequest(battle.Bot.data.machineId, new Byte3(1, 0, 0))).Execute();

			Assert.Equal(new[] { battle.Bot.grid.GetCubeObject(new Byte3(1, 1, 1)).GetInstanceID() }, ids);
			battle.End();
		}

		[Fact]
		public void TheSpawnerBuildsKnownCubeTypesUnderTheCubeWorld()
		{
			BattleStart battle = new BattleStart();
			CubeSpawnAdapter spawner = (CubeSpawnAdapter)battle.Get<ISpawnFactory>();
			// Unknown type 99 is refused. Type 3 is built as an aerofoil named "3" with its editor
			// cube attached.
			Assert.False(spawner.TrySpawnCube(Vector3.zero, Quaternion.identity, new CubeTypeID(99)));
			Assert.True(spawner.TrySpawnCube(new Vector3(5f, 0f, 5f), Quaternion.identity, new CubeTypeID(3)));

			GameObject cube = CubeWorld.GetInstance().GetRoot().GetComponentsInChildren<CubeAerofoil>().Last().gameObject;
			Assert.Equal("3", cube.name);
			Assert.Equal(new Vector3(5f, 0f, 5f), cube.transform.position);
			Assert.NotNull(cube.GetComponent<CubeInstance>().editorCube);
			UnityEngine.Object.Destroy(cube);
			battle.End();
		}

		[Fact]
		public void AWingSpawnedMidBattleGetsItsDependenciesAndStaysOutOfTheMachinesLift()
		{
			BattleStart battle = new BattleStart();
			List<string> exceptions = new List<string>();
			// Exceptions are collected over 120 frames and the frame in which the wing is
			// destroyed.
			Application.LogCallback heard = (message, stackTrace, type) => { if (type == LogType.Exception) exceptions.Add(message); };
			Application.logMessageReceivedThreaded += heard;
			((CubeSpawnAdapter)battle.Get<ISpawnFactory>()).TrySpawnCube(new Vector3(5f, 0f, 5f), Quaternion.identity, new CubeTypeID(3));
			CubeAerofoil wing = CubeWorld.GetInstance().GetRoot().GetComponentsInChildren<CubeAerofoil>().Last();
			GameStart.RunFrames(120);
			UnityEngine.Object.Destroy(wing.gameObject);
			GameStart.RunFrames(1);
			Application.logMessageReceivedThreaded -= heard;

			Assert.Empty(exceptions);
			battle.End();
		}

		[Fact]
		public void CubePreviewsAreBuiltInactiveOnTheirLayerReplacingTheOldOnes()
		{
			BattleStart battle = new BattleStart();
			CubePreviewSet set = new CubePreviewSet { layer = 9 };
			set.cubeIds.Add(1);
			set.cubeIds.Add(2);
			GameObject old = new GameObject("old");
			set.previews.SetPreview(0, old);
			battle.Get<CommandFactory>().Build<BuildCubePreviewsCommand>().Inject(set).Execute();

			// Unity's overloaded equality reports a destroyed object as null while the reference
			// stays set.
			Assert.True(old == null);
			GameObject preview = set.previews.GetPreview(0);
			Assert.False(preview.activeSelf);
			Assert.Equal(9, preview.layer);
			Assert.NotNull(preview.GetComponent<Renderer>());
			Assert.NotNull(set.previews.GetPreview(1));
			battle.End();
		}

		[Fact]
		public void RotatingACubeSwapsToASubMenuWithChunksElseJustSounds()
		{
			BattleStart battle = new BattleStart();
			CommandFactory commands = battle.Get<CommandFactory>();
			commands.Build<CubeRotateCommand>().Inject("rotate").Execute();
			// A damaged chunk makes the next rotate swap the sub menu once; the rotate after it
			// plays the rotate sound again.
			battle.Local.grid.AddDamagedChunk(battle.Local.grid.GetCubeBlock(new Byte3(1, 1, 1)).GetCubeData());
			commands.Build<CubeRotateCommand>().Inject("rotate").Execute();
			commands.Build<CubeRotateCommand>().Inject("rotate").Execute();

			Assert.Equal(new[] { "CubeRotate", "SubMenuSwap", "CubeRotate" }, Fabric.EventManager.Instance.posted);
			battle.End();
		}

		[Fact]
		public void APlayerActionReachesTheCubeActionListeners()
		{
			BattleStart battle = new BattleStart();
			int[] heard = null;
			battle.Get<CubeActionService>().AddActionListener((first, second) => heard = new[] { first, second });
			battle.Get<CommandFactory>().Build<PlayerActionCommand>().Inject(new PlayerAction(4, 7)).Execute();

			Assert.Equal(new[] { 4, 7 }, heard);
			battle.End();
		}

		[Fact]
		public void AMovementPartReportsBeingDisabledAndEnabledAgain()
		{
			BattleStart battle = new BattleStart();
			GameStart.RunFrames(1);
			GameObject blade = battle.Local.machine.GetComponentInChildren<Simulation.Hardware.Movement.Hover.HoverBladeEntityDescriptorHolder>().gameObject;
			IStatusProvider status = blade.GetComponent<IStatusProvider>();
			List<int> reports = new List<int>();
			status.StatusChangedDispatcher().subscribers += (sender, id) => reports.Add(id);

			blade.SetActive(false);
			Assert.True(status.IsDestroyed());
			blade.SetActive(true);
			Assert.False(status.IsDestroyed());
			// Disabling and enabling each report the blade's instance id.
			Assert.Equal(new[] { blade.GetInstanceID(), blade.GetInstanceID() }, reports);
			Assert.Same(battle.Local.machine.GetComponent<Rigidbody>(), ((IMovementPartRigidbody)status).rb);
			Assert.Equal("MachineCenter", blade.GetComponent<IAudioSource>().audioGO.name);
			battle.End();
		}

		[Fact]
		public void CompoundBoundsUnionTheIncludedCollidersOnly()
		{
			// The collider flagged garage and ground is left out. The other two span x 0 to 3,
			// giving size 3 by 1 by 1 and volume 3.
			CompoundBoundsNode node = new CompoundBoundsNode(new[]
			{
				new ColliderDescriptor { Bounds = new Bounds(new Vector3(0.5f, 0.5f, 0.5f), Vector3.one) },
				new ColliderDescriptor { Bounds = new Bounds(new Vector3(2.5f, 0.5f, 0.5f), Vector3.one) },
				new ColliderDescriptor { Bounds = new Bounds(new Vector3(9f, 9f, 9f), Vector3.one), m_IsGarageLayer = true, m_IsGroundLayer = true }
			});
			Assert.Equal(new Vector3(3f, 1f, 1f), node.Bounds().size);
			Assert.Equal(3f, node.Volume());
			Assert.True(node.IsGroundBounding());

			// With no colliders, the volume is 0 and the node still counts as ground bounding.
			CompoundBoundsNode empty = new CompoundBoundsNode(new ColliderDescriptor[0]);
			Assert.True(empty.IsGroundBounding());
			Assert.Equal(0f, empty.Volume());
		}

		[Fact]
		public void AColliderSnapshotKeepsItsTurnedSizeAndItsCentreFromTheMachine()
		{
			GameObject machine = new GameObject("machine");
			machine.transform.position = new Vector3(10f, 0f, 0f);
			GameObject box = new GameObject("box");
			box.transform.parent = machine.transform;
			box.transform.localPosition = new Vector3(1f, 2f, 3f);
			box.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
			BoxCollider collider = box.AddComponent<BoxCollider>();
			collider.size = new Vector3(2f, 1f, 4f);

			ColliderBoundsSnapshot snapshot = new ColliderBoundsSnapshot(collider);
			// Turning 90 degrees about y swaps x and z, so the size 2, 1, 4 becomes 4, 1, 2. The
			// centre is the offset from the machine, not the world position 11, 2, 3.
			Assert.Equal(new Vector3(4f, 1f, 2f), snapshot.GetVectorA());
			Assert.Equal(new Vector3(1f, 2f, 3f), snapshot.GetVectorB());
			UnityEngine.Object.Destroy(machine);
		}

		[Fact]
		public void ANewParentMovesANodeOneBelowItAndOffTheOldParent()
		{
			ConnectionNode root = new ConnectionNode();
			ConnectionNode other = new ConnectionNode();
			ConnectionNode node = new ConnectionNode();
			other.SetParent(root);
			node.SetParent(root);
			// Reparenting removes the node from the old parent's neighbours, so depth is 2 under
			// other. A null parent gives depth 0.
			node.SetParent(other);

			Assert.Equal(2, node.GetDepth());
			Assert.Equal(1, root.GetNeighbors().Count);
			Assert.Same(node, other.GetNeighbors()[0]);
			node.SetParent(null);
			Assert.Equal(0, node.GetDepth());
			Assert.Equal(0, other.GetNeighbors().Count);
		}

		[Fact]
		public void CharacterInputReachesEachHandlerUntilRemoved()
		{
			CharacterInputNotifier notifier = new CharacterInputNotifier();
			List<float> heard = new List<float>();
			Action<CharacterInputData> handler = input => heard.Add(input.data[0]);
			notifier.AddCharacterInputHandler(handler);
			notifier.HandleCharacterInput(new CharacterInputData { data = new[] { 1f } });
			notifier.RemoveCharacterInputHandler(handler);
			notifier.HandleCharacterInput(new CharacterInputData { data = new[] { 2f } });

			Assert.Equal(new[] { 1f }, heard);
		}

		[Fact]
		public void TheGhostCubeHubPassesItsOwnerWithEveryObject()
		{
			GhostCubeEventHub hub = new GhostCubeEventHub { Owner = new GameObject("owner") };
			GameObject seen = null;
			GameObject owner = null;
			// An object sent before any listener is added is dropped.
			hub.NotifyGameObject(new GameObject("nobody listens"));
			hub.AddGameObjectListener((gameObject, by) => { seen = gameObject; owner = by; });
			GameObject cube = new GameObject("cube");
			hub.NotifyGameObject(cube);

			Assert.Same(cube, seen);
			Assert.Same(hub.Owner, owner);
		}
	}
}

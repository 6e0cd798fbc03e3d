// Stand-in for the Unity engine's Resources: the cube prefab assets, each a cube type's root with its build-mode and battle objects, built on first load and kept out of the scene; other assets made on first load (the preset avatar map); text assets are the .txt files of the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using Simulation.Hardware.Movement;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> loadedAssets = new Dictionary<string, Object>();

		/// <summary>
		/// The battle object of each cube prefab: a one-unit box, and the parts the cube is.
		/// </summary>
		static readonly Dictionary<string, Action<GameObject>> battleParts = new Dictionary<string, Action<GameObject>>
		{
			{ "Cube", cube => cube.AddComponent<BoxCollider>() },
			{ "Wheel", Wheel },
			{ "Wing", Wing },
			{ "HoverBlade", cube => MovementPart(cube).AddComponent<Simulation.Hardware.Movement.Hover.HoverBladeEntityDescriptorHolder>() },
			{ "InsectLeg", cube => MovementPart(cube).AddComponent<Simulation.Hardware.Movement.InsectLegs.InsectLegEntityDescriptorHolder>() },
			{ "MechLeg", cube => MovementPart(cube).AddComponent<Simulation.Hardware.Movement.MechLegs.MechLegEntityDescriptorHolder>().gameObject.AddComponent<CubeMechLeg>() }
		};

		/// <summary>
		/// Assets that are not prefabs, made on first load.
		/// </summary>
		static readonly Dictionary<string, Func<Object>> assets = new Dictionary<string, Func<Object>>
		{
			{ "462362987", () => new PresetAvatarMap() }
		};

		public static Object Load(string path)
		{
			return Load<Object>(path);
		}

		/// <summary>
		/// Null for a name with no asset, as in the engine.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			Func<Object> asset;
			if (assets.TryGetValue(path, out asset))
			{
				if (!loadedAssets.ContainsKey(path))
					loadedAssets[path] = asset();
				return loadedAssets[path] as T;
			}
			if (typeof(T) == typeof(TextAsset))
			{
				string file = Path.Combine(Folder, path + ".txt");
				return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
			}
			GameObject prefab;
			if (!loaded.TryGetValue(path, out prefab))
			{
				Action<GameObject> parts;
				if (!battleParts.TryGetValue(path, out parts))
					return null;
				loaded[path] = prefab = Asset(path);
				GameObject editorCube = Asset(path);
				editorCube.AddComponent<BoxCollider>();
				editorCube.AddComponent<Renderer>();
				GameObject simulationCube = Asset(path);
				parts(simulationCube);
				CubeInstance instance = prefab.AddComponent<CubeInstance>();
				instance.editorCube = editorCube;
				instance.simulationCube = simulationCube;
			}
			return prefab as T;
		}

		/// <summary>
		/// The Resources folder the text assets are read from.
		/// </summary>
		public static string Folder
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		static GameObject Asset(string name)
		{
			GameObject asset = new GameObject(name);
			asset.asset = true;
			return asset;
		}

		static GameObject MovementPart(GameObject cube)
		{
			cube.AddComponent<BoxCollider>();
			cube.AddComponent<BaseMovementPartComponentImplementor>();
			cube.AddComponent<MovementPartOwnerComponentImplementor>();
			cube.AddComponent<AudioGameObjectComponentImplementor>();
			return cube;
		}

		/// <summary>
		/// The wheel collider sits on a child at the cube's centre.
		/// </summary>
		static void Wheel(GameObject cube)
		{
			MovementPart(cube).AddComponent<WheelPartComponentImplementor>();
			cube.AddComponent<Simulation.Hardware.Movement.Wheeled.WheelEntityDescriptorHolder>();
			GameObject wheel = new GameObject("WheelCollider");
			wheel.transform.parent = cube.transform;
			wheel.AddComponent<WheelCollider>();
		}

		static void Wing(GameObject cube)
		{
			cube.AddComponent<BoxCollider>();
			CubeAerofoil wing = cube.AddComponent<CubeAerofoil>();
			wing.maxCarryingMass = 50f;
			wing.angularDragMax = 2f;
			wing.optimumVelocity = 10f;
			wing.numAerofoilsForMaxAngularDrag = 2f;
		}
	}
}

using System;
using System.Collections.Generic;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// The garage's cube world: the robot being built, its cubes on the garage grid. Cubes of types
/// the cube database knows are spawned as objects; others stay data on their cell. A cube is
/// placed on the cell a face points to, which must be inside the grid, empty, and the type known.
/// </summary>
internal sealed class GarageCubeWorld : ICubeWorld
{
	MachineModel model = new MachineModel();
	Action<ChunkDamageInfo> onCubeAdded = delegate { };
	Action<ChunkDamageInfo> onCubeRemoved = delegate { };
	Action onWorldChanged = delegate { };

	[Inject]
	internal CubeEventSource Grid { private get; set; }

	[Inject]
	internal CubeTypeDatabase CubeTypes { private get; set; }

	[Inject]
	internal ISpawnFactory Spawner { private get; set; }

	public void AddCubeAddedListener(Action<ChunkDamageInfo> listener) { onCubeAdded += listener; }

	public void RemoveCubeAddedListener(Action<ChunkDamageInfo> listener) { onCubeAdded -= listener; }

	public void AddCubeRemovedListener(Action<ChunkDamageInfo> listener) { onCubeRemoved += listener; }

	public void RemoveCubeRemovedListener(Action<ChunkDamageInfo> listener) { onCubeRemoved -= listener; }

	public void AddWorldChangedListener(Action listener) { onWorldChanged += listener; }

	public void RemoveWorldChangedListener(Action listener) { onWorldChanged -= listener; }

	public bool IsHitCubeOfType(RaycastHit hit, CubeTypeID type)
	{
		return hit.collider != null && CubeTypes.GetCubeTypeId(hit.collider.gameObject).ID == type.ID;
	}

	public bool CanPlaceCube(Int3 cell, Int3 face, Vector3 point, CubeTypeID type)
	{
		return CastCube(new Int3(cell.x + face.x, cell.y + face.y, cell.z + face.z), null) && CubeTypes.IsCubeTypeKnown(type);
	}

	public bool CanPlaceCube(Vector3 point, CubeTypeID type)
	{
		return CanPlaceCube(CellAt(point), new Int3(0, 0, 0), point, type);
	}

	/// <summary>
	/// A cube can be cast into a cell inside the grid that holds none.
	/// </summary>
	public bool CastCube(Int3 cell, ICubeCaster caster)
	{
		return Grid.IsInBounds(cell) && !Grid.IsOccupied(cell);
	}

	public GameObject CreateCubeObject(Int3 cell, Int3 face, Vector3 point, CubeTypeID type, int rotation, ICubeCaster caster, Quaternion orientation)
	{
		if (!CanPlaceCube(cell, face, point, type))
			return null;
		Byte3 target = new Byte3((byte)(cell.x + face.x), (byte)(cell.y + face.y), (byte)(cell.z + face.z));
		model.cubes[target] = type;
		Place(target, type, orientation);
		onWorldChanged();
		return Grid.GetCubeObject(target);
	}

	/// <summary>
	/// The marker of where a caster would put its cube.
	/// </summary>
	public GameObject CreateCasterObject(Int3 cell, Int3 face, Vector3 point, ICubeCaster caster, Quaternion orientation)
	{
		GameObject marker = new GameObject();
		marker.transform.position = point;
		marker.transform.rotation = orientation;
		return marker;
	}

	public void ApplyChunkDamage(ChunkDamageInfo chunk)
	{
		Grid.AddDamagedChunk(chunk);
	}

	/// <summary>
	/// Takes every cube off the grid; the model stays, so RebuildWorld brings it back.
	/// </summary>
	public void ClearWorld()
	{
		foreach (Byte3 cell in new List<Byte3>(Grid.GetMachineModel().cubes.Keys))
			Remove(cell);
		onWorldChanged();
	}

	public void RebuildWorld()
	{
		ClearWorld();
		foreach (KeyValuePair<Byte3, CubeTypeID> cube in model.cubes)
			Place(cube.Key, cube.Value, Quaternion.identity);
		onWorldChanged();
	}

	public void SetMachineModel(MachineModel machineModel)
	{
		model = new MachineModel(machineModel);
		RebuildWorld();
	}

	/// <summary>
	/// Removes every cube of the type with this number.
	/// </summary>
	public void RemoveCubeById(int id)
	{
		foreach (KeyValuePair<Byte3, CubeTypeID> cube in new List<KeyValuePair<Byte3, CubeTypeID>>(model.cubes))
		{
			if (cube.Value.ID == (uint)id)
			{
				model.cubes.Remove(cube.Key);
				Remove(cube.Key);
			}
		}
		onWorldChanged();
	}

	void Place(Byte3 cell, CubeTypeID type, Quaternion orientation)
	{
		bool known = CubeTypes.IsCubeTypeKnown(type);
		CubeTypeData data = known ? CubeTypes.GetCubeTypeData(type) : new CubeTypeData { cubeType = type };
		GameObject cube = known ? Spawner.CreateCubeObject(type, new Vector3(cell.x, cell.y, cell.z), orientation, Simulation.Hardware.Weapons.TargetType.Player) : null;
		ChunkDamageInfo chunk = new ChunkDamageInfo(data, cell);
		Grid.AddCube(cell, chunk, cube);
		onCubeAdded(chunk);
	}

	void Remove(Byte3 cell)
	{
		ChunkDamageInfo chunk = Grid.GetCubeBlock(cell).GetCubeData();
		GameObject cube = Grid.GetCubeObject(cell);
		Grid.RemoveCube(cell, chunk, cube);
		if (cube != null)
			UnityEngine.Object.Destroy(cube);
		onCubeRemoved(chunk);
	}

	static Int3 CellAt(Vector3 point)
	{
		return new Int3((int)Math.Floor(point.x), (int)Math.Floor(point.y), (int)Math.Floor(point.z));
	}
}

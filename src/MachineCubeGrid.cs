using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cubes of one machine on its grid: a cell holds one cube, its chunk data and its object.
/// Cells are one unit wide, counted from the machine's origin. While locked the grid takes no
/// changes.
/// </summary>
internal sealed class MachineCubeGrid : CubeEventSource
{
	readonly Dictionary<Byte3, ChunkDamageInfo> chunks = new Dictionary<Byte3, ChunkDamageInfo>();
	readonly Dictionary<Byte3, GameObject> objects = new Dictionary<Byte3, GameObject>();
	readonly Dictionary<Byte3, CubeBlock> blocks = new Dictionary<Byte3, CubeBlock>();
	readonly HashSet<ChunkDamageInfo> damaged = new HashSet<ChunkDamageInfo>();
	readonly HashSet<ChunkDamageInfo> destroyed = new HashSet<ChunkDamageInfo>();
	readonly MachineModel model = new MachineModel();
	readonly Byte3 size;
	readonly Transform origin;
	Action<Byte3, CubeBlock> onCubeAdded = delegate { };
	Action<Byte3, CubeBlock> onCubeRemoved = delegate { };
	bool locked;

	public MachineCubeGrid(Transform origin, Byte3 size)
	{
		this.origin = origin;
		this.size = size;
	}

	public void AddCubeAddedListener(Action<Byte3, CubeBlock> listener)
	{
		onCubeAdded += listener;
	}

	public void RemoveCubeAddedListener(Action<Byte3, CubeBlock> listener)
	{
		onCubeAdded -= listener;
	}

	public void AddCubeRemovedListener(Action<Byte3, CubeBlock> listener)
	{
		onCubeRemoved += listener;
	}

	public void RemoveCubeRemovedListener(Action<Byte3, CubeBlock> listener)
	{
		onCubeRemoved -= listener;
	}

	public GameObject GetCubeObject(Int3 gridPosition)
	{
		return IsInBounds(gridPosition) ? GetCubeObject(ToByte3(gridPosition)) : null;
	}

	public GameObject GetCubeObject(Byte3 gridPosition)
	{
		GameObject cube;
		return objects.TryGetValue(gridPosition, out cube) ? cube : null;
	}

	public CubeBlock GetCubeBlock(Int3 gridPosition)
	{
		return IsInBounds(gridPosition) ? GetCubeBlock(ToByte3(gridPosition)) : null;
	}

	public CubeBlock GetCubeBlock(Byte3 gridPosition)
	{
		CubeBlock block;
		return blocks.TryGetValue(gridPosition, out block) ? block : null;
	}

	/// <summary>
	/// A cube put on an occupied cell replaces the one there, which counts as removed.
	/// </summary>
	public void AddCube(Byte3 gridPosition, ChunkDamageInfo chunk, GameObject cubeObject)
	{
		if (locked)
			return;
		if (blocks.ContainsKey(gridPosition))
			Remove(gridPosition);
		CubeBlock block = new CubeBlock(chunk);
		chunks[gridPosition] = chunk;
		objects[gridPosition] = cubeObject;
		blocks[gridPosition] = block;
		model.cubes[gridPosition] = chunk.GetTypeInfo().cubeType;
		onCubeAdded(gridPosition, block);
	}

	public void RemoveCube(Byte3 gridPosition, ChunkDamageInfo chunk, GameObject cubeObject)
	{
		if (!locked && blocks.ContainsKey(gridPosition))
			Remove(gridPosition);
	}

	void Remove(Byte3 gridPosition)
	{
		CubeBlock block = blocks[gridPosition];
		chunks.Remove(gridPosition);
		objects.Remove(gridPosition);
		blocks.Remove(gridPosition);
		model.cubes.Remove(gridPosition);
		onCubeRemoved(gridPosition, block);
	}

	public bool IsOccupied(Int3 gridPosition)
	{
		return IsInBounds(gridPosition) && IsOccupied(ToByte3(gridPosition));
	}

	public bool IsOccupied(Byte3 gridPosition)
	{
		return blocks.ContainsKey(gridPosition);
	}

	public bool IsInBounds(Int3 gridPosition)
	{
		return gridPosition.x >= 0 && gridPosition.y >= 0 && gridPosition.z >= 0 && gridPosition.x < size.x && gridPosition.y < size.y && gridPosition.z < size.z;
	}

	public bool IsInBounds(Byte3 gridPosition)
	{
		return gridPosition.x < size.x && gridPosition.y < size.y && gridPosition.z < size.z;
	}

	/// <summary>
	/// The cell the hit went into: half a cell behind the hit point, along the hit normal. The
	/// layer is not looked at.
	/// </summary>
	public Int3 GetGridPosition(RaycastHit hit, int layer)
	{
		Vector3 local = Quaternion.Inverse(origin.rotation) * (hit.point - hit.normal * 0.5f - origin.position);
		return new Int3((int)Math.Floor(local.x + 0.5f), (int)Math.Floor(local.y + 0.5f), (int)Math.Floor(local.z + 0.5f));
	}

	public void SetLocked(bool locked)
	{
		this.locked = locked;
	}

	public Byte3 GetGridSize()
	{
		return size;
	}

	public HashSet<ChunkDamageInfo> GetDamagedChunks()
	{
		return damaged;
	}

	public HashSet<ChunkDamageInfo> GetDestroyedChunks()
	{
		return destroyed;
	}

	public void AddDamagedChunk(ChunkDamageInfo chunk)
	{
		damaged.Add(chunk);
	}

	public void AddDestroyedChunk(ChunkDamageInfo chunk)
	{
		destroyed.Add(chunk);
	}

	public int GetCubeCount()
	{
		return blocks.Count;
	}

	public IEnumerable<ChunkDamageInfo> GetCubes()
	{
		return chunks.Values;
	}

	/// <summary>
	/// The objects of the occupied cells around the cell: the six face neighbours, or all 26 with
	/// diagonals, and the cell itself when asked.
	/// </summary>
	public List<GameObject> GetNeighbours(Byte3 gridPosition, bool includeDiagonals, bool includeSelf)
	{
		List<GameObject> neighbours = new List<GameObject>();
		for (int x = -1; x <= 1; x++)
		{
			for (int y = -1; y <= 1; y++)
			{
				for (int z = -1; z <= 1; z++)
				{
					int offsets = Math.Abs(x) + Math.Abs(y) + Math.Abs(z);
					if ((offsets == 0 && !includeSelf) || (offsets > 1 && !includeDiagonals))
						continue;
					GameObject cube = GetCubeObject(new Int3(gridPosition.x + x, gridPosition.y + y, gridPosition.z + z));
					if (cube != null)
						neighbours.Add(cube);
				}
			}
		}
		return neighbours;
	}

	public MachineModel GetMachineModel()
	{
		return model;
	}

	/// <summary>
	/// The cube is removed, its chunk counts as destroyed and its object goes.
	/// </summary>
	public void DestroyCube(Byte3 gridPosition)
	{
		if (locked || !blocks.ContainsKey(gridPosition))
			return;
		GameObject cube = objects[gridPosition];
		destroyed.Add(chunks[gridPosition]);
		Remove(gridPosition);
		UnityEngine.Object.Destroy(cube);
	}

	public void ReplaceCube(Byte3 gridPosition, ChunkDamageInfo chunk, GameObject cubeObject)
	{
		AddCube(gridPosition, chunk, cubeObject);
	}

	public Byte3 GetCenter()
	{
		return new Byte3((byte)(size.x / 2), (byte)(size.y / 2), (byte)(size.z / 2));
	}

	/// <summary>
	/// Waits a frame, then reports the box around the colliders of the cube objects; an empty
	/// grid reports an empty box at its origin.
	/// </summary>
	public IEnumerator CalculateBounds(Action<Bounds> onBoundsCalculated)
	{
		yield return null;
		Bounds bounds = new Bounds(origin.position, Vector3.zero);
		bool first = true;
		foreach (GameObject cube in objects.Values)
		{
			foreach (Collider collider in cube.GetComponentsInChildren<Collider>())
			{
				if (first)
					bounds = collider.bounds;
				else
					bounds.Encapsulate(collider.bounds);
				first = false;
			}
		}
		onBoundsCalculated(bounds);
	}

	/// <summary>
	/// The mean cell of the model's cubes, in grid units; the zero vector for an empty model.
	/// </summary>
	public Vector3 GetCenterOfMass(MachineModel model)
	{
		if (model.cubes.Count == 0)
			return Vector3.zero;
		Vector3 sum = Vector3.zero;
		foreach (Byte3 cell in model.cubes.Keys)
			sum += new Vector3(cell.x, cell.y, cell.z);
		return sum / model.cubes.Count;
	}

	static Byte3 ToByte3(Int3 gridPosition)
	{
		return new Byte3((byte)gridPosition.x, (byte)gridPosition.y, (byte)gridPosition.z);
	}
}

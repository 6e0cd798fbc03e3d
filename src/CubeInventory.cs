using System;
using System.Collections.Generic;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The player's cubes by type, as the web services hold them at start, and the types the player
/// has unlocked. A type is in the inventory once it has a count, even of none; count listeners
/// hear each type whose count is set, inventory listeners each load.
/// </summary>
internal sealed class CubeInventory : CubeStateService, IWaitForFrameworkInitialization
{
	readonly Dictionary<uint, uint> counts = new Dictionary<uint, uint>();
	HashSet<uint> unlocked = new HashSet<uint>();
	Action<CubeTypeID, uint> onCountChanged = delegate { };
	Action onLoaded = delegate { };
	Action onReset = delegate { };

	[Inject]
	internal IServiceRequestFactory RequestFactory { private get; set; }

	public void OnFrameworkInitialized()
	{
		RequestFactory.Create<LoadInventoryRequest>().SetAnswer(new ServiceAnswer<Dictionary<uint, uint>>(loaded =>
		{
			foreach (KeyValuePair<uint, uint> count in loaded)
				SetCubeCount(new CubeTypeID(count.Key), count.Value);
			onLoaded();
		}, ErrorReporter.Report)).Execute();
	}

	public void AddCountChangedListener(Action<CubeTypeID, uint> listener)
	{
		onCountChanged += listener;
	}

	public void RemoveCountChangedListener(Action<CubeTypeID, uint> listener)
	{
		onCountChanged -= listener;
	}

	public uint GetCubeCount(CubeTypeID cubeType)
	{
		uint count;
		counts.TryGetValue(cubeType.ID, out count);
		return count;
	}

	/// <summary>
	/// The servers hold no capacities or limits, and nothing in the game asks for them.
	/// </summary>
	public uint GetCubeCapacity(CubeTypeID cubeType)
	{
		throw new NotSupportedException();
	}

	public uint GetAvailableCubeCount(CubeTypeID cubeType)
	{
		throw new NotSupportedException();
	}

	public uint GetCubeLimit(CubeTypeID cubeType)
	{
		throw new NotSupportedException();
	}

	public void AddInventoryListener(Action listener)
	{
		onLoaded += listener;
	}

	public void AddCubes(CubeTypeID cubeType, uint count)
	{
		SetCubeCount(cubeType, GetCubeCount(cubeType) + count);
	}

	/// <summary>
	/// Removing more than the inventory holds leaves none.
	/// </summary>
	public void RemoveCubes(CubeTypeID cubeType, uint count)
	{
		SetCubeCount(cubeType, GetCubeCount(cubeType) - Math.Min(count, GetCubeCount(cubeType)));
	}

	public void ClearCube(CubeTypeID cubeType)
	{
		SetCubeCount(cubeType, 0);
	}

	public void SetCubeCount(CubeTypeID cubeType, uint count)
	{
		counts[cubeType.ID] = count;
		onCountChanged(cubeType, count);
	}

	public void UnlockCube(CubeTypeID cubeType)
	{
		unlocked.Add(cubeType.ID);
	}

	public void ResetInventory()
	{
		counts.Clear();
		unlocked.Clear();
		onReset();
	}

	public bool HasCube(CubeTypeID cubeType)
	{
		return counts.ContainsKey(cubeType.ID);
	}

	public Dictionary<uint, uint> GetAllCubeCounts()
	{
		return new Dictionary<uint, uint>(counts);
	}

	public HashSet<uint> GetUnlockedCubes()
	{
		return new HashSet<uint>(unlocked);
	}

	public void SetUnlockedCubes(HashSet<uint> unlockedCubes)
	{
		unlocked = new HashSet<uint>(unlockedCubes);
	}

	public void AddInventoryResetListener(Action listener)
	{
		onReset += listener;
	}
}

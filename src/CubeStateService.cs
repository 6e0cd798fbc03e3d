/*
 * Declares a cube inventory keyed by CubeTypeID with uint amounts. It has separate queries for
 * count, capacity, available count and limit, and mutators that add, remove, clear or set a count
 * or unlock a type. Count-change listeners receive the type and a uint and can be added and
 * removed; inventory and reset listeners can only be added. Bulk getters return all counts and the
 * unlocked types keyed by uint, and the unlocked set can be replaced as a whole.
 */
using Game;
using Simulation;
using Simulation.Hardware.Weapons;
using Simulation.Hardware.Weapons.Nano;
using Svelto.ECS.Legacy;
using System;
using System.Collections.Generic;
using UnityEngine;

internal interface CubeStateService
{
    void AddCountChangedListener(Action<CubeTypeID, uint> listener);
    void RemoveCountChangedListener(Action<CubeTypeID, uint> listener);
    uint GetCubeCount(CubeTypeID cubeType);
    uint GetCubeCapacity(CubeTypeID cubeType);
    uint GetAvailableCubeCount(CubeTypeID cubeType);
    uint GetCubeLimit(CubeTypeID cubeType);
    void AddInventoryListener(Action listener);
    void AddCubes(CubeTypeID cubeType, uint count);
    void RemoveCubes(CubeTypeID cubeType, uint count);
    void ClearCube(CubeTypeID cubeType);
    void SetCubeCount(CubeTypeID cubeType, uint count);
    void UnlockCube(CubeTypeID cubeType);
    void ResetInventory();
    bool HasCube(CubeTypeID cubeType);
    System.Collections.Generic.Dictionary<uint, uint> GetAllCubeCounts();
    System.Collections.Generic.HashSet<uint> GetUnlockedCubes();
    void SetUnlockedCubes(System.Collections.Generic.HashSet<uint> unlockedCubes);
    void AddInventoryResetListener(System.Action listener);
}

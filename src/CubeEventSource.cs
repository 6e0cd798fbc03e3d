/*
 * Declares a grid of cubes addressed by Byte3 or Int3 positions. Paired add and remove methods
 * register cube-added and cube-removed callbacks, and each callback receives the position and the
 * CubeBlock. Most lookups and checks, such as the cube object, the block, occupancy and bounds,
 * come in both Int3 and Byte3 overloads, and GetGridPosition turns a RaycastHit and a layer into
 * an Int3. The grid also keeps HashSets of damaged and destroyed ChunkDamageInfo entries and
 * reports its size, center and cube count. Bounds are computed by an IEnumerator that hands the
 * resulting Bounds to a callback instead of returning them.
 */
using Simulation;
using Svelto.WeakEvents;
using System;
using UnityEngine;
using Svelto.DataStructures;
using System.Collections;
using System.Collections.Generic;

internal interface CubeEventSource
{
    void AddCubeAddedListener(Action<Byte3, CubeBlock> listener);
    void RemoveCubeAddedListener(Action<Byte3, CubeBlock> listener);
    void AddCubeRemovedListener(Action<Byte3, CubeBlock> listener);
    void RemoveCubeRemovedListener(Action<Byte3, CubeBlock> listener);
    GameObject GetCubeObject(Int3 gridPosition);
    GameObject GetCubeObject(Byte3 gridPosition);
    CubeBlock GetCubeBlock(Int3 gridPosition);
    CubeBlock GetCubeBlock(Byte3 gridPosition);
    void AddCube(Byte3 gridPosition, ChunkDamageInfo chunk, GameObject cubeObject);
    void RemoveCube(Byte3 gridPosition, ChunkDamageInfo chunk, GameObject cubeObject);
    bool IsOccupied(Int3 gridPosition);
    bool IsOccupied(Byte3 gridPosition);
    bool IsInBounds(Int3 gridPosition);
    bool IsInBounds(Byte3 gridPosition);
    Int3 GetGridPosition(RaycastHit hit, int layer);
    void SetLocked(bool locked);
    Byte3 GetGridSize();
    HashSet<ChunkDamageInfo> GetDamagedChunks();
    HashSet<ChunkDamageInfo> GetDestroyedChunks();
    void AddDamagedChunk(ChunkDamageInfo chunk);
    void AddDestroyedChunk(ChunkDamageInfo chunk);
    int GetCubeCount();
    IEnumerable<ChunkDamageInfo> GetCubes();
    System.Collections.Generic.List<global::UnityEngine.GameObject> GetNeighbours(Byte3 gridPosition, bool includeDiagonals, bool includeSelf);
    MachineModel GetMachineModel();
    void DestroyCube(Byte3 gridPosition);
    void ReplaceCube(Byte3 gridPosition, ChunkDamageInfo chunk, GameObject cubeObject);
    Byte3 GetCenter();
    global::System.Collections.IEnumerator CalculateBounds(Action<Bounds> onBoundsCalculated);
    Vector3 GetCenterOfMass(MachineModel model);
}

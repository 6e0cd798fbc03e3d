/*
 * Contract for a cube type catalogue. It is filled from a uint-keyed dictionary of CubeTypeData,
 * then queried by CubeTypeID for data, availability, build visibility, weight and item
 * descriptors.
 */
using System.Collections.Generic;
using UnityEngine;

internal interface CubeTypeDatabase
{
    List<CubeTypeID> GetCubeTypeIds();

    void LoadCubeTypes(Dictionary<uint, CubeTypeData> cubeTypes);

    CubeTypeData GetCubeTypeData(CubeTypeID cubeTypeId);

    CubeTypeID GetCubeTypeId(GameObject cube);

    bool IsCubeTypeKnown(CubeTypeID cubeTypeId);

    ItemDescriptor GetItemDescriptor(int index);

    bool IsCubeTypeAvailable(CubeTypeID cubeTypeId);

    BuildVisibility GetBuildVisibility(CubeTypeID cubeTypeId);

    /// <summary>
    /// Cost and value take a raw uint rather than a CubeTypeID. GetCubeTypeKey or GetCubeTypeNumber
    /// gives a uint for an ID.
    /// </summary>
    int GetCubeCost(uint cubeTypeId);

    int GetCubeValue(uint cubeTypeId);

    uint GetCubeTypeKey(CubeTypeID cubeTypeId);

    ItemDescriptor GetItemDescriptorForCube(CubeTypeID cubeTypeId);

    bool IsCubeTypeIdValid(uint cubeTypeId);

    uint GetCubeTypeNumber(CubeTypeID cubeTypeId);

    /// <summary>
    /// How much a cube of this type counts toward the build limit.
    /// </summary>
    uint GetCubeWeight(CubeTypeID cubeTypeId);
}

/*
 * Tests a cube type against a category, with separate checks for membership and for exclusion.
 */
using Cubes;

internal interface ICubeCategoryCheck
{
    bool IsInCategory(CubeTypeID cubeType, CubeCategory category);
    bool IsExcludedFromCategory(CubeTypeID cubeType, CubeCategory category);
}

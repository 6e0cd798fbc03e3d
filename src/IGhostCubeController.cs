/*
 * Ghost cube contract: start and stop listeners, plus checks on placing or removing a ghost and on
 * casting a cube type through a caster.
 */
using System;
using Mothership;

internal interface IGhostCubeController
{
    void AddStartListener(Action listener);

    void RemoveStartListener(Action listener);

    void AddStopListener(Action listener);

    void RemoveStopListener(Action listener);

    bool CanPlaceGhost(GhostCube ghostCube);

    bool CanCastCube(CubeTypeID cubeTypeId, ICubeCaster caster);

    bool CanRemoveGhost(GhostCube ghostCube);
}

/*
 * Pool of crack-decal projectors. After a projector is returned to the base pool by group id or by
 * name, its GameObject is deactivated so the recycled decal stops showing.
 */
using Simulation;

internal sealed class CrackDecalPool : ObjectPool<CrackDecalProjectorAutoRecycleBehaviour>
{
    public override void Recycle(CrackDecalProjectorAutoRecycleBehaviour projector, int groupId)
    {
        base.Recycle(projector, groupId);
        projector.gameObject.SetActive(false);
    }

    public override void Recycle(CrackDecalProjectorAutoRecycleBehaviour projector, string name)
    {
        base.Recycle(projector, name);
        projector.gameObject.SetActive(false);
    }
}

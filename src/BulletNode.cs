/// <summary>
/// Entity node carrying a bullet's data and its effect component side by side.
/// </summary>
internal sealed class BulletNode : Svelto.ECS.NodeWithID
{
    public IBulletData bulletData;

    public IBulletEffect bulletEffect;
}

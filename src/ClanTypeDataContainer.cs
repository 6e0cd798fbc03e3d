/*
 * Holds one ClanType behind generic pack and unpack calls. Only the type argument ClanType is
 * honoured: packing any other type is ignored, and unpacking one yields default(T).
 */
using Robocraft.GUI;

internal sealed class ClanTypeDataContainer : IGenericComponentDataContainer
{
    private SocialServiceLayer.ClanType _clanType;

    public ClanTypeDataContainer(SocialServiceLayer.ClanType type)
    {
        PackData(type);
    }

    public void PackData<T>(T value)
    {
        if (typeof(T) == typeof(SocialServiceLayer.ClanType))
            _clanType = (SocialServiceLayer.ClanType) (object) value;
    }

    public T UnpackData<T>()
    {
        if (typeof(T) == typeof(SocialServiceLayer.ClanType))
        {
            return (T) System.Convert.ChangeType(_clanType, typeof(T));
        }

        return default(T);
    }
}

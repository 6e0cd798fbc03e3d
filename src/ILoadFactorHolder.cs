/// <summary>
/// Gets and sets a float load factor.
/// </summary>
internal interface ILoadFactorHolder
{
    float GetLoadFactor();

    void SetLoadFactor(float loadFactor);
}

/// <summary>
/// Gets and sets a colour code held as a Byte3.
/// </summary>
internal interface IColorCodeHolder
{
    Byte3 GetColorCode();

    void SetColorCode(Byte3 colorCode);
}

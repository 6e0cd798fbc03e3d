/// <summary>
/// Gets and sets spring damping and stiffness as floats.
/// </summary>
internal interface ISpringSettings
{
    float GetDamping();

    void SetDamping(float value);

    float GetStiffness();

    void SetStiffness(float value);
}

/// <summary>
/// A settings record of four values: two whole-number settings and the music and effects volumes.
/// </summary>
internal struct ViewportRect
{
	public int CrateSubscription;
	public int SpecialEffects;
	public float MusicVolume;
	public float SfxVolume;

	public ViewportRect(int crateSubscription, int specialEffects, float musicVolume, float sfxVolume)
	{
		CrateSubscription = crateSubscription;
		SpecialEffects = specialEffects;
		MusicVolume = musicVolume;
		SfxVolume = sfxVolume;
	}
}

using System;

/// <summary>
/// The three stored audio volumes, and the listeners told when they are stored.
/// </summary>
internal interface xm
{
	void llq(Action<float, float, float> listener);

	bool llw();

	float llx();

	float lly();

	float llz();

	void lls(float first, float second, float third);

	void lma();
}

/*
 * Spawn makes a fresh copy of the prefab and restores its name without Unity's "(Clone)" suffix.
 */
using UnityEngine;

internal sealed class ParticleSystemPool : ObjectPool<ParticleSystem>
{
    public ParticleSystem Spawn(GameObject go)
	{
		GameObject gameObject = Object.Instantiate(go);  
		gameObject.name=go.name;  
		return gameObject.GetComponent<ParticleSystem>();  
	}
}

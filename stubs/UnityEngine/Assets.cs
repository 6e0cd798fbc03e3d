// Stand-in for the Unity engine's asset and rendering types the scripts name (Material, MaterialPropertyBlock, Renderer, TrailRenderer, Animation, AnimationCurve, ScriptableObject): placeholders that keep what they are given.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
	}

	public class ScriptableObject : Object
	{
	}

	/// <summary>
	/// Named colours to draw a renderer with, without touching its material.
	/// </summary>
	public sealed class MaterialPropertyBlock
	{
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color value)
		{
			colors[name] = value;
		}
	}

	public class Renderer : Component
	{
		internal MaterialPropertyBlock propertyBlock;

		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			propertyBlock = properties;
		}
	}

	public class TrailRenderer : Component
	{
	}

	public class Animation : Behaviour
	{
	}

	public sealed class AnimationCurve
	{
	}
}

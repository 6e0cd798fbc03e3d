// Stand-in for the Unity engine's asset and rendering types the scripts name (Material, MaterialPropertyBlock, Camera, Renderer, TrailRenderer, ParticleSystem, Animation, AnimationCurve, ScriptableObject): placeholders that keep what they are given.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Vector2 mainTextureOffset;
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

	/// <summary>
	/// A camera; the main one is the first live camera on an object tagged MainCamera.
	/// </summary>
	public class Camera : Behaviour
	{
		static readonly List<Camera> cameras = new List<Camera>();

		public Camera()
		{
			cameras.Add(this);
		}

		public static Camera main
		{
			get
			{
				cameras.RemoveAll(camera => camera.destroyed || camera.gameObject == null);
				return cameras.Find(camera => camera.enabled && camera.gameObject.tag == "MainCamera");
			}
		}
	}

	public class Renderer : Component
	{
		internal MaterialPropertyBlock propertyBlock;
		Material ownMaterial;

		/// <summary>
		/// The renderer's own material, made on first use, as in the engine.
		/// </summary>
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}

		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			propertyBlock = properties;
		}
	}

	public class TrailRenderer : Component
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class Animation : Behaviour
	{
	}

	public sealed class AnimationCurve
	{
	}
}

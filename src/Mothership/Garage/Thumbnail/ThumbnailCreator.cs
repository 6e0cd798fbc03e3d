using System;
using System.Collections;
using UnityEngine;

namespace Mothership.Garage.Thumbnail
{
	/// <summary>
	/// The garage's thumbnail camera: it renders the robot into the texture it last allocated.
	/// This host draws nothing, so the textures stay blank.
	/// </summary>
	internal sealed class ThumbnailCreator : MonoBehaviour
	{
		internal enum RenderMode
		{
			Robot
		}

		const int Size = 256;

		internal Texture2D target;
		internal int renders;
		internal bool lastRenderFinal;

		public Texture2D AllocateNewThumbnail()
		{
			target = new Texture2D(Size, Size);
			return target;
		}

		/// <summary>
		/// A render that is not final is a quick one, made while the camera still moves.
		/// </summary>
		public void RenderThumbnail(RenderMode mode, bool isFinal)
		{
			renders++;
			lastRenderFinal = isFinal;
		}

		/// <summary>
		/// Waits a frame for the garage robot to be in place, then renders it.
		/// </summary>
		public IEnumerator RenderGarageThumbnail(bool isFinal, Action onComplete)
		{
			yield return null;
			RenderThumbnail(RenderMode.Robot, isFinal);
			onComplete();
		}
	}
}

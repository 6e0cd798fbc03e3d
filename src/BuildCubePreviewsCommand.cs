/*
 * Rebuilds a set of cube previews from a list of cube ids. It first destroys the old preview
 * objects and clears their slots. It then builds one cube per id through the injected cube builder
 * and moves it and its children onto the set's layer. Every renderer gets one shared white
 * property block, and each preview is left inactive. The preview set arrives through Inject, which
 * must run before Execute.
 */
using System;
using Svelto.Command;
using UnityEngine;

internal sealed class BuildCubePreviewsCommand : ICommand, IInjectableCommand<CubePreviewSet>
{
	private CubePreviewSet previewSet;

	private CommandFactory componentFactory;

	private CubeFactory cubeBuilder;

	[Svelto.IoC.Inject]
	internal CommandFactory ComponentFactory
	{
		private get
		{
			return componentFactory;
		}

		set
		{
			componentFactory = value;
		}
	}

	[Svelto.IoC.Inject]
	internal CubeFactory CubeBuilder
	{
		private get
		{
			return cubeBuilder;
		}

		set
		{
			cubeBuilder = value;
		}
	}

	public void Execute()
	{
		// Clears a fixed eight slots, however many ids follow.
		for (int i = 0; i < 8; i++)
		{
			GameObject oldPreview = previewSet.previews.GetPreview(i);
			if (oldPreview != null)
			{
				UnityEngine.Object.Destroy(oldPreview);
			}
			previewSet.previews.SetPreview(i, null);
		}
		previewSet.previews.ClearPreviews();
		int layer = previewSet.layer;
		// One block is built and reused for every renderer of every preview.
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		materialPropertyBlock.SetColor(StringTable2.GetString(462417344), Color.white);
		for (int j = 0; j < previewSet.cubeIds.Count; j++)
		{
			CubeTypeID cubeId;
			cubeId.ID = previewSet.cubeIds[j];
			GameObject preview = CubeBuilder.BuildCube(cubeId, false);
			previewSet.previews.SetPreview(j, preview);
			preview.layer = layer;
			foreach (Transform transform in preview.GetComponentsInChildren<Transform>())
			{
				// Children already on the excluded layer keep it; all other children move to the
				// preview layer.
				if (transform.gameObject.layer != SoundEvents.ExcludedLayer)
				{
					transform.gameObject.layer = layer;
				}
			}
			ApplyPropertyBlock(preview, materialPropertyBlock);
			preview.SetActive(false);
		}
	}

	private void ApplyPropertyBlock(GameObject target, MaterialPropertyBlock propertyBlock)
	{
		foreach (Renderer renderer in target.GetComponentsInChildren<Renderer>())
		{
			renderer.SetPropertyBlock(propertyBlock);
		}
	}

	public ICommand Inject(CubePreviewSet dependency)
	{
		previewSet = dependency;
		return this;
	}
}

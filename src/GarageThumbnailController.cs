/*
 * Keeps garage slot thumbnails current: a slot change triggers a fresh render, and an explicit
 * request loads the stored one. SetThumbnailCreator and SetThumbnailReadyCallback must be called
 * before either path runs, since both read those fields without checks. After a render, the
 * texture goes straight to the callback. Then an upload request is sent, followed by a slot update
 * whose returned thumbnail revision feeds a final slot save.
 */
using Authentication;
using Mothership.Garage.Thumbnail;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using System;
using System.Text;
using UnityEngine;

internal sealed class GarageThumbnailController : IWaitForFrameworkDestruction, IDependencyInjectable
{
	Action<UniqueSlotIdentifier, Texture2D> callbackReceiveThumbnail;
	ThumbnailCreator thumbnailCreator;
	ThumbnailStorage thumbnailStorage;
	SlotRegistry slotRegistry;
	IServiceRequestFactory serviceRequestFactory;

	/// <summary>
	/// Shared by every call to GenerateCacheKey; each call clears it by setting Length to zero
	/// before appending.
	/// </summary>
	static StringBuilder _ThumbnailIdBuilder = new StringBuilder();

	public void OnDependenciesInjected()
	{
		SlotServiceProvider.AddListenerForGarageSlotChange(this.ReceiveNewSlotEvent);
	}

	public void OnFrameworkDestroyed()
	{
		SlotServiceProvider.RemoveListenerForGarageSlotChange(this.ReceiveNewSlotEvent);
	}

	[Inject]
	internal ThumbnailStorage ThumbnailStorageProvider
	{
		private get { return thumbnailStorage; }
		set { thumbnailStorage = value; }
	}

	[Inject]
	internal SlotRegistry SlotServiceProvider
	{
		private get { return slotRegistry; }
		set { slotRegistry = value; }
	}

	[Inject]
	internal IServiceRequestFactory ServiceRequestFactoryProvider
	{
		private get { return serviceRequestFactory; }
		set { serviceRequestFactory = value; }
	}

	/// <summary>
	/// Builds the key from the SHA-1 hash of the current username, appending its first four bytes
	/// as decimal numbers with no separator. Example: bytes 12, 200, 7 and 45 with id "A" give
	/// "Cloud12200745_A_v3".
	/// </summary>
	public static string GenerateCacheKey(string id)
	{
		var account = User.Instance().Username;
		using var hash = new System.Security.Cryptography.SHA1CryptoServiceProvider();
		var accountBytes = System.Text.Encoding.UTF8.GetBytes(account);
		var hashedAccountBytes = hash.ComputeHash(accountBytes);

		_ThumbnailIdBuilder.Length = 0;
		_ThumbnailIdBuilder.Append("Cloud");
		for (int i = 0; i < 4; ++i)
		{
			_ThumbnailIdBuilder.Append(hashedAccountBytes[i]);
		}

		return _ThumbnailIdBuilder.Append('_').Append(id).Append("_v3").ToString();
	}

	public void SetThumbnailCreator(ThumbnailCreator thumbnailCreator)
	{
		this.thumbnailCreator = thumbnailCreator;
	}

	public void SetThumbnailReadyCallback(Action<UniqueSlotIdentifier, Texture2D> callback)
	{
		this.callbackReceiveThumbnail = callback;
	}

	public void RequestThumbnailUpdate(UniqueSlotIdentifier uniqueSlot)
	{
		SlotServiceProvider.CheckSlotExists(uniqueSlot, onSlotChecked);
	}

	/// <summary>
	/// A dirty slot loads nothing, and the callback is not called from this path.
	/// </summary>
	void onSlotChecked(UniqueSlotIdentifier uniqueSlot, bool xmlDirty)
	{
		if (!xmlDirty)
		{
			var thumbnailId = GenerateCacheKey(uniqueSlot.ToString());
			ThumbnailStorageProvider.LoadThumbnail(thumbnailId, thumbnailTexture => sendLastThumbnailToCallback(uniqueSlot, thumbnailTexture), ThumbnailType.Garage);
		}
	}

	void sendLastThumbnailToCallback(UniqueSlotIdentifier uniqueSlot, Texture2D thumbnailTexture)
	{
		callbackReceiveThumbnail(uniqueSlot, thumbnailTexture);
	}

	void ReceiveNewSlotEvent(UniqueSlotIdentifier uniqueSlot, uint xmlHash, uint slotVersion)
	{
		var thumbnail = thumbnailCreator.AllocateNewThumbnail();
		// The texture is allocated before the render task starts and reaches the upload through
		// the completion lambda.
		TaskRunner.Instance.Run(thumbnailCreator.RenderGarageThumbnail(true, () => onGarageRenderComplete(uniqueSlot, xmlHash, slotVersion, thumbnail)));
	}

	void onGarageRenderComplete(UniqueSlotIdentifier uniqueSlot, uint xmlHash, uint slotVersion, Texture2D thumbnail)
	{
		var thumbnailId = GenerateCacheKey(uniqueSlot.ToString());

		ThumbnailRecord dataUpload = new ThumbnailRecord();
		dataUpload.type = ThumbnailType.Garage;
		dataUpload.id = thumbnailId;
		dataUpload.thumbnailForUpload = thumbnail;

		// The callback receives the new texture before any of the service requests are sent.
		callbackReceiveThumbnail(uniqueSlot, dataUpload.thumbnailForUpload);

		serviceRequestFactory.Create<ThumbnailRenderRequest, ThumbnailRecord>(dataUpload).Execute();

		var slotUpdateData = new SlotUpdateData();
		slotUpdateData.uniqueSlot = uniqueSlot;
		slotUpdateData.slotVersion = slotVersion;
		var slotUpdateRequest = serviceRequestFactory.Create<SlotUpdateRequest, SlotUpdateData>(slotUpdateData);

		// The save uses the revision returned by the update, so it runs only after the update
		// succeeds; errors from both requests are ignored.
		slotUpdateRequest.SetAnswer(new ServiceAnswer<uint>(newThumbnailRevision =>
		{
			var slotSaveData = new SlotSaveData(uniqueSlot, xmlHash, newThumbnailRevision);
			var slotSaveRequest = serviceRequestFactory.Create<SlotSaveRequest, SlotSaveData>(slotSaveData);
			slotSaveRequest.SetAnswer(new ServiceAnswer((ServiceBehaviour err) => { }));
			slotSaveRequest.Execute();
		},
		err => { }));
		slotUpdateRequest.Execute();
	}
}

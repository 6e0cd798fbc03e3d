/// <summary>
/// A weapon slot holds the item, its derived id and magazine, and the handlers that follow the
/// slot's active state.
/// </summary>
internal sealed class WeaponSlot
{
	public bool IsVisible;

	public string Label;

	public int Capacity;

	public int SlotIndex;

	public ItemDescriptor Item;

	public int ItemId;

	public int Magazine;

	public Simulation.Hardware.Weapons.CrosshairType Crosshair;

	private bool isActive;

	public Svelto.DataStructures.FasterList<WeaponHandler> Handlers = new Svelto.DataStructures.FasterList<WeaponHandler>();

	public WeaponSlot(int slot, ItemDescriptor descriptor, Simulation.Hardware.Weapons.CrosshairType crosshair)
	{
		SlotIndex = slot;
		Item = descriptor;
		Crosshair = crosshair;
		SetItem(descriptor);
	}

	/// <summary>
	/// This overload leaves SlotIndex at 0 and Crosshair at its default value.
	/// </summary>
	public WeaponSlot(ItemDescriptor descriptor)
	{
		SetItem(descriptor);
	}

	public void AddHandler(WeaponHandler handler)
	{
		Handlers.Add(handler);
		// A handler added after SetActive(true) is switched on here, so late handlers match the
		// current state.
		if (isActive)
		{
			handler.Switch.SetActive(true);
		}
	}

	public void SetActive(bool enabled)
	{
		isActive = enabled;
		for (int num = Handlers.Count - 1; num >= 0; num--)
		{
			WeaponHandler handler = Handlers[num];
			handler.Switch.SetActive(enabled);
		}
	}

	private void SetItem(ItemDescriptor desc)
	{
		Item = desc;
		ItemId = ItemUtility.GetItemKey(Item);
		ItemUtility.GetMagazineSize(ItemId, out Magazine);
	}
}

using System;
using System.Collections.Generic;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The player's garage as the lobby holds it. Loading it tells the slot listeners of every slot
/// whose robot differs from what the garage last knew (at the first load, from the robot its
/// saved thumbnail shows). The display shows the selected slot's robot in the garage world and
/// the session; while a sale locks the garage, the display keeps what it shows until the garage
/// is loaded again, and cube counts stop counting until then.
/// </summary>
internal sealed class GarageSlots : TextEventSource, SlotRegistry, ChangeEventSource, IWaitForFrameworkInitialization
{
	List<GarageLoadRequest.Slot> slots = new List<GarageLoadRequest.Slot>();
	int selected;
	uint activeUploadId;
	bool loaded;
	bool locked;
	Action<UniqueSlotIdentifier, uint, uint> onSlotChanged = delegate { };
	Action onLoaded = delegate { };
	Action<string> onRobotNameShown = delegate { };
	Action<uint> onRobotShown = delegate { };
	Action onCountingStopped = delegate { };
	Action onCountingStarted = delegate { };

	[Inject]
	internal IServiceRequestFactory RequestFactory { private get; set; }

	[Inject]
	internal ICubeWorld World { private get; set; }

	public void OnFrameworkInitialized()
	{
		RefreshGarage(UpdateDisplay);
	}

	public uint GetActiveUploadId()
	{
		return activeUploadId;
	}

	public string GetRobotName()
	{
		return slots[selected].name;
	}

	public uint GetRobotId()
	{
		return slots[selected].robotId;
	}

	public void RefreshGarage(Action onRefreshed)
	{
		RequestFactory.Create<GarageLoadRequest>().SetAnswer(new ServiceAnswer<GarageLoadRequest.Garage>(garage =>
		{
			Dictionary<uint, uint> known = new Dictionary<uint, uint>();
			foreach (GarageLoadRequest.Slot slot in slots)
				known[slot.slot] = slot.xmlHash;
			slots = garage.slots;
			activeUploadId = garage.activeUploadId;
			selected = Math.Min(selected, Math.Max(slots.Count - 1, 0));
			if (locked)
			{
				locked = false;
				onCountingStarted();
			}
			foreach (GarageLoadRequest.Slot slot in slots)
			{
				uint hash;
				if (!known.TryGetValue(slot.slot, out hash))
					hash = loaded ? 0 : slot.thumbnailHash;
				if (hash != slot.xmlHash)
					onSlotChanged(new UniqueSlotIdentifier(slot.slot), slot.xmlHash, slot.version);
			}
			loaded = true;
			onLoaded();
			if (onRefreshed != null)
				onRefreshed();
		}, ErrorReporter.Report)).Execute();
	}

	public void ResetSelection()
	{
		selected = 0;
	}

	public void UpdateDisplay()
	{
		if (locked || slots.Count == 0)
			return;
		PhotonSessionState.slots.Clear();
		foreach (GarageLoadRequest.Slot slot in slots)
			PhotonSessionState.slots[slot.slot] = new PhotonSessionState.SlotState { name = slot.name, machineModel = MachineModel.FromCubes(slot.cubes) };
		uint shown = slots[selected].slot;
		PhotonSessionState.selectedSlots.Clear();
		PhotonSessionState.selectedSlots.Add(shown);
		World.SetMachineModel(PhotonSessionState.slots[shown].machineModel);
		onRobotNameShown(slots[selected].name);
		onRobotShown(slots[selected].robotId);
	}

	public void Lock()
	{
		locked = true;
		onCountingStopped();
	}

	public void RemoveRobot(uint robotId)
	{
		slots.RemoveAll(slot => slot.robotId == robotId);
		selected = Math.Min(selected, Math.Max(slots.Count - 1, 0));
	}

	public void AddGarageLoadedListener(Action listener)
	{
		onLoaded += listener;
	}

	public void RemoveGarageLoadedListener(Action listener)
	{
		onLoaded -= listener;
	}

	public void AddRobotNameShownListener(Action<string> listener)
	{
		onRobotNameShown += listener;
	}

	public void RemoveRobotNameShownListener(Action<string> listener)
	{
		onRobotNameShown -= listener;
	}

	public void AddCountingStoppedListener(Action listener)
	{
		onCountingStopped += listener;
	}

	public void RemoveCountingStoppedListener(Action listener)
	{
		onCountingStopped -= listener;
	}

	public void AddCountingStartedListener(Action listener)
	{
		onCountingStarted += listener;
	}

	public void RemoveCountingStartedListener(Action listener)
	{
		onCountingStarted -= listener;
	}

	public void AddRobotShownListener(Action<uint> listener)
	{
		onRobotShown += listener;
	}

	public void RemoveRobotShownListener(Action<uint> listener)
	{
		onRobotShown -= listener;
	}

	public void AddListenerForGarageSlotChange(Action<UniqueSlotIdentifier, uint, uint> listener)
	{
		onSlotChanged += listener;
	}

	public void RemoveListenerForGarageSlotChange(Action<UniqueSlotIdentifier, uint, uint> listener)
	{
		onSlotChanged -= listener;
	}

	/// <summary>
	/// A slot the garage does not hold gets no answer.
	/// </summary>
	public void CheckSlotExists(UniqueSlotIdentifier slot, Action<UniqueSlotIdentifier, bool> onChecked)
	{
		GarageLoadRequest.Slot found = slots.Find(held => held.slot == slot.slot);
		if (found != null)
			onChecked(slot, found.thumbnailHash != found.xmlHash);
	}
}

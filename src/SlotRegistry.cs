using System;

/// <summary>
/// Tells its listeners when the robot in a garage slot changes (with the robot's hash and the
/// slot's version), and whether a slot's saved thumbnail is out of date.
/// </summary>
internal interface SlotRegistry
{
	void AddListenerForGarageSlotChange(Action<UniqueSlotIdentifier, uint, uint> listener);

	void RemoveListenerForGarageSlotChange(Action<UniqueSlotIdentifier, uint, uint> listener);

	void CheckSlotExists(UniqueSlotIdentifier slot, Action<UniqueSlotIdentifier, bool> onChecked);
}

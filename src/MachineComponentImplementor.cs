using Simulation.SinglePlayer;
using Svelto.ECS;
using UnityEngine;

/// <summary>
/// The components of a whole machine: besides those all hardware has, its team, the values and
/// float it keeps, whether its weapons are on, its audio, the prefabs and names of the objects it
/// targets with its physics and effects, and, for a bot, its name and threat.
/// </summary>
internal sealed class MachineComponentImplementor : HardwareComponentImplementor, MovementState, HealthState, TeamState, WeaponState,
	IMultiValueHolder, ArmorState, CooldownState, IFloatAccessor, IWeaponEnabledState, AudioPlayer, IPrefabPairProvider, PhysicsBody,
	EffectsPlayer, DamageReceiver, IPrefabNameProvider, IPlayerStatsComponent, IInventoryComponent, IAudioSource, IProgressComponent,
	IProfileComponent, IThreatComponent, AlignmentRectifier.IAIBotNameComponent
{
	public GameObject primaryPrefab;
	public GameObject secondaryPrefab;
	readonly float[] floats = new float[5];
	readonly DispatcherOnChange<bool> weaponsOn = new DispatcherOnChange<bool> { value = true };
	int intValue;
	float floatValue;

	public int GetIntValue() { return intValue; }
	public void SetIntValue(int value) { intValue = value; }
	public float GetFirstFloat() { return floats[0]; }
	public void SetFirstFloat(float value) { floats[0] = value; }
	public float GetSecondFloat() { return floats[1]; }
	public void SetSecondFloat(float value) { floats[1] = value; }
	public float GetThirdFloat() { return floats[2]; }
	public void SetThirdFloat(float value) { floats[2] = value; }
	public float GetFourthFloat() { return floats[3]; }
	public void SetFourthFloat(float value) { floats[3] = value; }
	public float GetFifthFloat() { return floats[4]; }
	public void SetFifthFloat(float value) { floats[4] = value; }

	public float GetFloatValue() { return floatValue; }
	public void SetFloatValue(float value) { floatValue = value; }

	public bool IsWeaponEnabled() { return weaponsOn.value; }
	public DispatcherOnChange<bool> weaponEnabled { get { return weaponsOn; } }

	public GameObject GetPrimaryPrefab() { return primaryPrefab; }
	public GameObject GetSecondaryPrefab() { return secondaryPrefab; }
	public string GetPrimaryName() { return primaryPrefab == null ? null : primaryPrefab.name; }
	public string GetSecondaryName() { return secondaryPrefab == null ? null : secondaryPrefab.name; }
	public string GetPrefabName() { return GetPrimaryName(); }

	/// <summary>
	/// The machine targets itself with its physics and effects, and takes damage on itself and
	/// its centre.
	/// </summary>
	public GameObject GetTargetObject() { return gameObject; }
	public string GetTargetName() { return gameObject.name; }
	public GameObject GetFirstObject() { return gameObject; }
	public GameObject GetSecondObject()
	{
		MachineCenter centre = GetComponentInChildren<MachineCenter>();
		return centre != null ? centre.gameObject : gameObject;
	}

	public GameObject audioGO { get { return gameObject; } }

	/// <summary>
	/// A whole machine is no item the player activates.
	/// </summary>
	protected override ItemDescriptor CreateDescriptor()
	{
		return new NonActivatableItemDescriptor(category, ItemSize.NotAWeapon);
	}
}

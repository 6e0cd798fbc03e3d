/// <summary>
/// One weapon's stats as the server's weapon table gives them.
/// </summary>
internal sealed class WeaponStatsData
{
	public readonly int id;
	public readonly float refreshDelay;
	public readonly float size;
	public readonly float bonusRunSpeed;
	public readonly float damage;
	public readonly float lifeTime;
	public readonly float speed;
	public readonly float spread;
	public readonly float maxSpread;
	public readonly float piercing;
	public readonly float recoil;
	public readonly float mass;
	public readonly float scopeFOV;
	public readonly float dropOffStart;
	public readonly float dropOffEnd;
	public readonly float incinerationTimeTotal;
	public readonly float incinerationTimeApplication;
	public readonly float igniteVelocity;
	public readonly float heavyAttackMultiplier;
	public readonly float heavyAttackAmmoChance;
	public readonly float heavyAttackCooldownMultiplier;
	public readonly float overheadingResistance;
	public readonly float recoilTimeMultiplier;
	public readonly float idleZoomAccuracyBonus;
	public readonly float idleDamageBonus;
	public readonly float idleDamageTime;
	public readonly float idleDamageIncreasePerSec;
	public readonly float idleMovementPenalty;
	/// <summary>
	/// Only id, proxyTriggerCount and thermalCapacitor_Number are int; magSize and the other counts
	/// are float.
	/// </summary>
	public readonly int proxyTriggerCount;
	public readonly float proxyRange;
	public readonly float proxyRadius;
	public readonly float airburstRange;
	public readonly float magSize;
	public readonly float coolingRate_Number;
	public readonly float cool;
	public readonly int thermalCapacitor_Number;
	public readonly float thermalWarning_Number;
	public readonly float thermalLockOut_Number;
	public readonly float resistance_Number;
	/// <summary>
	/// readonly fixes only the array reference; its elements stay writable by anyone holding it,
	/// including the caller that passed it in.
	/// </summary>
	public readonly float[] resistanceValues;
	public readonly float pierceThickness;
	public readonly float scopePower;
	public readonly float scopeInLock;
	public readonly float scopeLockRange;
	public readonly float incinerationDamage;
	public readonly float scopeSpread;
	public readonly float scopeSpreadThreshold;
	public readonly float scopeRange;
	public readonly float scopeRangeThreshold;
	public readonly float detonationRadius;
	public readonly float immolationParticleSpacingModifier;
	public readonly float immolationBaseDamageMultiplier;
	public readonly float immolationFullDamageFailDurationSeconds;
	public readonly float immolationBonusDamageMitigationDurationSeconds;
	public readonly float idleZoom_accuracy;
	public readonly float config_thermalPowerUsage_number;
	public readonly float config_2_thermalPowerUsage_number;
	public readonly float config_3_thermalPowerUsage_number;

	/// <summary>
	/// Spin timings of weapons that spin up before they fire; the table sent by the lobby leaves
	/// them at zero.
	/// </summary>
	public float spinUpTime;
	/// <summary>
	/// Like spinUpTime, these two are writable and left at zero by the constructor, so they must be
	/// set after construction.
	/// </summary>
	public float spinDownTime;
	public float spinInitialCooldown;

	/// <summary>
	/// Every argument is positional and nearly all are float, so two swapped arguments still
	/// compile; callers must follow this exact order.
	/// </summary>
	public WeaponStatsData(int id, float refreshDelay, float size, float bonusRunSpeed, float damage, float lifeTime, float speed, float spread, float maxSpread, float piercing, float recoil, float mass, float scopeFOV, float dropOffStart, float dropOffEnd, float incinerationTimeTotal, float incinerationTimeApplication, float igniteVelocity, float heavyAttackMultiplier, float heavyAttackAmmoChance, float heavyAttackCooldownMultiplier, float overheadingResistance, float recoilTimeMultiplier, float idleZoomAccuracyBonus, float idleDamageBonus, float idleDamageTime, float idleDamageIncreasePerSec, float idleMovementPenalty, int proxyTriggerCount, float proxyRange, float proxyRadius, float airburstRange, float magSize, float coolingRate_Number, float cool, int thermalCapacitor_Number, float thermalWarning_Number, float thermalLockOut_Number, float resistance_Number, float[] resistanceValues, float pierceThickness, float scopePower, float scopeInLock, float scopeLockRange, float incinerationDamage, float scopeSpread, float scopeSpreadThreshold, float scopeRange, float scopeRangeThreshold, float detonationRadius, float immolationParticleSpacingModifier, float immolationBaseDamageMultiplier, float immolationFullDamageFailDurationSeconds, float immolationBonusDamageMitigationDurationSeconds, float idleZoom_accuracy, float config_thermalPowerUsage_number, float config_2_thermalPowerUsage_number, float config_3_thermalPowerUsage_number)
	{
		this.id = id;
		this.refreshDelay = refreshDelay;
		this.size = size;
		this.bonusRunSpeed = bonusRunSpeed;
		this.damage = damage;
		this.lifeTime = lifeTime;
		this.speed = speed;
		this.spread = spread;
		this.maxSpread = maxSpread;
		this.piercing = piercing;
		this.recoil = recoil;
		this.mass = mass;
		this.scopeFOV = scopeFOV;
		this.dropOffStart = dropOffStart;
		this.dropOffEnd = dropOffEnd;
		this.incinerationTimeTotal = incinerationTimeTotal;
		this.incinerationTimeApplication = incinerationTimeApplication;
		this.igniteVelocity = igniteVelocity;
		this.heavyAttackMultiplier = heavyAttackMultiplier;
		this.heavyAttackAmmoChance = heavyAttackAmmoChance;
		this.heavyAttackCooldownMultiplier = heavyAttackCooldownMultiplier;
		this.overheadingResistance = overheadingResistance;
		this.recoilTimeMultiplier = recoilTimeMultiplier;
		this.idleZoomAccuracyBonus = idleZoomAccuracyBonus;
		this.idleDamageBonus = idleDamageBonus;
		this.idleDamageTime = idleDamageTime;
		this.idleDamageIncreasePerSec = idleDamageIncreasePerSec;
		this.idleMovementPenalty = idleMovementPenalty;
		this.proxyTriggerCount = proxyTriggerCount;
		this.proxyRange = proxyRange;
		this.proxyRadius = proxyRadius;
		this.airburstRange = airburstRange;
		this.magSize = magSize;
		this.coolingRate_Number = coolingRate_Number;
		this.cool = cool;
		this.thermalCapacitor_Number = thermalCapacitor_Number;
		this.thermalWarning_Number = thermalWarning_Number;
		this.thermalLockOut_Number = thermalLockOut_Number;
		this.resistance_Number = resistance_Number;
		this.resistanceValues = resistanceValues;
		this.pierceThickness = pierceThickness;
		this.scopePower = scopePower;
		this.scopeInLock = scopeInLock;
		this.scopeLockRange = scopeLockRange;
		this.incinerationDamage = incinerationDamage;
		this.scopeSpread = scopeSpread;
		this.scopeSpreadThreshold = scopeSpreadThreshold;
		this.scopeRange = scopeRange;
		this.scopeRangeThreshold = scopeRangeThreshold;
		this.detonationRadius = detonationRadius;
		this.immolationParticleSpacingModifier = immolationParticleSpacingModifier;
		this.immolationBaseDamageMultiplier = immolationBaseDamageMultiplier;
		this.immolationFullDamageFailDurationSeconds = immolationFullDamageFailDurationSeconds;
		this.immolationBonusDamageMitigationDurationSeconds = immolationBonusDamageMitigationDurationSeconds;
		this.idleZoom_accuracy = idleZoom_accuracy;
		this.config_thermalPowerUsage_number = config_thermalPowerUsage_number;
		this.config_2_thermalPowerUsage_number = config_2_thermalPowerUsage_number;
		this.config_3_thermalPowerUsage_number = config_3_thermalPowerUsage_number;
	}
}

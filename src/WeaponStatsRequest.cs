/*
 * Loads the weapon stats table from the server over Photon, or from a session cache, and signals
 * completion as a task. Execute answers straight from PhotonSessionState.WeaponStats when that is
 * set. Otherwise the base class sends the parameterless request with code 47 and passes the reply
 * to ParseResponse. ParseResponse builds each record through ParseWeaponStats, stores the table in
 * the cache and calls MarkDone, which sets the done flag and full progress and fires the
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ExitGames.Client.Photon;
using Svelto.DataStructures;
using Svelto.ServiceLayer;
using Svelto.Tasks;

/// <summary>
/// Done flag, progress and listeners live in this class and change only inside MarkDone.
/// </summary>
internal sealed class WeaponStatsRequest : PhotonRequestBase2<IDictionary<int, WeaponStatsData>>, IServiceRequest, IAbstractTask, ITask, IAnswerOnComplete<IDictionary<int, WeaponStatsData>>, IWeaponStatsLoader
{
    /// <summary>
    /// Multicast listeners; each registration fires once per MarkDone call, always with true.
    /// </summary>
    private event Action<bool> _onComplete;

    private bool _isDone;

    private float _progress;

    public WeaponStatsRequest()
        : base(StringTable2.GetString(462408711), StringTable2.GetString(462352841), 3)
    {
    }

    public bool isDone
    {
        get
        {
            return _isDone;
        }
    }

    private void SetIsDone(bool value)
    {
        _isDone = value;
    }

    public float GetProgress()
    {
        return _progress;
    }

    private void SetProgress(float value)
    {
        _progress = value;
    }

    public IAbstractTask AddCompletionListener(Action<bool> listener)
    {
        // Returns the task itself so registration can be chained.
        _onComplete += listener;
        return this;
    }

    [SpecialName]
    protected override byte GetOperationCode()
    {
        // BuildOperationRequest places this code in the request it sends.
        return 47;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        // No parameters are sent; the operation code alone selects the table.
        return new OperationRequest
        {
            Parameters = new Dictionary<byte, object>(),
            OperationCode = GetOperationCode()
        };
    }

    public override void Execute()
    {
        // Any non-null cache counts as loaded, even an empty table left by a reply with no
        // records.
        if (PhotonSessionState.WeaponStats != null)
        {
            // Without an answer callback the cached table is not delivered, but MarkDone still
            // completes the task.
            if (GetAnswer() != null && GetAnswer().succeed != null)
            {
                GetAnswer().succeed(new ReadOnlyDictionary<int, WeaponStatsData>(PhotonSessionState.WeaponStats));
            }
            MarkDone();
        }
        else
        {
            base.Execute();
        }
    }

    /// <summary>
    /// The table arrives as an array of weapon records under parameter 1; each is parsed and the
    /// table cached by weapon id, so later requests answer from the cache.
    /// </summary>
    protected override IDictionary<int, WeaponStatsData> ParseResponse(OperationResponse response)
    {
        Dictionary<int, WeaponStatsData> table = new Dictionary<int, WeaponStatsData>();
        // Parameter 1 must be a Hashtable[]; any other type makes the cast throw before the cache
        // is touched.
        foreach (Hashtable record in (Hashtable[])response.Parameters[1])
        {
            WeaponStatsData stats = ParseWeaponStats(record);
            // The indexer overwrites, so of two records with the same id the later one is kept,
            // and all records without an id share key 0.
            table[stats.id] = stats;
        }
        // Set only after every record parsed, so a record that throws leaves any previous cache as
        // it was.
        PhotonSessionState.WeaponStats = table;
        // Listeners fire before this method returns the table.
        MarkDone();
        return new ReadOnlyDictionary<int, WeaponStatsData>(table);
    }

    private void MarkDone()
    {
        SetIsDone(true);
        SetProgress(1f);
        if (this._onComplete != null)
        {
            this._onComplete(true);
        }
    }

    /// <summary>
    /// Every field follows one pattern: start from a default, then convert the value if its key is
    /// present. No value is range-checked, clamped or compared with another here. A present key
    /// whose value is null converts to 0, while one that cannot be converted throws and aborts the
    /// whole response.
    /// </summary>
    private WeaponStatsData ParseWeaponStats(Hashtable data)
    {
        // A missing id leaves 0, which then becomes the record's key in the table.
        int id = 0;
        if (data.ContainsKey(StringTable2.GetString(462352875)))
        {
            // Convert.ToInt32 rounds a fractional value to the nearest even integer rather than
            // rejecting it: 2.5 becomes 2 and 3.5 becomes 4.
            id = Convert.ToInt32(data[StringTable2.GetString(462352875)]);
        }
        float refreshDelay = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352885)))
        {
            refreshDelay = (float)Convert.ToDouble(data[StringTable2.GetString(462352885)]);
        }
        float size = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352666)))
        {
            size = (float)Convert.ToDouble(data[StringTable2.GetString(462352666)]);
        }
        float bonusRunSpeed = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352674)))
        {
            bonusRunSpeed = (float)Convert.ToDouble(data[StringTable2.GetString(462352674)]);
        }
        float damage = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352716)))
        {
            // Like the other float stats up to magSize, an absent value reads as 0.
            damage = (float)Convert.ToDouble(data[StringTable2.GetString(462352716)]);
        }
        float lifeTime = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352726)))
        {
            lifeTime = (float)Convert.ToDouble(data[StringTable2.GetString(462352726)]);
        }
        float speed = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352737)))
        {
            speed = (float)Convert.ToDouble(data[StringTable2.GetString(462352737)]);
        }
        float spread = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352521)))
        {
            spread = (float)Convert.ToDouble(data[StringTable2.GetString(462352521)]);
        }
        float maxSpread = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352528)))
        {
            maxSpread = (float)Convert.ToDouble(data[StringTable2.GetString(462352528)]);
        }
        float piercing = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352560)))
        {
            piercing = (float)Convert.ToDouble(data[StringTable2.GetString(462352560)]);
        }
        float recoil = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352592)))
        {
            recoil = (float)Convert.ToDouble(data[StringTable2.GetString(462352592)]);
        }
        float mass = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352625)))
        {
            mass = (float)Convert.ToDouble(data[StringTable2.GetString(462352625)]);
        }
        float scopeFOV = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352431)))
        {
            scopeFOV = (float)Convert.ToDouble(data[StringTable2.GetString(462352431)]);
        }
        float dropOffStart = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352457)))
        {
            dropOffStart = (float)Convert.ToDouble(data[StringTable2.GetString(462352457)]);
        }
        float dropOffEnd = 0f;
        if (data.ContainsKey(StringTable2.GetString(462352482)))
        {
            // Nothing checks dropOffEnd against dropOffStart, so an end below the start passes
            // through unchanged.
            dropOffEnd = (float)Convert.ToDouble(data[StringTable2.GetString(462352482)]);
        }
        float incinerationTimeTotal = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354333)))
        {
            incinerationTimeTotal = (float)Convert.ToDouble(data[StringTable2.GetString(462354333)]);
        }
        float incinerationTimeApplication = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354358)))
        {
            incinerationTimeApplication = (float)Convert.ToDouble(data[StringTable2.GetString(462354358)]);
        }
        float igniteVelocity = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354386)))
        {
            igniteVelocity = (float)Convert.ToDouble(data[StringTable2.GetString(462354386)]);
        }
        float heavyAttackMultiplier = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354187)))
        {
            heavyAttackMultiplier = (float)Convert.ToDouble(data[StringTable2.GetString(462354187)]);
        }
        float heavyAttackAmmoChance = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354213)))
        {
            // Stored exactly as sent; a chance above 1 or below 0 is not clamped here.
            heavyAttackAmmoChance = (float)Convert.ToDouble(data[StringTable2.GetString(462354213)]);
        }
        float heavyAttackCooldownMultiplier = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354248)))
        {
            heavyAttackCooldownMultiplier = (float)Convert.ToDouble(data[StringTable2.GetString(462354248)]);
        }
        float overheadingResistance = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354256)))
        {
            overheadingResistance = (float)Convert.ToDouble(data[StringTable2.GetString(462354256)]);
        }
        float recoilTimeMultiplier = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354301)))
        {
            recoilTimeMultiplier = (float)Convert.ToDouble(data[StringTable2.GetString(462354301)]);
        }
        float idleZoomAccuracyBonus = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354048)))
        {
            idleZoomAccuracyBonus = (float)Convert.ToDouble(data[StringTable2.GetString(462354048)]);
        }
        float idleDamageBonus = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354080)))
        {
            idleDamageBonus = (float)Convert.ToDouble(data[StringTable2.GetString(462354080)]);
        }
        float idleDamageTime = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354098)))
        {
            idleDamageTime = (float)Convert.ToDouble(data[StringTable2.GetString(462354098)]);
        }
        float idleDamageIncreasePerSec = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354116)))
        {
            idleDamageIncreasePerSec = (float)Convert.ToDouble(data[StringTable2.GetString(462354116)]);
        }
        float idleMovementPenalty = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354130)))
        {
            idleMovementPenalty = (float)Convert.ToDouble(data[StringTable2.GetString(462354130)]);
        }
        int proxyTriggerCount = 0;
        if (data.ContainsKey(StringTable2.GetString(462354175)))
        {
            // Read as an Int32 with the same rounding as id, so 2.5 arrives as 2.
            proxyTriggerCount = Convert.ToInt32(data[StringTable2.GetString(462354175)]);
        }
        float proxyRange = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353921)))
        {
            // proxyRange and proxyRadius are independent reads; neither is checked against the
            // other.
            proxyRange = (float)Convert.ToDouble(data[StringTable2.GetString(462353921)]);
        }
        float proxyRadius = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353958)))
        {
            proxyRadius = (float)Convert.ToDouble(data[StringTable2.GetString(462353958)]);
        }
        float airburstRange = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353992)))
        {
            airburstRange = (float)Convert.ToDouble(data[StringTable2.GetString(462353992)]);
        }
        float magSize = 0f;
        if (data.ContainsKey(StringTable2.GetString(462354026)))
        {
            // Kept as a float even though it is a count-like field, so 30 arrives as 30.0.
            magSize = (float)Convert.ToDouble(data[StringTable2.GetString(462354026)]);
        }
        // Defaults to 1 rather than 0 and is read with Convert.ToSingle instead of going through
        // double.
        float coolingRate_Number = 1f;
        if (data.ContainsKey(StringTable2.GetString(462353807)))
        {
            coolingRate_Number = Convert.ToSingle(data[StringTable2.GetString(462353807)]);
        }
        float cool = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353811)))
        {
            cool = Convert.ToSingle(data[StringTable2.GetString(462353811)]);
        }
        // Also defaults to 1, and is read as an Int32 with the same even rounding as id.
        int thermalCapacitor_Number = 1;
        if (data.ContainsKey(StringTable2.GetString(462353870)))
        {
            thermalCapacitor_Number = Convert.ToInt32(data[StringTable2.GetString(462353870)]);
        }
        float thermalWarning_Number = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353873)))
        {
            thermalWarning_Number = Convert.ToSingle(data[StringTable2.GetString(462353873)]);
        }
        float thermalLockOut_Number = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353888)))
        {
            // The warning and lock-out values are read separately and their order relative to each
            // other is not enforced.
            thermalLockOut_Number = Convert.ToSingle(data[StringTable2.GetString(462353888)]);
        }
        float resistance_Number = 1f;
        if (data.ContainsKey(StringTable2.GetString(462353677)))
        {
            // Defaults to 1, unlike the stats read just before it.
            resistance_Number = Convert.ToSingle(data[StringTable2.GetString(462353677)]);
        }
        float[] resistanceValues;
        if (data.ContainsKey(StringTable2.GetString(462353683)))
        {
            // A direct cast, not a conversion: the value must already be a float[], so a double[]
            // or object[] throws InvalidCastException. A null value passes through as null, and
            // the array object is used as it is.
            resistanceValues = (float[])data[StringTable2.GetString(462353683)];
        }
        else
        {
            // An absent key yields an empty array rather than null.
            resistanceValues = new float[0];
        }
        float pierceThickness = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353725)))
        {
            pierceThickness = (float)Convert.ToDouble(data[StringTable2.GetString(462353725)]);
        }
        float scopePower = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353742)))
        {
            scopePower = (float)Convert.ToDouble(data[StringTable2.GetString(462353742)]);
        }
        float scopeInLock = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353759)))
        {
            scopeInLock = (float)Convert.ToDouble(data[StringTable2.GetString(462353759)]);
        }
        float scopeLockRange = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353769)))
        {
            scopeLockRange = (float)Convert.ToDouble(data[StringTable2.GetString(462353769)]);
        }
        float incinerationDamage = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353780)))
        {
            incinerationDamage = (float)Convert.ToDouble(data[StringTable2.GetString(462353780)]);
        }
        float scopeSpread = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353565)))
        {
            scopeSpread = (float)Convert.ToDouble(data[StringTable2.GetString(462353565)]);
        }
        float scopeSpreadThreshold = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353570)))
        {
            scopeSpreadThreshold = (float)Convert.ToDouble(data[StringTable2.GetString(462353570)]);
        }
        float scopeRange = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353607)))
        {
            scopeRange = (float)Convert.ToDouble(data[StringTable2.GetString(462353607)]);
        }
        float scopeRangeThreshold = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353621)))
        {
            // scopeRangeThreshold is not compared with scopeRange, just as scopeSpreadThreshold is
            // not compared with scopeSpread.
            scopeRangeThreshold = (float)Convert.ToDouble(data[StringTable2.GetString(462353621)]);
        }
        float detonationRadius = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353632)))
        {
            detonationRadius = (float)Convert.ToDouble(data[StringTable2.GetString(462353632)]);
        }
        float immolationParticleSpacingModifier = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353421)))
        {
            immolationParticleSpacingModifier = (float)Convert.ToDouble(data[StringTable2.GetString(462353421)]);
        }
        float immolationBaseDamageMultiplier = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353436)))
        {
            immolationBaseDamageMultiplier = (float)Convert.ToDouble(data[StringTable2.GetString(462353436)]);
        }
        float immolationFullDamageFailDurationSeconds = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353450)))
        {
            // Duration values are taken as given; a negative number is not rejected.
            immolationFullDamageFailDurationSeconds = (float)Convert.ToDouble(data[StringTable2.GetString(462353450)]);
        }
        float immolationBonusDamageMitigationDurationSeconds = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353459)))
        {
            immolationBonusDamageMitigationDurationSeconds = (float)Convert.ToDouble(data[StringTable2.GetString(462353459)]);
        }
        float idleZoom_accuracy = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353497)))
        {
            idleZoom_accuracy = (float)Convert.ToDouble(data[StringTable2.GetString(462353497)]);
        }
        float config_thermalPowerUsage_number = 0f;
        if (data.ContainsKey(StringTable2.GetString(462353505)))
        {
            // The three thermal power usage values are read with Convert.ToSingle and default to
            // 0.
            config_thermalPowerUsage_number = Convert.ToSingle(data[StringTable2.GetString(462353505)]);
        }
        float config_2_thermalPowerUsage_number = 0f;
        if (data.ContainsKey(StringTable2.GetString(462351245)))
        {
            config_2_thermalPowerUsage_number = Convert.ToSingle(data[StringTable2.GetString(462351245)]);
        }
        float config_3_thermalPowerUsage_number = 0f;
        if (data.ContainsKey(StringTable2.GetString(462351262)))
        {
            config_3_thermalPowerUsage_number = Convert.ToSingle(data[StringTable2.GetString(462351262)]);
        }
        // Arguments are positional, so their order must match the WeaponStatsData constructor
        // exactly; swapping two adjacent floats would still compile.
        return new WeaponStatsData(id, refreshDelay, size, bonusRunSpeed, damage, lifeTime, speed, spread, maxSpread, piercing, recoil, mass, scopeFOV, dropOffStart, dropOffEnd, incinerationTimeTotal, incinerationTimeApplication, igniteVelocity, heavyAttackMultiplier, heavyAttackAmmoChance, heavyAttackCooldownMultiplier, overheadingResistance, recoilTimeMultiplier, idleZoomAccuracyBonus, idleDamageBonus, idleDamageTime, idleDamageIncreasePerSec, idleMovementPenalty, proxyTriggerCount, proxyRange, proxyRadius, airburstRange, magSize, coolingRate_Number, cool, thermalCapacitor_Number, thermalWarning_Number, thermalLockOut_Number, resistance_Number, resistanceValues, pierceThickness, scopePower, scopeInLock, scopeLockRange, incinerationDamage, scopeSpread, scopeSpreadThreshold, scopeRange, scopeRangeThreshold, detonationRadius, immolationParticleSpacingModifier, immolationBaseDamageMultiplier, immolationFullDamageFailDurationSeconds, immolationBonusDamageMitigationDurationSeconds, idleZoom_accuracy, config_thermalPowerUsage_number, config_2_thermalPowerUsage_number, config_3_thermalPowerUsage_number);
    }
}

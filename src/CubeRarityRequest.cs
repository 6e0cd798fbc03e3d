/*
 * Loads the cube rarity table from the server over Photon, or serves it from a session-wide cache,
 * and reports completion as a task. Execute looks at PhotonSessionState.CubeRarities first. If it
 * is set, Execute hands a read-only wrapper to the answer's succeed callback and completes at
 * once. If not, the base class sends the request built by BuildOperationRequest and later passes
 * the reply to ParseResponse. ParseResponse fills that cache, so later instances skip the round
 * trip, and both paths finish in MarkDone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using ExitGames.Client.Photon;
using Svelto.DataStructures;
using Svelto.ServiceLayer;
using Svelto.Tasks;

/// <summary>
/// Task state (done flag, progress, listeners) lives in this class, and its private setters are
/// called only from MarkDone.
/// </summary>
internal sealed class CubeRarityRequest : PhotonRequestBase2<ReadOnlyDictionary<uint, CubeRarityData>>, IServiceRequest, IAbstractTask, ITask, IAnswerOnComplete<ReadOnlyDictionary<uint, CubeRarityData>>, ICubeRarityLoader
{
    /// <summary>
    /// Registered through AddCompletionListener and invoked only from MarkDone, always with true.
    /// </summary>
    private event Action<bool> _onComplete;

    private bool _isDone;

    private float _progress;

    public CubeRarityRequest()
        : base(StringTable2.GetString(462408711), StringTable2.GetString(462355026), 3)
    {
    }

    [SpecialName]
    protected override byte GetOperationCode()
    {
        // BuildOperationRequest copies this code into the outgoing request.
        return 79;
    }

    public override void Execute()
    {
        // Any non-null cache counts as loaded, including an empty table.
        if (PhotonSessionState.CubeRarities != null)
        {
            // If there is no answer or no succeed callback, the table is not delivered, but
            // MarkDone still completes the task.
            if (GetAnswer() != null && GetAnswer().succeed != null)
            {
                GetAnswer().succeed(new ReadOnlyDictionary<uint, CubeRarityData>(PhotonSessionState.CubeRarities));
            }
            MarkDone();
        }
        else
        {
            base.Execute();
        }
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
        _onComplete += listener;
        // Returning the task allows chained calls; adding the same listener twice makes it fire
        // twice per completion.
        return this;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        // The request carries no parameters, only the operation code.
        return new OperationRequest
        {
            Parameters = new Dictionary<byte, object>(),
            OperationCode = GetOperationCode()
        };
    }

    protected override ReadOnlyDictionary<uint, CubeRarityData> ParseResponse(OperationResponse response)
    {
        Dictionary<uint, CubeRarityData> rarities = new Dictionary<uint, CubeRarityData>();
        // Parameter 1 must be a Dictionary<string, Hashtable>; another type makes this cast throw
        // before any entry is read.
        foreach (KeyValuePair<string, Hashtable> record in (Dictionary<string, Hashtable>)response.Parameters[1])
        {
            uint cubeTypeId;
            // Keys are bare hexadecimal read with the invariant culture: "1A" gives 26, while
            // "0x1A", a non-hex key or a value above the uint range fails and aborts the whole
            // parse.
            if (!uint.TryParse(record.Key, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out cubeTypeId))
            {
                throw new Exception(StringTable2.GetString(462355061));
            }
            Hashtable value = record.Value;
            // Any failure inside, including an unknown rarity name or a bad conversion, is
            // rethrown as a new exception whose message ends with the cube type id, so the failing
            // entry can be identified.
            try
            {
                string rarityName = Convert.ToString(value[StringTable2.GetString(462354849)]);
                Loot.CubeRarity rarity;
                // Names are compared with ordinal, case-sensitive Equals against five looked-up
                // strings, and the first match wins; a name matching none of them throws.
                if (rarityName.Equals(StringTable2.GetString(462354868)))
                {
                    rarity = Loot.CubeRarity.Common;
                }
                else if (rarityName.Equals(StringTable2.GetString(462354887)))
                {
                    rarity = Loot.CubeRarity.Uncommon;
                }
                else if (rarityName.Equals(StringTable2.GetString(462354904)))
                {
                    rarity = Loot.CubeRarity.Rare;
                }
                else if (rarityName.Equals(StringTable2.GetString(462354925)))
                {
                    rarity = Loot.CubeRarity.Epic;
                }
                else
                {
                    if (!rarityName.Equals(StringTable2.GetString(462354914)))
                    {
                        throw new Exception(StringTable2.GetString(462354930));
                    }
                    rarity = Loot.CubeRarity.Legendary;
                }
                // Each remaining field is converted with Convert, so numeric or boolean values of
                // another type are accepted, while values that cannot be converted throw and are
                // caught below.
                uint localMin = Convert.ToUInt32(value[StringTable2.GetString(462354721)]);
                uint localMax = Convert.ToUInt32(value[StringTable2.GetString(462354741)]);
                int index = Convert.ToInt32(value[StringTable2.GetString(462354759)]);
                bool sndLineVCrossing = Convert.ToBoolean(value[StringTable2.GetString(462354779)]);
                bool colliding = Convert.ToBoolean(value[StringTable2.GetString(462354791)]);
                bool inActive = Convert.ToBoolean(value[StringTable2.GetString(462354805)]);
                string id = Convert.ToString(value[StringTable2.GetString(462354567)]);
                CubeRarityData data = new CubeRarityData(id, rarity, localMin, localMax, index, sndLineVCrossing, colliding, inActive);
                // Add rejects duplicate ids; keys such as "a" and "A" both parse to 10, so the
                // second of them would fail here.
                rarities.Add(cubeTypeId, data);
            }
            catch
            {
                throw new Exception(StringTable2.GetString(462354588) + cubeTypeId);
            }
        }
        // The cache is assigned only after every entry parsed, so a throw leaves any earlier cache
        // unchanged.
        PhotonSessionState.CubeRarities = rarities;
        // Listeners are notified before this method returns the table to its caller.
        MarkDone();
        return new ReadOnlyDictionary<uint, CubeRarityData>(PhotonSessionState.CubeRarities);
    }

    private void MarkDone()
    {
        SetIsDone(true);
        // Progress jumps straight from its initial value to 1; this class sets no value in
        // between.
        SetProgress(1f);
        if (_onComplete != null)
        {
            _onComplete(true);
        }
    }
}

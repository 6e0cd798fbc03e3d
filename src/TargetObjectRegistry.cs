using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using UnityEngine;

/// <summary>
/// Two-way map between ids and scene objects, kept separately for each target type; a machine's
/// rigidbody is the one on its object.
/// </summary>
internal sealed class TargetObjectRegistry : BodyRegistry
{
    public void Register(TargetType targetType, int id, GameObject gameObject)
    {
        // Both inner maps are created together, so either outer map holding a type implies the
        // other does.
        if (!_objectsById.ContainsKey(targetType))
        {
            _objectsById[targetType] = new Dictionary<int, GameObject>();
            _idsByObject[targetType] = new Dictionary<GameObject, int>();
        }
        // Re-registering an id with another object drops the old object's reverse entry, so the old
        // object no longer maps to the id.
        GameObject previous;
        if (_objectsById[targetType].TryGetValue(id, out previous))
        {
            _idsByObject[targetType].Remove(previous);
        }
        _objectsById[targetType][id] = gameObject;
        _idsByObject[targetType][gameObject] = id;
    }

    public void Unregister(TargetType targetType, int id)
    {
        // Throws if the type or the id was never registered.
        _idsByObject[targetType].Remove(_objectsById[targetType][id]);
        _objectsById[targetType].Remove(id);
    }

    public bool ContainsGameObject(TargetType targetType, GameObject gameObject)
    {
        if (!_objectsById.ContainsKey(targetType))
        {
            return false;
        }
        // Linear scan over values; HasGameObject does the same check with a key lookup.
        return _objectsById[targetType].ContainsValue(gameObject);
    }

    public bool ContainsId(TargetType targetType, int id)
    {
        if (!_idsByObject.ContainsKey(targetType))
        {
            return false;
        }
        // Also a linear scan over the reverse map's values.
        return _idsByObject[targetType].ContainsValue(id);
    }

    public GameObject GetGameObject(TargetType targetType, int id)
    {
        return _objectsById[targetType][id];
    }

    /// <summary>
    /// Null once the machine's object is gone.
    /// </summary>
    public Rigidbody GetRigidbody(TargetType targetType, int machineId)
    {
        GameObject machine = GetGameObject(targetType, machineId);
        return machine == null ? null : machine.GetComponent<Rigidbody>();
    }

    public int GetId(TargetType targetType, GameObject gameObject)
    {
        return _idsByObject[targetType][gameObject];
    }

    public bool HasGameObject(TargetType targetType, GameObject gameObject)
    {
        if (!_idsByObject.ContainsKey(targetType))
        {
            return false;
        }
        return _idsByObject[targetType].ContainsKey(gameObject);
    }

    Dictionary<TargetType, Dictionary<int, GameObject>> _objectsById = new Dictionary<TargetType, Dictionary<int, GameObject>>(default(TargetTypeComparer));
    Dictionary<TargetType, Dictionary<GameObject, int>> _idsByObject = new Dictionary<TargetType, Dictionary<GameObject, int>>(default(TargetTypeComparer));
}

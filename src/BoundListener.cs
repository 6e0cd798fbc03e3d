/*
 * Merges collider descriptors into one axis-aligned box and its volume, and records a collider's
 * world size and its offset from a related transform. CompoundBoundsNode does all its work in the
 * constructor. Its other members are accessors, a fixed weight of 1, and hooks that either do
 * nothing or throw. ColliderBoundsSnapshot returns the size as vector A and the offset as vector
 * B.
 */
using System.Collections.Generic;
using UnityEngine;

internal sealed class CompoundBoundsNode : SpatialNodeBase
{
    private Bounds _bounds;
    private bool _hasBounds;
    private bool _enabled;
    private List<ChildNode> _children;
    private bool _dirty;
    private bool _groundBounding;
    private float _volume;
    private NodeLink _link;

    public CompoundBoundsNode(ColliderDescriptor[] descriptors)
    {
        SetDirty(true);
        SetEnabled(false);
        _groundBounding = false;
        _children = new List<ChildNode>();

        // Any ground-layer descriptor marks the node as ground bounding, even one that is then
        // skipped for its other flags.
        for (int i = 0; i < descriptors.Length; i++)
        {
            ColliderDescriptor descriptor = descriptors[i];
            if (descriptor.m_IsGroundLayer)
            {
                _groundBounding = true;
            }

            // Descriptors flagged Liberty, Overview or garage layer add nothing to the box.
            if ((descriptor.Liberty || descriptor.Overview) ||
                descriptor.m_IsGarageLayer) continue;

            // The first kept descriptor seeds the box and later ones grow it with Encapsulate. For
            // example, size (2,2,2) at the origin plus size (2,2,2) at (3,0,0) gives centre
            // (1.5,0,0) and size (5,2,2).
            if (!_hasBounds)
            {
                _hasBounds = true;
                _bounds = new Bounds(descriptor.Bounds.center, descriptor.Bounds.size);
            }
            else
            {
                _bounds.Encapsulate(descriptor.Bounds);
            }
        }

        // When nothing is kept, the node counts as ground bounding and the box stays at its
        // default, so its size and the volume below are zero.
        if (!_hasBounds)
        {
            _groundBounding = true;
        }

        // Volume is width times height times depth of the merged box, 5·2·2 = 20 in the example
        // above.
        var volumeToCalculate = _bounds.size;

        _volume = volumeToCalculate.x * volumeToCalculate.y * volumeToCalculate.z;
    }

    public void SetEnabled(bool enabled)
    {
        _enabled = enabled;
    }

    public bool IsEnabled()
    {
        return _enabled;
    }

    public Bounds Bounds()
    {
        return _bounds;
    }

    public List<ChildNode> Children()
    {
        return _children;
    }

    public double Weight()
    {
        return 1d;
    }

    public void SetDirty(bool dirty)
    {
        _dirty = dirty;
    }

    public bool IsDirty()
    {
        return _dirty;
    }

    public bool IsReady()
    {
        return true;
    }

    public bool IsGroundBounding()
    {
        return _groundBounding;
    }

    public SpatialNodeBase RootNode()
    {
        return null;
    }

    public float Volume()
    {
        return _volume;
    }

    public NodeLink Link()
    {
        return _link;
    }

    public void SetLink(NodeLink link)
    {
        _link = link;
    }

    public SpatialNodeBase FallbackNode()
    {
        return null;
    }

    public void ClearChildren()
    {
        _children = null;
    }

    public void Prepare()
    {
    }

    public NodeLink Bind(SpatialNodeBase node)
    {
        throw new System.Exception(StringTable2.GetString(462348894));
    }

    public void Unbind(SpatialNodeBase node)
    {
        throw new System.Exception(StringTable2.GetString(462348894));
    }

    public void AddChild(ChildNode child)
    {
        Children().Add(child);
    }
}

internal sealed class ColliderBoundsSnapshot : IVector3Pair
{
    private Vector3 m_Size;
    private Vector3 m_Center;

    public Vector3 GetVectorA()
    {
        return m_Size;
    }

    public Vector3 GetVectorB()
    {
        return m_Center;
    }

    public ColliderBoundsSnapshot(Collider collider)
    {
        var boxColliderTransform = collider.GetComponent<Transform>();
        var entityViewTransform = StringEncoder.GetLocalPlayerEntityTransform(boxColliderTransform);
        // The collider's bounds are already turned to the world's axes, so their size is the
        // turned size: a (2,1,4) box turned 90° about Y gives (4,1,2). Turning that size by the
        // transform's rotation again, as this did, gave (2,1,4) back.
        var rotatedSize = collider.bounds.size;

        // Makes each size component non-negative before it is stored.
        for (int i = 0; i < 3; i++)
            rotatedSize[i] = Mathf.Abs(rotatedSize[i]);

        m_Size = rotatedSize;
        // The centre is the collider transform's position relative to the transform returned for
        // it, not the centre of its bounds.
        m_Center = boxColliderTransform.position - entityViewTransform.position;
    }
}

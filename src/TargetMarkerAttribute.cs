/*
 * Marker attribute with no members, for use on classes and methods.
 */
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
sealed class TargetMarkerAttribute : Attribute
{
}

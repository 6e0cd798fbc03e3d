/*
 * Exposes, read-only, the GameObject that serves as the regular parent.
 */
using UnityEngine;

internal interface IRegularParent
{
	GameObject regularParent{get;}
}

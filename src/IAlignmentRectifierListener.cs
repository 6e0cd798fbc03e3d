/*
 * Legacy Svelto component that receives start and end calls for an alignment rectifier.
 */
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IAlignmentRectifierListener : Svelto.ES.Legacy.IComponent
{

    void AlignmentRectifierStarted();

    void AlignmentRectifierEnded();
}

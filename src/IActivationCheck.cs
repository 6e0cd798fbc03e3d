/*
 * Reports through CanActivate whether activation is allowed.
 */
using UnityEngine;

internal interface IActivationCheck
{

    bool CanActivate();
}

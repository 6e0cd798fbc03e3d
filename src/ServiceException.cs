/*
 * Exception that carries a ServiceBehaviour for whoever catches it.
 */
using System;
using Svelto.ServiceLayer;

internal sealed class ServiceException : Exception
{
    public ServiceBehaviour Behaviour;

    public ServiceException(ServiceBehaviour behaviour)
    {
        Behaviour = behaviour;
    }
}

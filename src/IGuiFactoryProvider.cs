/*
 * Exposes the System.Type of a GUI element factory, which is a type and not an instance.
 */
using System;

internal interface IGuiFactoryProvider
{
    Type guiElementFactoryType { get; }
}

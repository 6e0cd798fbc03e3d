/*
 * Declares an Observable subclass with no members of its own.
 */
using Svelto.Observer;

internal sealed class GameObservable : Observable { }

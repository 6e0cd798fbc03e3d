/*
 * Delivers an IList of RangeEntry values through the callback passed to RequestEntries instead of
 * returning them.
 */
using System;
using System.Collections.Generic;

internal interface EntrySource
{
    void RequestEntries(Action<global::System.Collections.Generic.IList<RangeEntry>> onEntriesLoaded);
}

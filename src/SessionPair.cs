/*
 * Pairs a session info with a map from uint ids to uint ids; both fields are public and can be
 * replaced.
 */
using System.Collections.Generic;

internal sealed class SessionPair {
    public SessionInfo session;
    public Dictionary<uint, uint> idMap;
    public SessionPair(SessionInfo session, Dictionary<uint, uint> idMap) {
        this.session = session;
        this.idMap = idMap;
    }
}

/*
 * Tracks, for one shooter, which players each shot hit, and fires callbacks when that shooter
 * starts or stops hitting scoring targets. RegisterTarget is called once per hit and sorts it into
 * a scoring hit or, when the hit player's owner is the shooter, a non-scoring one. Evaluate then
 * compares these counts with those of the previous evaluation, fires callbacks, and rolls the
 * current counts into the previous ones. Shot origin and time are fixed at construction.
 */
using System.Collections.Generic;
using Simulation.Hardware.Weapons;

internal sealed class TargetTracker
{
    /// <summary>
    /// Only OnTargetsUpdated gets a no-op default; OnTargetAcquired and OnTargetLost must be
    /// assigned before Evaluate, which invokes them without a null check.
    /// </summary>
    public System.Action<int, List<int>, float> OnTargetsUpdated;
    public System.Action<int> OnTargetAcquired;
    public System.Action<int> OnTargetLost;

    private TargetRegistry m_targetRegistry;
    private int m_shooterId;
    private List<int> m_playersWhoWasHit;
    private int m_playersWhoWasHitPreviously;
    private int m_playersWhoDidNotScoreHit;
    private int m_playersWhoDidNotScoreHitPreviously;
    private UnityEngine.Vector3 m_shotOrigin;
    private float m_CurrentTimeMs;

    public TargetTracker(TargetRegistry targetRegistry, int shooterId, UnityEngine.Vector3 shotOrigin, float currentServerTimeMs)
    {
        OnTargetsUpdated = EmptyNotification;
        m_playersWhoWasHit = new List<int>();
        m_targetRegistry = targetRegistry;

        m_shooterId = shooterId;
        
        SetShotOrigin(shotOrigin);
        
        SetCurrentTimeFromRequestOnServer(currentServerTimeMs);
    }

    public UnityEngine.Vector3 GetPosition()
    {
        return m_shotOrigin;
    }

    void SetShotOrigin(UnityEngine.Vector3 shotOrigin)
    {
        m_shotOrigin = shotOrigin;
    }

    public float GetCurrentTimeMs()
    {
        return m_CurrentTimeMs;
    }

    void SetCurrentTimeFromRequestOnServer(float requestTimeMs)
    {
        m_CurrentTimeMs = requestTimeMs;
    }

    int GetPlayersWhoWasHit()
    {
        return m_playersWhoWasHit.Count;
    }

    public void RegisterTarget(int playerHit)
    {
        int targetOwnerId = m_targetRegistry.GetOwnerId(TargetType.Player, playerHit);

        if (CanAddPlayerAsATarget(targetOwnerId))
        {
            m_playersWhoWasHit.Add(playerHit);
        }
        else
        {
            m_playersWhoDidNotScoreHit++;    
        }
    }

    public void Evaluate(float rewindTimeInSeconds)
    {
        // Example: the previous evaluation had 0 hits and now there are 2 scoring and 0
        // non-scoring, so the target is acquired; a next evaluation with 0 of each after those 2
        // gives lost. A shot that hits a scorer right after a shot with only non-scoring hits also
        // counts as acquired.
        if ((StartedHittingTargets() && !SomeHitsDidNotScore()) || (NoOneWasHittedButSomeoneWasDetectedOnTarget() && AtLeastOneTargetIdWasHitted()))
        {            
            OnTargetAcquired(m_shooterId);
        }
        else if ((StoppedHittingTargets() && !SomeHitsDidNotScore()) || (StartedMissingTargets() && AtLeastOneTargetIdWasHitted()))
        {
            OnTargetLost(m_shooterId);
        }

        // Skipped only when a shot has both scoring and non-scoring hits; a shot with no hits
        // still reports an empty list.
        if (!SomeHitsDidNotScore() || !AtLeastOneTargetIdWasHitted())
        {
            OnTargetsUpdated(m_shooterId, m_playersWhoWasHit, rewindTimeInSeconds);
        }

        m_playersWhoWasHitPreviously = GetPlayersWhoWasHit();
        // The list passed to OnTargetsUpdated is this same instance, so it is emptied here and
        // handlers must copy it to keep its contents.
        m_playersWhoWasHit.Clear();
        m_playersWhoDidNotScoreHitPreviously = m_playersWhoDidNotScoreHit;
        m_playersWhoDidNotScoreHit = 0;
    }

    bool StartedHittingTargets()
    {
        return m_playersWhoWasHitPreviously == 0 && GetPlayersWhoWasHit() > 0;
    }

    bool CanAddPlayerAsATarget(int targetOwnerId)
    {
        return !(targetOwnerId == m_shooterId);
    }

    bool SomeHitsDidNotScore()
    {
        return m_playersWhoDidNotScoreHit > 0;
    }

    bool StoppedHittingTargets()
    {
        return GetPlayersWhoWasHit() == 0 && m_playersWhoWasHitPreviously > 0;
    }

    bool NoOneWasHittedButSomeoneWasDetectedOnTarget()
    {
        return m_playersWhoDidNotScoreHit == 0 && m_playersWhoDidNotScoreHitPreviously > 0; 
    }

    bool AtLeastOneTargetIdWasHitted()
    {
        return GetPlayersWhoWasHit() > 0;
    }

    bool StartedMissingTargets()
    {
        return m_playersWhoDidNotScoreHitPreviously == 0 && m_playersWhoDidNotScoreHit > 0;
    }

    static void EmptyNotification(int shooterId, List<int> players, float rewindTimeInSeconds)
    {
    }
}

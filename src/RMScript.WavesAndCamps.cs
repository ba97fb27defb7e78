/*
 * Schedules enemy unit spawns for a random map script by turning wave, transport, patrol and camp
 * requests into chains of triggers. The public wave, transport and patrol overloads fill in
 * defaults: one group, no interval, no loop, and army ID -1. They then funnel into the wave,
 * patrol or transport routines, which pick a random spawn location for each group, offset each
 * group's delay and call Core_SpawnGroup. Core_SpawnGroup creates or reuses an army, adds a deploy
 * trigger and its timing, then a movement trigger, and optionally a drop-off trigger. It then
 * advances the shared m_CurrentGroupIndex, which names armies and tags triggers. The camp
 * overloads forward to Core_MakeCampInArea or Core_MakeCampAtLoc with default arguments.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{

    // Unit Spawn Utility
    public int UtilsWA_ConditionalSpawnWave(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, int nGroupCount, float nGroupInterval, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> TargetLocList)
    {
        // Wraps a single unit type and count into a one-element UnitData list so the list-based
        // routine can handle it. No maintain count is given here, unlike the three-argument
        // UnitDataSet used by other overloads.
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        UnitData.Add(new UnitDataSet(strUnitType, nUnitsPerGroup));

        // Loop interval 0 and army ID -1 mean each of the nGroupCount groups is deployed once,
        // after its own delay, into a freshly created army.
        return UtilsWA_ConditionalSpawnWaveLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, ConditionalAction, SpawnLocList, TargetLocList, 0f, false, -1);
    }
    /// <summary>
    /// Same defaults as the single-type overload: no looping, no army check, and a new army for
    /// each group.
    /// </summary>
    public int UtilsWA_ConditionalSpawnWave(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> TargetLocList)
    {
        return UtilsWA_ConditionalSpawnWaveLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, ConditionalAction, SpawnLocList, TargetLocList, 0f, false, -1);
    }

    /// <summary>
    /// Spawns exactly one group, once. A group count of 1 with interval 0 makes that group's delay
    /// equal to nDelay.
    /// </summary>
    public int UtilsWA_SpawnWave(float nDelay, int nPlayer, List<UnitDataSet> UnitData, List<string> SpawnLocList, List<string> TargetLocList)
    {
        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, 1, 0f, SpawnLocList, TargetLocList, 0f, false, -1);
    }
    /// <summary>
    /// One group, so ConditionalAction is invoked once and receives that group's deploy trigger ID.
    /// </summary>
    public int UtilsWA_ConditionalSpawnWave(float nDelay, int nPlayer, List<UnitDataSet> UnitData, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> TargetLocList)
    {
        return UtilsWA_ConditionalSpawnWaveLoop(nDelay, nPlayer, UnitData, 1, 0f, ConditionalAction, SpawnLocList, TargetLocList, 0f, false, -1);
    }
    public int UtilsWA_SpawnWave(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, List<string> SpawnLocList, List<string> TargetLocList)
    {
        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, SpawnLocList, TargetLocList, 0f, false, -1);
    }

    /// <summary>
    /// A PredefinedArmyID of 0 or more makes Core_SpawnGroup skip CreateArmy and deploy into that
    /// existing army.
    /// </summary>
    public int UtilsWA_SpawnWave(float nDelay, int nPlayer, List<UnitDataSet> UnitData, List<string> SpawnLocList, List<string> TargetLocList, int PredefinedArmyID)
    {
        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, 1, 0f, SpawnLocList, TargetLocList, 0f, false, PredefinedArmyID);
    }
    /// <summary>
    /// With a predefined army and several groups, every group is deployed into the same army rather
    /// than into one army per group.
    /// </summary>
    public int UtilsWA_SpawnWave(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, List<string> SpawnLocList, List<string> TargetLocList, int PredefinedArmyID)
    {
        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, SpawnLocList, TargetLocList, 0f, false, PredefinedArmyID);
    }
    public int UtilsWA_ConditionalSpawnWave(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> TargetLocList, int PredefinedArmyID)
    {
        return UtilsWA_ConditionalSpawnWaveLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, ConditionalAction, SpawnLocList, TargetLocList, 0f, false, PredefinedArmyID);
    }


    /// <summary>
    /// Repeating version. A positive nWaveLoopInterval makes Core_SpawnGroup add a loop trigger on
    /// top of the initial delay, and bLoopArmyCheck is passed through to that loop trigger.
    /// </summary>
    public int UtilsWA_SpawnWaveLoop(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        UnitData.Add(new UnitDataSet(strUnitType, nUnitsPerGroup));

        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, 1, 0f, SpawnLocList, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, -1);
    }
    public int UtilsWA_SpawnWaveLoop(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, int nUnitMaintainCount, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        // The third constructor argument carries nUnitMaintainCount into the unit data; how it is
        // applied is decided by the deploy trigger helper.
        UnitData.Add(new UnitDataSet(strUnitType, nUnitsPerGroup, nUnitMaintainCount));

        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, 1, 0f, SpawnLocList, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, -1);
    }
    public int UtilsWA_SpawnWaveLoop(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, int nGroupCount, float nGroupInterval, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        UnitData.Add(new UnitDataSet(strUnitType, nUnitsPerGroup));

        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, SpawnLocList, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, -1);
    }

    public int UtilsWA_SpawnWaveLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck)
    {
        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, 1, 0f, SpawnLocList, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, -1);
    }
    public int UtilsWA_ConditionalSpawnWaveLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck)
    {
        return UtilsWA_ConditionalSpawnWaveLoop(nDelay, nPlayer, UnitData, 1, 0f, ConditionalAction, SpawnLocList, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, -1);
    }
    public int UtilsWA_SpawnWaveLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck)
    {
        return UtilsWA_SpawnWaveLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, SpawnLocList, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, -1);
    }
    public int UtilsWA_SpawnWaveLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck, int PredefinedArmyID)
    {
        // RetVal stays 0 when nGroupCount is zero or negative, since the loop body never runs.
        // Otherwise it ends as the deploy trigger ID of the last group, and the earlier groups'
        // IDs are not returned.
        int RetVal = 0;

        for (int i = 0; i < nGroupCount; i++)
        {
            // Groups are staggered from the same base delay. For example, nDelay 10,
            // nGroupInterval 5 and three groups give delays of 10, 15 and 20.
            float fGroupDelay = nDelay + (nGroupInterval * i);

            int nSpawnLocCount = SpawnLocList.Count;
            // A spawn point is drawn anew for each group, so groups of one wave can come from
            // different points. SpawnLocList must hold at least one entry, since an empty list
            // makes the upper bound -1.
            int nSelectedSpawnLoc = RandInt(0, nSpawnLocCount - 1);
            string strSelectedSpawnLoc = SpawnLocList[nSelectedSpawnLoc];

            // The three null arguments mean no drop-off, and bPatrol false makes the units move
            // along TargetLocList rather than patrol it.
            RetVal = Core_SpawnGroup(fGroupDelay, nPlayer, UnitData, strSelectedSpawnLoc, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, false, null, null,null, PredefinedArmyID);
        }

        return RetVal;
    }
    public int UtilsWA_ConditionalSpawnWaveLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck, int PredefinedArmyID)
    {
        int RetVal = 0;

        for (int i = 0; i < nGroupCount; i++)
        {
            float fGroupDelay = nDelay + (nGroupInterval * i);

            int nSpawnLocCount = SpawnLocList.Count;
            int nSelectedSpawnLoc = RandInt(0, nSpawnLocCount - 1);
            string strSelectedSpawnLoc = SpawnLocList[nSelectedSpawnLoc];

            // Schedules this group exactly as the non-conditional routine does; the only
            // difference is the callback below.
            RetVal = Core_SpawnGroup(fGroupDelay, nPlayer, UnitData, strSelectedSpawnLoc, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, false, null, null, null, PredefinedArmyID);

            // The callback runs right after each group is scheduled, once per group, with that
            // group's deploy trigger ID, so callers can attach further logic to it. A null
            // callback is skipped.
            if (ConditionalAction != null)
            {
                ConditionalAction(RetVal);
            }
        }

        return RetVal;
    }

    // Transport Spawn
    public int UtilsWA_SpawnTransport(float nDelay, int nPlayer, string strTransportType, string strUnitType, int nUnitsPerGroup, List<string> SpawnLocList, List<string> TargetLocList, List<string> AttackLocList)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        UnitData.Add(new UnitDataSet(strUnitType, nUnitsPerGroup));

        return UtilsWA_SpawnTransportLoop(nDelay, nPlayer, strTransportType, UnitData, SpawnLocList, TargetLocList, 0f, false, AttackLocList);
    }
    public int UtilsWA_SpawnTransport(float nDelay, int nPlayer, string strTransportType, List<UnitDataSet> UnitData, List<string> SpawnLocList, List<string> TargetLocList, List<string> AttackLocList)
    {
        return UtilsWA_SpawnTransportLoop(nDelay, nPlayer, strTransportType, UnitData, SpawnLocList, TargetLocList, 0f, false, AttackLocList);
    }

    public int UtilsWA_SpawnTransportLoop(float nDelay, int nPlayer, string strTransportType, string strUnitType, int nUnitsPerGroup, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck, List<string> AttackLocList)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        UnitData.Add(new UnitDataSet(strUnitType, nUnitsPerGroup));

        return UtilsWA_SpawnTransportLoop(nDelay, nPlayer, strTransportType, UnitData, SpawnLocList, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, AttackLocList);
    }

    public int UtilsWA_SpawnTransportLoop(float nDelay, int nPlayer, string strTransportType, List<UnitDataSet> UnitData, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck, List<string> AttackLocList)
    {
        // The transport itself is the deployed group: one unit of strTransportType. The carried
        // UnitData goes to Core_SpawnGroup separately as drop-off data.
        List<UnitDataSet> Transport = new List<UnitDataSet>();
        Transport.Add(new UnitDataSet(strTransportType, 1));

        int nSpawnLocCount = SpawnLocList.Count;
        // Only one spawn point is drawn, since a transport call deploys a single group;
        // SpawnLocList must not be empty.
        int nSelectedSpawnLoc = RandInt(0, nSpawnLocCount - 1);
        string strSelectedSpawnLoc = SpawnLocList[nSelectedSpawnLoc];

        int nDestCount = TargetLocList.Count;
        // The drop point is the last entry of TargetLocList, so the transport unloads at the end
        // of its path, while the full list is still passed on as the movement route. TargetLocList
        // must not be empty.
        string strSelectedDestLoc = TargetLocList[nDestCount - 1];

        int nAttackCount = AttackLocList.Count;
        // The attack location is drawn at random for the carried units; AttackLocList must hold at
        // least one entry.
        int nSelectedAttackLoc = RandInt(0, nAttackCount - 1);
        string strSelectedAttackLoc = AttackLocList[nSelectedAttackLoc];

        // Non-null UnitData, drop location and attack location together make bDropOff true in
        // Core_SpawnGroup. A null UnitData would turn the transport into a plain moving group with
        // no drop-off trigger.
        return Core_SpawnGroup(nDelay, nPlayer, Transport, strSelectedSpawnLoc, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, false, UnitData, strSelectedDestLoc, strSelectedAttackLoc, -1);
    }

    // Patrol Spawn Utilities

    public int UtilsWA_SpawnPatrol(float nDelay, int nPlayer, string strUnitType, int nUnitCount, List<string> SpawnLocList, List<string> PatrolLocList)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        UnitData.Add(new UnitDataSet(strUnitType, nUnitCount));

        return UtilsWA_SpawnPatrol(nDelay, nPlayer, UnitData, SpawnLocList, PatrolLocList);
    }
    public int UtilsWA_SpawnPatrol(float nDelay, int nPlayer, string strUnitType, int nUnitCount, int nUnitMaintainCount, List<string> SpawnLocList, List<string> PatrolLocList)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        UnitData.Add(new UnitDataSet(strUnitType, nUnitCount, nUnitMaintainCount));

        return UtilsWA_SpawnPatrol(nDelay, nPlayer, UnitData, SpawnLocList, PatrolLocList);
    }

    public int UtilsWA_SpawnPatrol(float nDelay, int nPlayer, List<UnitDataSet> UnitData, List<string> SpawnLocList, List<string> PatrolLocList)
    {
        int nSpawnLocCount = SpawnLocList.Count;
        int nSelectedSpawnLoc = RandInt(0, nSpawnLocCount - 1);
        string strSelectedSpawnLoc = SpawnLocList[nSelectedSpawnLoc];

        // Patrol spawns once. Loop interval 0 with bPatrol true selects the DELAY-trigger branch
        // in Core_SpawnGroup even when nDelay is 0, and PatrolLocList is used as the patrol route.
        return Core_SpawnGroup(nDelay, nPlayer, UnitData, strSelectedSpawnLoc, PatrolLocList, 0f, false, true, null, null, null, -1);
    }

    public int UtilsWA_ConditionalSpawnPatrol(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> PatrolLocList)
    {
        // The literal 0 becomes a loop interval of 0f, so the groups patrol without being
        // re-deployed by a loop trigger.
        return UtilsWA_ConditionalSpawnPatrolLoop(nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, ConditionalAction, SpawnLocList, PatrolLocList, 0);
    }

    public int UtilsWA_ConditionalSpawnPatrol(float nDelay, int nPlayer, List<UnitDataSet> UnitData, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> PatrolLocList)
    {
        return UtilsWA_ConditionalSpawnPatrolLoop(nDelay, nPlayer, UnitData, 1, 0f, ConditionalAction, SpawnLocList, PatrolLocList, 0);
    }

    public int UtilsWA_SpawnPatrolLoop(float nDelay, int nPlayer, string strUnitType, int nUnitCount, int nUnitMaintainCount, List<string> SpawnLocList, List<string> PatrolLocList, float WaveLoopInterval)
    {
        List<UnitDataSet> UnitData = new List<UnitDataSet>();
        // Carries nUnitMaintainCount into the single unit entry before delegating to the
        // list-based patrol loop.
        UnitData.Add(new UnitDataSet(strUnitType, nUnitCount, nUnitMaintainCount));

        return UtilsWA_SpawnPatrolLoop(nDelay, nPlayer, UnitData, SpawnLocList, PatrolLocList, WaveLoopInterval);
    }

    public int UtilsWA_ConditionalSpawnPatrolLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, System.Action<int> ConditionalAction, List<string> SpawnLocList, List<string> PatrolLocList, float WaveLoopInterval)
    {
        int RetVal = 0;

        for (int i = 0; i < nGroupCount; i++)
        {
            // Same staggering as the wave routines: group i starts at nDelay plus i times
            // nGroupInterval.
            float fGroupDelay = nDelay + (nGroupInterval * i);

            int nSpawnLocCount = SpawnLocList.Count;
            int nSelectedSpawnLoc = RandInt(0, nSpawnLocCount - 1);
            string strSelectedSpawnLoc = SpawnLocList[nSelectedSpawnLoc];

            // Patrol groups pass bLoopArmyCheck as true regardless of the caller. It only takes
            // effect in Core_SpawnGroup when WaveLoopInterval is above 0, where the loop trigger
            // is added.
            RetVal = Core_SpawnGroup(fGroupDelay, nPlayer, UnitData, strSelectedSpawnLoc, PatrolLocList, WaveLoopInterval, true, true, null, null, null, -1);

            if (ConditionalAction != null)
            {
                ConditionalAction(RetVal);
            }
        }

        return RetVal;
    }

    public int UtilsWA_SpawnPatrolLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, List<string> SpawnLocList, List<string> PatrolLocList, float WaveLoopInterval)
    {
        // Forwards as one group with no interval, so the only delay is nDelay.
        return UtilsWA_SpawnPatrolLoop(nDelay, nPlayer, UnitData, 1, 0f, SpawnLocList, PatrolLocList, WaveLoopInterval);
    }

    public int UtilsWA_SpawnPatrolLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, int nGroupCount, float nGroupInterval, List<string> SpawnLocList, List<string> PatrolLocList, float WaveLoopInterval)
    {
        int RetVal = 0;
        for (int i = 0; i < nGroupCount; i++)
        {
            float fGroupDelay = nDelay + (nGroupInterval * i);

            int nSpawnLocCount = SpawnLocList.Count;
            int nSelectedSpawnLoc = RandInt(0, nSpawnLocCount - 1);
            string strSelectedSpawnLoc = SpawnLocList[nSelectedSpawnLoc];

            // Identical scheduling to the conditional patrol loop, just without a callback.
            RetVal = Core_SpawnGroup(fGroupDelay, nPlayer, UnitData, strSelectedSpawnLoc, PatrolLocList, WaveLoopInterval, true, true, null, null, null, -1);
        }
        return RetVal;
    }

    private int Core_SpawnGroup(float nDelay, int nPlayer, List<UnitDataSet> UnitData, string strSpawnLoc, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck, bool bPatrol, List<UnitDataSet> DropOffUnitData, string strDropLoc, string strAttackLoc, int PredefinedArmyID)
    {
        // Runs on every call, ahead of all the UtilsAH_AddTrigger calls below.
        UtilsAH_InitAttackManagement();

        // A negative army ID, the -1 default of every overload without PredefinedArmyID, means a
        // fresh army is created. It is named with the current group index, so each call gets its
        // own name.
        int NewArmy = PredefinedArmyID;
        if (NewArmy < 0)
        {
            NewArmy = CreateArmy(nPlayer, "Enemy_SpawnedUnits_" + m_CurrentGroupIndex);
        }

        // The deploy trigger is tagged with the group index. Its ID is what this method returns,
        // and the timing and movement triggers below are attached to it.
        int DeployTrigger = UtilsAH_AddTrigger_DEPLOY2(NewArmy, nPlayer, UnitData, strSpawnLoc, m_CurrentGroupIndex);

        // Timing by case: a non-looping patrol gets a DELAY trigger, even at nDelay 0. Any
        // positive loop interval, patrol or wave, gets a DELAY plus a LOOP trigger over the same
        // army. A non-looping wave with positive nDelay gets a timer condition on the deploy
        // trigger itself. A non-looping wave with nDelay of 0 or less gets no timing here.
        if (bPatrol == true && nWaveLoopInterval <= 0f)
        {
            UtilsAH_AddTrigger_DELAY(nDelay, DeployTrigger, m_CurrentGroupIndex);
        }
        else if (nWaveLoopInterval > 0f)
        {
            UtilsAH_AddTrigger_DELAY(nDelay, DeployTrigger, m_CurrentGroupIndex);
            UtilsAH_AddTrigger_LOOP(nWaveLoopInterval, DeployTrigger, m_CurrentGroupIndex, NewArmy, nPlayer, bLoopArmyCheck);
        }
        else if (nDelay > 0f)
        {
            // TriggerCondition_Timer takes no trigger ID, so the deploy trigger is switched to
            // first; these two calls must stay in this order.
            SwitchToTrigger(DeployTrigger);
            TriggerCondition_Timer(nDelay);
        }

        bool bDropOff = false;
        // A drop-off needs all three values: carried units, drop location and attack location.
        // Only the transport methods supply them; every other path passes nulls.
        if (DropOffUnitData != null && strDropLoc != null && strAttackLoc != null)
        {
            bDropOff = true;
        }


        // The movement trigger receives the deploy trigger and spawn location and is told whether
        // a drop-off follows. Its ID is then used to chain the drop-off trigger.
        int TargetTrigger = UtilsAH_AddTrigger_MOVEMENT(NewArmy, nPlayer, TargetLocList, bPatrol, DeployTrigger, m_CurrentGroupIndex, strSpawnLoc, bDropOff);

        if (bDropOff == true)
        {
            // Carried units get their own army, separate from the transport's army NewArmy, and it
            // is named with the same group index.
            int DropOffArmy = CreateArmy(nPlayer, "Enemy_DropOffUnits_" + m_CurrentGroupIndex);
            UtilsAH_AddTrigger_DROPOFF(NewArmy, DropOffArmy, nPlayer, DropOffUnitData, strDropLoc, strAttackLoc, TargetTrigger, m_CurrentGroupIndex);
        }

        // Incremented last, after every trigger for this group has been tagged with the same
        // index, so the next call starts a new index and new army names.
        m_CurrentGroupIndex++;

        return DeployTrigger;
    }

    
    /// <summary>
    /// The area camp overloads forward to Core_MakeCampInArea with false in the seventh argument.
    /// This one also lets the caller choose an existing army through nPredefinedArmyID.
    /// </summary>
    public int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID)
    {
        return Core_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, strCampGrouping, offsetX, offsetZ, bRotate, strReqQuestVar, MaintainCount, nPredefinedArmyID);
    }
    
    public int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount)
    {
        // Passes -1 as the army ID, leaving the choice of army to Core_MakeCampInArea.
        return Core_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, strCampGrouping, offsetX, offsetZ, bRotate, strReqQuestVar, MaintainCount, -1);
    }

    
    public int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate)
    {
        // Without a quest variable or maintain count, null and -1 are passed for them.
        return Core_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, strCampGrouping, offsetX, offsetZ, bRotate, null, -1, -1);
    }
    
    public int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strReqQuestVar, int MaintainCount)
    {
        // No camp grouping: this passes null grouping, zero offsets and no rotation, but keeps the
        // quest variable and maintain count.
        return Core_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, null, 0f, 0f, false, strReqQuestVar, MaintainCount, -1);
    }
    
    public int UtilsCA_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist)
    {
        // Every optional setting takes its default: no grouping, offsets, rotation, quest
        // variable, maintain count or predefined army.
        return Core_MakeCampInArea(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, spawnArea, nEdgeDist, nClassDist, null, 0f, 0f, false, null, -1, -1);
    }

    
    
    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance, int nPredefinedArmyID)
    {
        // The location camp overloads pass false for the seventh argument and 19f in the slot that
        // the nLoopDelay overload of UtilsCA_MakeCampAtLocForceArmy fills from its caller.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, strCampGrouping, offsetX, offsetZ, bRotate, strReqQuestVar, MaintainCount, factoryConstraints, minFactoryDistance, maxFactoryDistance, 19f, nPredefinedArmyID);
    }
    
     public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance)
    {
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, strCampGrouping, offsetX, offsetZ, bRotate, strReqQuestVar, MaintainCount, factoryConstraints, minFactoryDistance, maxFactoryDistance, 19f, -1);
    }

    
    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints)
    {
        // Without explicit distances, the minimum and maximum factory distance are both passed as
        // 0.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, strCampGrouping, offsetX, offsetZ, bRotate, strReqQuestVar, MaintainCount, factoryConstraints, 0.0f, 0.0f, 19f, -1);
    }
    
    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount)
    {
        // No factory constraints: null replaces the constraint list, along with zero distances.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, strCampGrouping, offsetX, offsetZ, bRotate, strReqQuestVar, MaintainCount, null, 0.0f, 0.0f, 19f, -1);
    }
    
    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate)
    {
        // Keeps the grouping, offsets and rotation, but passes null and -1 for the quest variable
        // and maintain count.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, strCampGrouping, offsetX, offsetZ, bRotate, null, -1, null, 0.0f, 0.0f, 19f, -1);
    }

    
    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strReqQuestVar, int MaintainCount)
    {
        // Drops the grouping options in favour of the quest variable and maintain count.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, null, 0f, 0f, false, strReqQuestVar, MaintainCount, null, 0.0f, 0.0f, 19f, -1);
    }
    
    public int UtilsCA_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ)
    {
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, false, cSpawnerClass, locX, locZ, null, 0f, 0f, false, null, -1, null, 0.0f, 0.0f, 19f, -1);
    }


    
    public int UtilsCA_MakeCampAtLocForceArmy(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strReqQuestVar, int MaintainCount)
    {
        // The ForceArmy variants are the only methods here that pass true in the seventh argument;
        // otherwise this one matches the plain overload with a quest variable and maintain count.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, true, cSpawnerClass, locX, locZ, null, 0f, 0f, false, strReqQuestVar, MaintainCount, null, 0.0f, 0.0f, 19f, -1);
    }
    
    public int UtilsCA_MakeCampAtLocForceArmy(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc,  Class cSpawnerClass, float locX, float locZ, string strReqQuestVar, int MaintainCount, float nLoopDelay)
    {
        // The only overload that replaces the 19f default with a caller-given nLoopDelay.
        return Core_MakeCampAtLoc(playerID, strFactoryUnit, strDeployUnit, nStartDelay, nSpawnInterval, strTargetLoc, true, cSpawnerClass, locX, locZ, null, 0f, 0f, false, strReqQuestVar, MaintainCount, null, 0.0f, 0.0f, nLoopDelay, -1);
    }
}

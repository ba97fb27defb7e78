using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    private int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID)
    {
        // === Arguments validation ===
        if (spawnArea == null || String.IsNullOrEmpty(strFactoryUnit))
        {
            return -1;
        }
        float xLoc = 0.0f;
        float zLoc = 0.0f;
        string campPrefix = "UtilsCA_" + "CAMP" + "A" + "_";
        string strAutoPackArg = "true";
        string locationName = null;

        // === Setup and Start with spawn timer ===
        int waypointDelayTriggerID = -1;
        int waypointTriggerID = -1;
        int spawnTriggerID = -1;
        int newArmyID = nPredefinedArmyID;

        if (newArmyID == -1)
        {
            // === Setup the army for camp start ===
            newArmyID = RandomMap.CreateArmy(playerID, campPrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }
        int spawnArmyID = -1;

        // === Setup the factory unit
        ObjectDef factoryUnit = new ObjectDef(campPrefix + m_CurrentCampIndex + "_FACTORY");
        factoryUnit.AddItem(strFactoryUnit, 1, 0f);
        factoryUnit.AddToClass(cSpawnerClass);
        if (nEdgeDist > 0.0f)
        {
            // === Add in the edge constraints if desired...
            Constraint edgeConstraint = new EdgeDistanceConstraint(campPrefix + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            factoryUnit.AddConstraint(edgeConstraint);
        }
        if (nClassDist > 0.0f)
        {
            Constraint classConstraint = new ClassDistanceConstraint(campPrefix + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist);
            factoryUnit.AddConstraint(classConstraint);
        }

        // === Place the spawner in the given area
        factoryUnit.PlaceInArea(playerID, spawnArea, 1);

        RandomMap.GetUnitPosition(factoryUnit.GetUnitPlacedOfPlayer(playerID), out xLoc, out zLoc);

        // === Create a location string for use in triggers and the army ===
        locationName = RandomMap.GetTriggerLocationString(xLoc, zLoc);
        spawnArmyID = RandomMap.CreateArmy(playerID, campPrefix + m_CurrentCampIndex+ "_ARMY_SPAWN");
        // === Add the factory to the spawn army so that deploys don't pull from it...
        RandomMap.AddUnitsToArmy(playerID, spawnArmyID, factoryUnit.mID);

        if (!String.IsNullOrEmpty(strCampGrouping))
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, xLoc + offsetX, zLoc + offsetZ, campPrefix, m_CurrentCampIndex, bRotate);
        }

        if (!String.IsNullOrEmpty(strTargetLoc))
        {
            if (bForceArmy)
            {
                // === Create a Loop to make sure the army is still going to the right spot ===
                waypointDelayTriggerID = CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false /*show UI*/,false /*effects proper displays*/, true /*reset timer*/);
                // === Add a slight delay incase the units respawn away from the camp...
                TriggerCondition_Timer(19.0f);
                TriggerEffect_ArmyMove(playerID, newArmyID, strTargetLoc, "true");
            }
            // === Now we need to create a new trigger to tell the units to start moving towards the target loc
            waypointTriggerID = CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false /*show UI*/,false /*effects proper displays*/);
            TriggerEffect_ArmyMove(playerID, newArmyID, strTargetLoc, "true", waypointDelayTriggerID);
        }

        spawnTriggerID = CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true /*active*/,false /*effects proper displays*/,true /*reset timer*/);
        TriggerCondition_Timer(nSpawnInterval);

        if (spawnArmyID > -1)
        {
            // === Don't spawn if the spawn army just left...
            TriggerCondition_ArmyDistanceToPoint(playerID, spawnArmyID, locationName, "<", 10);
        }
        if (MaintainCount > 0)
        {
            // === Try to keep MaintainCount units in existance...
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }
        if (!String.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }
        TriggerCondition_PlayerPopulation(playerID,"<",m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // === Now tell the player to start spawning and take a move command. ===
        TriggerEffect_ArmyDeploy(playerID, newArmyID, strDeployUnit, locationName, 1,strAutoPackArg);

        if (waypointTriggerID > -1)
        {
            TriggerEffect_FireEvent(waypointTriggerID);
        }

        if (nStartDelay > 0)
        {
            RandomMap.SetTriggerActive(false);
            // === If an initial delay is needed...
            // === Create a trigger used to start the camp off ===
            CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_START", true /*active*/,false /*effects proper displays*/);

            // === First time delay
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(spawnTriggerID);
        }

        m_CurrentCampIndex++;
        return spawnTriggerID;
    }

    private int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, float locX,float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount,List<Constraint> factoryConstraints,float minFactoryDistance, float maxFactoryDistance,float nLoopDelay, int nPredefinedArmyID)
    {
        float xLoc = 0.0f;
        float zLoc = 0.0f;
        string campPrefix = "UtilsCA_" + "CAMPL" + "_";
        string strAutoPackArg = "true";
        string locationName = null;

        // === Setup and Start with spawn timer ===
        int waypointDelayTriggerID = -1;
        int waypointTriggerID = -1;
        int spawnTriggerID = -1;

        int newArmyID = nPredefinedArmyID;
        if (newArmyID == -1)
        {
            // === Setup the army for camp start ===
            newArmyID = RandomMap.CreateArmy(playerID, campPrefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }
        int spawnArmyID = -1;

        if (!String.IsNullOrEmpty(strFactoryUnit))
        {
            // === Place the factory unit
            ObjectDef factoryUnit = new ObjectDef(campPrefix + m_CurrentCampIndex + "_FACTORY");
            factoryUnit.AddItem(strFactoryUnit, 1, 0f);
            factoryUnit.SetMinDistance(minFactoryDistance);
            factoryUnit.SetMaxDistance(maxFactoryDistance);
            factoryUnit.AddToClass(cSpawnerClass);
            if (factoryConstraints != null)
            {
                foreach (Constraint cst in factoryConstraints)
                {
                    factoryUnit.AddConstraint(cst);
                }
            }

            // === Place the spawner at the given location
            factoryUnit.PlaceAtLoc(playerID, locX, locZ, 1);

            RandomMap.GetUnitPosition(factoryUnit.GetUnitPlacedOfPlayer(playerID), out xLoc, out zLoc);

            // === Create a location string for use in triggers and the army ===
            locationName = RandomMap.GetTriggerLocationString(xLoc, zLoc);
            spawnArmyID = RandomMap.CreateArmy(playerID, campPrefix + m_CurrentCampIndex + "_ARMY_SPAWN");
            // === Add the factory to the spawn army so that deploys don't pull from it...
            RandomMap.AddUnitsToArmy(playerID, spawnArmyID, factoryUnit.mID);
        }
        else
        {
            xLoc = RandomMap.XFractionToMeters(locX);
            zLoc = RandomMap.ZFractionToMeters(locZ);
            locationName = RandomMap.GetTriggerLocationString(xLoc, zLoc);
        }

        if (!String.IsNullOrEmpty(strCampGrouping))
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, xLoc + offsetX, zLoc + offsetZ, campPrefix, m_CurrentCampIndex, bRotate);
        }

        if (!String.IsNullOrEmpty(strTargetLoc))
        {
            
            if (bForceArmy)
            {
                waypointDelayTriggerID = CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false /*show UI*/, false /*effects proper displays*/, true /*reset timer*/);
               
                TriggerCondition_Timer(nLoopDelay);
                TriggerEffect_ArmyMove(playerID, newArmyID, strTargetLoc, "true");
              
            }
            // === Now we need to create a new trigger to tell the units to start moving towards the target loc
            waypointTriggerID = CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false /*show UI*/, false /*effects proper displays*/);
                     
            TriggerEffect_ArmyMove(playerID, newArmyID, strTargetLoc, "true",waypointDelayTriggerID);
           

        }
        spawnTriggerID = CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true /*active*/, false /*effects proper displays*/, true /*reset timer*/);
        if (nSpawnInterval <= 5)
        {
            RandomMap.SetTriggerPriority(4);
        }
        TriggerCondition_Timer(nSpawnInterval);
        if (spawnArmyID > -1)
        {
            // === Don't spawn if the spawn army just left...
            TriggerCondition_ArmyDistanceToPoint(playerID, spawnArmyID, locationName, "<", 10);
        }

        if (MaintainCount > 0)
        {
            // === Try to keep MaintainCount units in existance...
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }
        if (!String.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }
        TriggerCondition_PlayerPopulation(playerID,"<",m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // === Now tell the player to start spawning and take a move command. ===
        TriggerEffect_ArmyDeploy(playerID, newArmyID, strDeployUnit, locationName, 1, strAutoPackArg);

        if (waypointTriggerID > -1)
        {
            TriggerEffect_FireEvent(waypointTriggerID);
        }
        if (nStartDelay > 0)
        {
            RandomMap.SetTriggerActive(false);
            // === If an initial delay is needed...
            // === Create a trigger used to start the camp off ===
            CreateTrigger(campPrefix + m_CurrentCampIndex + "_TRIGGER_START", true /*active*/,false /*effects proper displays*/);
            // === First time delay
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(spawnTriggerID);
        }
        m_CurrentCampIndex++;
        return spawnTriggerID;


    }


}

//==================================================================================================
using System;
using System.Collections.Generic;
using ScenEdit;
using ScenEdit_Types;
using RandomMapBuilder;

//==================================================================================================
public partial class RMScript : RandomMap
{
	//--------------------------------
	public void TriggerEffect_AICreateDefendPlan( int armyPlayerID, int armyID, string strPlanName, 
		string strPos, float engageRange, int evaluationFrequency, float gatherDist )
	{
		// Every wrapper in this file follows one order. AddTriggerEffect or AddTriggerCondition
		// starts an item on the current trigger, and the SetTrigger...Param calls after it fill
		// that item's named parameters. A parameter call must therefore come after its Add call
		// and before the next Add.
		AddTriggerEffect( "AI Create Defend Plan" );
		// The army is named by its owning player and army ID together.
		SetTriggerEffectParamArmy( "SrcArmy", armyPlayerID, armyID );
		SetTriggerEffectParam("PlanName", strPlanName);
		SetTriggerEffectParam("Area", strPos);
		SetTriggerEffectParamFloat("EngageRange", engageRange);
		SetTriggerEffectParamInt("EvaluationFrequency", evaluationFrequency);
		SetTriggerEffectParamFloat("GatherDistance", gatherDist);
	}

	//--------------------------------
	/// <summary>
	/// Add a Quest Var Echo effect to current trigger
	/// </summary>
	/// <param name="strQuestVar">Quest Var</param>
	public void TriggerEffect_QuestVarEcho(string strQuestVar)
	{
		// Takes only the quest var name; no value is sent.
		AddTriggerEffect( "Quest Var Echo" );
		SetTriggerEffectParam("QVName", strQuestVar);
	}

	//--------------------------------
	/// <summary>
	/// Add a Quest Var Modify effect to current trigger
	/// </summary>
	/// <param name="strQuestVar">Quest Var</param>
	/// <param name="strOp">Operator One Of: + - * / %</param>
	/// <param name="val">Integer Value</param>
	public void TriggerEffect_QuestVarModify( string strQuestVar, string strOp, int val )
	{
		// The deploy and drop-off helpers use this with "+" to add each deployed count to
		// ATTACK_TROOPS_TOTAL.
		AddTriggerEffect( "Quest Var Modify" );
		SetTriggerEffectParam("QVName", strQuestVar);
		SetTriggerEffectParam("Oper", strOp);
		SetTriggerEffectParamInt("Value", val);
	}

	//--------------------------------
	/// <summary>
	/// Add a Quest Var Set effect to current trigger
	/// </summary>
	/// <param name="strQuestVar">Quest Var</param>
	/// <param name="val">Integer Value</param>
	public void TriggerEffect_QuestVarSet( string strQuestVar, int val )
	{
		// The attack helpers use this to write ATTACK_COMPLETE as 0 or 1, and UtilsGT_Init uses it
		// for the tier. The value is always sent as an integer.
		AddTriggerEffect( "Quest Var Set" );
		SetTriggerEffectParam("QVName", strQuestVar);
		SetTriggerEffectParamInt("Value", val);
	}

	//--------------------------------
	/// <summary>
	/// Add a Quest Objective Fail effect to current trigger
	/// </summary>
	/// <param name="questID">Owning Quest ID</param>
	/// <param name="strObjectiveName">Objective Name</param>
	public void TriggerEffect_QuestObjectiveFail( int questID, string strObjectiveName )
	{
		// The Fail and Complete wrappers send the same QuestID and ObjectiveName parameters; only
		// the effect name differs.
		AddTriggerEffect( "Quest Objective : Fail" );
		SetTriggerEffectParamInt("QuestID", questID);
		SetTriggerEffectParam("ObjectiveName", strObjectiveName);
	}

	//--------------------------------
	/// <summary>
	/// Add a Quest Objective Complete effect to current trigger
	/// </summary>
	/// <param name="questID">Owning Quest ID</param>
	/// <param name="strObjectiveName">Objective Name</param>
	public void TriggerEffect_QuestObjectiveComplete( int questID, string strObjectiveName )
	{
		AddTriggerEffect( "Quest Objective : Complete" );
		SetTriggerEffectParamInt("QuestID", questID);
		SetTriggerEffectParam("ObjectiveName", strObjectiveName);
	}

	//--------------------------------
	public void TriggerEffect_ForbidAndDisableUnit( int playerID, string strUnit )
	{
		// Paired with TriggerEffect_UnforbidAndEnableUnit, which sends the same PlayerID and
		// ProtoUnit parameters.
		AddTriggerEffect("Forbid and Disable Unit");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
	}

	//--------------------------------
	public void TriggerEffect_ModifyUnit()
	{
	}

	//--------------------------------
	public void TriggerEffect_ModifyProtounit( int playerID, string strUnit, ModifyProtoUnitFields field, float delta )
	{
		// Shorthand that passes "Absolute" as strRelativity; use the five-argument form for any
		// other relativity.
		TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
	}

	//--------------------------------
	public void TriggerEffect_ModifyProtounit( int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity )
	{
		AddTriggerEffect("Modify ProtoUnit");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
		// The enum is written as its underlying integer, so changing the numeric values of
		// ModifyProtoUnitFields changes what is sent here.
		SetTriggerEffectParamInt("Field", (int)field);
		SetTriggerEffectParamFloat("Delta", delta);
		SetTriggerEffectParam("Relativity", strRelativity);
	}

	//--------------------------------
	public void TriggerEffect_UnforbidAndEnableUnit( int playerID, string strUnit )
	{
		AddTriggerEffect("Unforbid and Enable Unit");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
	}

	//--------------------------------
	public void TriggerEffect_SetPlayerDefeated( int playerID )
	{
		// This effect and the two destroy-all effects below take the player under the parameter
		// name Player rather than PlayerID.
		AddTriggerEffect( "Set Player Defeated" );
		SetTriggerEffectParamInt("Player", playerID);
	}

	//--------------------------------
	public void TriggerEffect_PlayerDestroyAllUnits( int playerID )
	{
		AddTriggerEffect("Player Destroy All Units");
		SetTriggerEffectParamInt("Player", playerID);
	}

	//--------------------------------
	public void TriggerEffect_PlayerDestroyAllBuildings( int playerID )
	{
		AddTriggerEffect("Player Destroy All Buildings");
		SetTriggerEffectParamInt("Player", playerID);
	}

	//--------------------------------
	public void TriggerEffect_FlareMinimap( int playerID, float duration, string strPos, string strFlashBool )
	{
		AddTriggerEffect("Flare Minimap");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParamFloat("Duration", duration);
		SetTriggerEffectParam("Position", strPos);
		// Booleans in these wrappers are sent as strings such as "true" and "false", as the
		// movement helpers below pass them.
		SetTriggerEffectParam("Flash", strFlashBool);
	}

	//--------------------------------
	/// <summary>
	/// Add a Flash UI effect to current trigger
	/// </summary>
	/// <param name="strName">UI Element name to flash</param>
	/// <param name="flashLimit">flash limit. -1 for no limit</param>
	/// <param name="colorR">flash color r 0 - 1</param>
	/// <param name="colorG">flash color g 0 - 1</param>
	/// <param name="colorB">flash color b 0 - 1</param>
	public void TriggerEffect_FlashUI( string strName, int flashLimit, float colorR, float colorG, float colorB )
	{
		AddTriggerEffect( "Flash UI" );
		SetTriggerEffectParam("Name", strName);
		SetTriggerEffectParamInt("FlashLimit", flashLimit);
		SetTriggerEffectParamFloat("ColorR", colorR);
		SetTriggerEffectParamFloat("ColorG", colorG);
		SetTriggerEffectParamFloat("ColorB", colorB);
	}

	//--------------------------------
	public void TriggerEffect_CounterAddTimer( string strName, int startTime, int endTime, string strMsg, int eventID )
	{
		AddTriggerEffect( "Counter:Add Timer" );
		SetTriggerEffectParam("Name", strName );
		SetTriggerEffectParamInt("Start", startTime);
		SetTriggerEffectParamInt("Stop", endTime);
		SetTriggerEffectParam("Msg", strMsg);
		SetTriggerEffectParamInt("Event", eventID);
	}

	//--------------------------------
	/// <summary>
	/// Add a Set Lighting effect to current trigger
	/// </summary>
	/// <param name="setName">The name of a global LightingSet or globalLightingOverride</param>
	/// <param name="fadeTime">fade out before name switching, fade in after</param>
	public void TriggerEffect_SetLighting( string setName, float fadeTime )
	{
		AddTriggerEffect( "Set Lighting" );
		SetTriggerEffectParam("SetName", setName);
		SetTriggerEffectParamFloat("FadeTime", fadeTime);
	}

	//--------------------------------
	public void TriggerEffect_ArmyBuildBuilding( int armyPlayerID, int armyID, string strUnit, string strPos )
	{
		// Army effects here all set SrcArmy through SetTriggerEffectParamArmy with player and army
		// ID, then add their own parameters.
		AddTriggerEffect("Army Build Building");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
		SetTriggerEffectParam("DstPoint", strPos);
	}

	//--------------------------------
	public void TriggerEffect_ArmyFlash( int armyPlayerID, int armyID, float duration )
	{
		AddTriggerEffect("Army Flash");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParamFloat("Duration", duration);
	}

	//--------------------------------
	public void TriggerEffect_ArmyConvert( int armyPlayerID, int armyID, int playerIDConvert )
	{
		AddTriggerEffect("Army Convert");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParamInt("PlayerID", playerIDConvert);
	}

	//--------------------------------
	public void TriggerEffect_ArmyMove( int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove )
	{
		// This form leaves EventID unset. UtilsAH_AddTrigger_MOVEMENT adds it afterwards with
		// SetTriggerEffectParamInt once it knows the next trigger in the chain.
		AddTriggerEffect("Army Move");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("DstPoint", strDestPos);
		SetTriggerEffectParam("AttackMove", strBoolAttackMove);
	}

	//--------------------------------
	public void TriggerEffect_ArmyMove( int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID )
	{
		AddTriggerEffect("Army Move");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("DstPoint", strDestPos);
		SetTriggerEffectParam("AttackMove", strBoolAttackMove);
		// The return-to-spawn trigger uses this form, passing the first move trigger as eventID so
		// the target chain starts again.
		SetTriggerEffectParamInt("EventID", eventID);
	}

	//--------------------------------
	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos,
		int count, string strBoolClear)
	{
		// Heading defaults to 0.
		TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
	}

	//--------------------------------
	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, 
		int count, int heading, string strBoolClear)
	{
		AddTriggerEffect("Army Deploy");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("ProtoName", strUnit);
		SetTriggerEffectParam("Location", strPos);
		SetTriggerEffectParamInt("Count", count);
		SetTriggerEffectParamInt("Heading", heading);
		// The list deploy helpers pass "false" for strBoolClear, and the single-set ones pass
		// "true".
		SetTriggerEffectParam("Clear", strBoolClear);
	}
	
	//--------------------------------
	public void TriggerEffect_ArmySetStance( int armyPlayerID, int armyID, string stanceStr )
	{
		AddTriggerEffect( "Army Set Stance" );
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("Stance", stanceStr);
	}

	//--------------------------------
	public void TriggerEffect_Diplomacy( int player1ID, string strStatus, int player2ID )
	{
		// The two-way and one-way diplomacy wrappers send the same three parameters; only the
		// effect name differs.
		AddTriggerEffect("Diplomacy");
		SetTriggerEffectParamInt("Player1", player1ID);
		SetTriggerEffectParam("Status", strStatus);
		SetTriggerEffectParamInt("Player2", player2ID);
	}

	//--------------------------------
	public void TriggerEffect_DiplomacyOneWay( int player1ID, string strStatus, int player2ID )
	{
		AddTriggerEffect("Diplomacy One Way");
		SetTriggerEffectParamInt("Player1", player1ID);
		SetTriggerEffectParam("Status", strStatus);
		SetTriggerEffectParamInt("Player2", player2ID);
	}

	//--------------------------------
	public void TriggerEffect_GrantResources( int playerID, string strResource, int amount )
	{
		// Amount is an integer here, while TriggerCondition_PlayerResourceCount compares against a
		// float.
		AddTriggerEffect( "Grant Resources" );
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ResName", strResource);
		SetTriggerEffectParamInt("Amount", amount);
	}
	
	//--------------------------------
	public void TriggerEffect_RevealerCreate( int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly )
	{
		// Revealers are named so that TriggerEffect_RevealerSetActiveState can later switch the
		// same one by strRevealerName.
		AddTriggerEffect( "Revealer : Create" );
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("RevealerName", strRevealerName);
		SetTriggerEffectParam("RevealerLoc", strPos);
		SetTriggerEffectParamFloat("RevealerLOS", distLOS);
		SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly);
	}
	
	//--------------------------------
	public void TriggerEffect_RevealerSetActiveState( string strRevealerName, string strBool )
	{
		AddTriggerEffect( "Revealer : Set Active State" );
		SetTriggerEffectParam("RevealerName", strRevealerName);
		SetTriggerEffectParam("ActiveState", strBool);
	}

	//--------------------------------
	public void TriggerEffect_AIFunc( int playerID, string strFuncName, int parameter )
	{
		AddTriggerEffect("AI Func");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("FnName", strFuncName);
		SetTriggerEffectParamInt("Parameter", parameter);
	}

	//--------------------------------
	public void TriggerEffect_UnitCreateMulti(	int playerID, string strUnit, string strPos,
		int count, int heading )
	{
		// Unlike TriggerEffect_UnitCreate, this also sends Count and Heading.
		AddTriggerEffect( "Unit Create Multi" );
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoName", strUnit);
		SetTriggerEffectParam("Location", strPos);
		SetTriggerEffectParamInt("Count", count);
		SetTriggerEffectParamInt("Heading", heading);
	}

	//--------------------------------
	public void TriggerEffect_UnitCreate(	int playerID, string strUnit, string strPos )
	{
		AddTriggerEffect( "Unit Create" );
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoName", strUnit);
		SetTriggerEffectParam("Location", strPos);
	}

	//--------------------------------
	public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
	{
		AddTriggerEffect("Set Tech Status");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParamInt("TechID", techID);
		SetTriggerEffectParamInt("Status", statusToSet);
	}

	//--------------------------------
	public void TriggerEffect_FireEvent( int triggerID )
	{
		// Fires the trigger with this ID. The attack helpers build their chains by passing IDs
		// returned from CreateTrigger.
		AddTriggerEffect("Fire Event");
		SetTriggerEffectParamInt("EventID", triggerID);
	}

	//--------------------------------
	public void TriggerEffect_RenderFogBlackMap( string boolShowFog, string boolShowBlackMap )
	{
		AddTriggerEffect( "Render Fog/Black Map" );
		SetTriggerEffectParam("Fog", boolShowFog);
		SetTriggerEffectParam("Black", boolShowBlackMap);
	}

	//--------------------------------
	public void TriggerEffect_PlaySoundSet( string strSetName )
	{
		AddTriggerEffect("Play SoundSet");
		SetTriggerEffectParam("SetName", strSetName);
	}

	//--------------------------------
	/// <summary>
	/// Add an Attach Effect effect to current trigger
    /// Starts a special effect attached to a unit, persisting through out its lifetime
	/// </summary>
	/// <param name="unitID">Unit ID</param>
	/// <param name="filename">Filename of the effect</param>
	public void TriggerEffect_AttachEffect( int unitID, string filename )
	{
		// The unit is set through SetTriggerEffectParamUnit rather than a plain string parameter.
		AddTriggerEffect( "Attach Effect" );
		SetTriggerEffectParamUnit("SrcObject", unitID );
		SetTriggerEffectParam("Filename", filename);
	}

	//--------------------------------
	public void TriggerCondition_Timer( float seconds )
	{
		// Time is in seconds; the delay, loop and return-home triggers below each add one of
		// these.
		AddTriggerCondition("Timer");
		SetTriggerConditionParamFloat("Seconds", seconds);
	}

	//--------------------------------
	public void TriggerCondition_QuestVarCheck( string strQuestVar, string strOp, int val )
	{
		// Deploy, drop-off and return-home triggers use this with ATTACK_COMPLETE == 0, so setting
		// that quest var to 1 holds all of them.
		AddTriggerCondition("Quest Var Check");
		SetTriggerConditionParam("QVName", strQuestVar);
		SetTriggerConditionParam("Oper", strOp);
		SetTriggerConditionParamInt("Value", val);
	}

	//--------------------------------
	public void TriggerCondition_PlayerPopulation( int playerID, string strOp, int count )
	{
		// The deploy helpers pass "<" with m_MaxPopAllowed here.
		AddTriggerCondition("Player Population");
		SetTriggerConditionParamInt("PlayerID", playerID);
		SetTriggerConditionParam("Oper", strOp);
		SetTriggerConditionParamInt("Count", count);
	}

	//--------------------------------
	public void TriggerCondition_PlayerUnitCount( int playerID, string strUnit, string strOp, int count )
	{
		// UtilsAH_AddTrigger_DEPLOY2 uses this with "<=" for maintain counts.
		// UtilsWA_ConditionalAttackLoop uses it with ">=" to test another player's units.
		AddTriggerCondition("Player Unit Count");
		SetTriggerConditionParamInt("PlayerID", playerID);
		SetTriggerConditionParam("ProtoUnit", strUnit);
		SetTriggerConditionParam("Oper", strOp);
		SetTriggerConditionParamInt("Count", count);
	}

	//--------------------------------
	public void TriggerCondition_ArmyDistanceToPoint( int armyPlayerID, int armyID, string strPos, string strOp, float dist )
	{
		// The drop-off helper uses this with "<" and 5.0 to wait for the transport army.
		AddTriggerCondition("Army Distance To Point");
		SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerConditionParam("DstPoint", strPos);
		SetTriggerConditionParam("Oper", strOp);
		SetTriggerConditionParamFloat("Distance", dist);
	}

	//--------------------------------
	public void TriggerCondition_ArmyOwned( int armyPlayerID, int armyID, int playerID )
	{
		// Move triggers pass the army's own player here, so each move also requires the army to
		// belong to that player.
		AddTriggerCondition("Army Owned");
		SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerConditionParamInt("PlayerID", playerID);
	}

	//--------------------------------
	public void TriggerCondition_ArmyIsDead( int armyPlayerID, int armyID )
	{
		// The loop helper adds this when bLoopArmyCheck is set, so the next wave also waits for
		// the army to be dead.
		AddTriggerCondition("Army Is Dead");
		SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID);
	}

	//--------------------------------
	public void TriggerCondition_PlayerResourceCount( int playerID, string strResource, string strOp, float amount )
	{
		// PostInitSetup uses this with "gold", ">=" and 1500 to gate the ram loops.
		AddTriggerCondition("Player Resource Count");
		SetTriggerConditionParamInt("PlayerID", playerID);
		SetTriggerConditionParam("ResName", strResource);
		SetTriggerConditionParam("Oper", strOp);
		SetTriggerConditionParamFloat("Amount", amount);
	}

	//--------------------------------
	private void UtilsAH_InitAttackManagement()
	{
		// Runs only on the first call. It adds a trigger that sets ATTACK_COMPLETE to 0 at once,
		// so deploy triggers start unblocked.
		if ( m_AttackManagementSet == false )
		{
			m_AttackManagementSet = true;
			UtilsAH_AddTrigger_ATTACK_COMPLETE( 0.0f, false );
		}
	}

	//--------------------------------
	public void UtilsAH_SetAttackComplete( float nDelay )
	{
		// Each call adds a new trigger that sets ATTACK_COMPLETE to 1, which holds every deploy
		// trigger that needs the var to be 0.
		UtilsAH_AddTrigger_ATTACK_COMPLETE( nDelay, true );
	}
	
	//--------------------------------
	private int UtilsAH_AddTrigger_ATTACK_COMPLETE( float nDelay, bool bAttackComplete )
	{
		int nEvent = CreateTrigger( "UtilsAH_ATTACK_COMPLETE_" + m_CurrentForceCompleteIndex, true, false );

		// 0 clears the attack-complete state and 1 sets it; no other value is written.
		int attackState = 0;
		if ( bAttackComplete )
			attackState = 1;
			
		// A timer is added only for a positive delay. Otherwise the trigger runs immediately, so a
		// delay of 0 and a negative delay behave the same.
		if ( nDelay > 0.0f )
			TriggerCondition_Timer( nDelay );
		else
			SetTriggerRunImmediately( true );
		TriggerEffect_QuestVarSet( "ATTACK_COMPLETE", attackState );

		m_CurrentForceCompleteIndex++;
		
		return nEvent;
	}
	
	//--------------------------------
	private void UtilsAH_AddTrigger_DELAY( float nDelay, int triggerToDeployTroops, int TrackingIndex )
	{
		// With nDelay 0 or less nothing is added and the deploy trigger is left as it was.
		if ( nDelay > 0.0f )
		{
			CreateTrigger("UtilsAH_A"+TrackingIndex+"_DELAY", true, false );
			TriggerCondition_Timer( nDelay );
			TriggerEffect_FireEvent( triggerToDeployTroops );
			
			// The deploy trigger is switched off so that it runs only when the delay trigger fires
			// it. This also leaves the deploy trigger current for the caller.
			SwitchToTrigger( triggerToDeployTroops );
			SetTriggerActive( false );
		}
	}

	//--------------------------------
	private void UtilsAH_AddTrigger_LOOP( float nLoopInterval, int triggerToDeployTroops, int TrackingIndex, int nArmyID, int nPlayer, bool bLoopArmyCheck )
	{
		// Create the looping trigger
		int loopTrigger = CreateTrigger("UtilsAH_A"+TrackingIndex+"_LOOP", false, false );
		// Each time the deploy fires this loop trigger, its timer must pass before it fires the
		// deploy again. With an interval of 30, the loop waits 30 seconds before the next deploy.
		TriggerCondition_Timer( nLoopInterval );
		TriggerEffect_FireEvent( triggerToDeployTroops );

		// Add a check on army loops to see if the army has been wiped out. Loop again if so.
		if ( bLoopArmyCheck )
			TriggerCondition_ArmyIsDead( nPlayer, nArmyID );
		
		// Set it up to handle the first loop.
		SwitchToTrigger( triggerToDeployTroops );
		// Closes the cycle: deploy fires loop, and loop waits and fires deploy. No count limit on
		// the repeats is set here.
		TriggerEffect_FireEvent( loopTrigger );
	}
	
	//--------------------------------
	private int UtilsAH_AddTrigger_MOVEMENT( int nArmyID, int nPlayer, List<string> TargetLocList, bool bPatrol, int triggerToDeployTroops, int TrackingIndex, string strSpawnLoc, bool bDropOff )
	{
		// Builds a chain with one move trigger per target, in list order. With three targets,
		// deploy fires MOVE_0, whose move hands off to MOVE_1, then MOVE_2. In patrol mode MOVE_2
		// links back to MOVE_0; otherwise it links to MOVE_LOOP, which sends the army home and
		// restarts at MOVE_0. An empty list makes no move triggers and leaves the IDs below at -1.
		int nLocListCount = TargetLocList.Count;

		// Pick which locations to attack randomly
		int randomStartingAttackTarget = RandomMap.RandInt( 0, nLocListCount-1 );

		// Create a trigger for every attack location in the list.
		int nMoveListBeginTriggerID = -1;
		// Holds the previous move trigger, so the next pass can write its own ID into that
		// trigger's EventID.
		int lastTargetTrigger = -1;
		int nFinalPatrolReturnHomeTriggerID = -1;
		
		for ( int i = 0; i < nLocListCount; i++ )
		{
			string strTargetPos = TargetLocList[i];

			int attackTargetTrigger = CreateTrigger("UtilsAH_A"+TrackingIndex+"_MOVE_"+i, false, false );
			// Attack-move with no EventID yet; it is filled in on a later pass, or after the loop
			// for the last target.
			TriggerEffect_ArmyMove( nPlayer, nArmyID, strTargetPos, "true" );
			TriggerCondition_ArmyOwned( nPlayer, nArmyID, nPlayer );

			if ( i == 0 )
			{
				// Play this first one right away when the time is right.
				SwitchToTrigger( triggerToDeployTroops );
				// This effect goes on the deploy trigger, so the first move starts when the troops
				// are deployed.
				TriggerEffect_FireEvent( attackTargetTrigger );

				// remember for special handling
				nMoveListBeginTriggerID = attackTargetTrigger;
			}
			else
			{
				// Make the previous trigger cue this one when it is Army Idles.

				SwitchToTrigger(lastTargetTrigger);
				// After the switch, this sets EventID on the previous trigger's Army Move effect,
				// the only effect that trigger has, linking it to the new one.
				SetTriggerEffectParamInt("EventID", attackTargetTrigger);
			}
			lastTargetTrigger = attackTargetTrigger;
		}

		if ( bPatrol == true )
		{
			// Finish off the list by linking the last target back to the first target. This makes the troops loop between those
			SwitchToTrigger(lastTargetTrigger);
			// Linking the last target back to the first makes the army cycle through all targets
			// with no end.
			SetTriggerEffectParamInt("EventID", nMoveListBeginTriggerID); 

			nFinalPatrolReturnHomeTriggerID = lastTargetTrigger;
		}
		else
		{
			// Return-home trigger: its timer, quest var and ownership conditions must all hold
			// before it sends the army back to strSpawnLoc.
			int nFinalReturnToSpawnTriggerID = CreateTrigger("UtilsAH_A"+TrackingIndex+"_MOVE_LOOP", false, false );

			// The wait is 19 s by default. When bDropOff is set it is 2 s, and the trigger also
			// gets priority 4 and runs immediately.
			float nReturnHomeInterval = 19.0f;
			if ( bDropOff == true )
			{
				// quick damn return home.
				nReturnHomeInterval = 2.0f;
				SetTriggerPriority( 4 );
				SetTriggerRunImmediately( true );
				// With drop-off the caller gets the return trigger ID; otherwise it gets the last
				// move trigger.
				nFinalPatrolReturnHomeTriggerID = nFinalReturnToSpawnTriggerID;
			}
			else
				nFinalPatrolReturnHomeTriggerID = lastTargetTrigger;
				
			// jump back immediately if attack across the whole wave is complete.
			TriggerCondition_Timer( nReturnHomeInterval );
			TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0); 

			TriggerCondition_ArmyOwned( nPlayer, nArmyID, nPlayer );

			// EventID points at the first move trigger, so after returning the army starts the
			// target list again.
			TriggerEffect_ArmyMove( nPlayer, nArmyID, strSpawnLoc, "true", nMoveListBeginTriggerID );
			
			SwitchToTrigger(lastTargetTrigger);
			// The last move trigger now hands off to the return trigger instead of ending the
			// chain.
			SetTriggerEffectParamInt("EventID", nFinalReturnToSpawnTriggerID); 
		}

		// Patrol and plain attacks return the last move trigger, and drop-off attacks return the
		// return-home trigger.
		return nFinalPatrolReturnHomeTriggerID;
	}

	//--------------------------------
	private int UtilsAH_AddTrigger_DEPLOY( int nArmyID, int nPlayer, List<UnitDataSet> UnitData, string strSpawnLoc, int TrackingIndex )
	{
		// Builds the deploy trigger: one Army Deploy per unit set. Each deployed count is added to
		// ATTACK_TROOPS_TOTAL, which UtilsAH_SetMaxDeployedTroopCount tests.
		int deployTroopsTrigger = CreateTrigger("UtilsAH_A"+TrackingIndex+"_DEPLOY", true, false );
		
		foreach ( UnitDataSet data in UnitData )
		{
			// Entries with a count of 0 or less add no effect; every other entry deploys with
			// Clear "false".
			if ( data.UnitCount > 0 )
			{
				TriggerEffect_ArmyDeploy( nPlayer, nArmyID, data.UnitType, strSpawnLoc, data.UnitCount, "false" );
				TriggerEffect_QuestVarModify( "ATTACK_TROOPS_TOTAL", "+", data.UnitCount );
			}
		}

		// Deploys wait while the player is at or above m_MaxPopAllowed (180), and whenever
		// ATTACK_COMPLETE is not 0.
		TriggerCondition_PlayerPopulation(nPlayer, "<", m_MaxPopAllowed ); 
		TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

		return deployTroopsTrigger;
	}

	//--------------------------------
	private int UtilsAH_AddTrigger_DEPLOY( int nArmyID, int nPlayer, UnitDataSet UnitData, string strSpawnLoc, int TrackingIndex )
	{
		// Single-set form: it has no count check and sends Clear as "true" rather than "false".
		int deployTroopsTrigger = CreateTrigger("UtilsAH_A"+TrackingIndex+"_DEPLOY", true, false );

		TriggerEffect_ArmyDeploy( nPlayer, nArmyID, UnitData.UnitType, strSpawnLoc, UnitData.UnitCount, "true" );
		TriggerEffect_QuestVarModify( "ATTACK_TROOPS_TOTAL", "+", UnitData.UnitCount );

		TriggerCondition_PlayerPopulation(nPlayer, "<", m_MaxPopAllowed ); 
		TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

		return deployTroopsTrigger;
	}

	//--------------------------------
	private int UtilsAH_AddTrigger_DEPLOY2( int nArmyID, int nPlayer, List<UnitDataSet> UnitData, string strSpawnLoc, int TrackingIndex )
	{
		// Like the list form of UtilsAH_AddTrigger_DEPLOY, except that each entry with a positive
		// count can also add a maintain check.
		int deployTroopsTrigger = CreateTrigger("UtilsAH_A"+TrackingIndex+"_DEPLOY", true, false );
		
		foreach ( UnitDataSet data in UnitData )
		{
			if ( data.UnitCount > 0 )
			{
				TriggerEffect_ArmyDeploy( nPlayer, nArmyID, data.UnitType, strSpawnLoc, data.UnitCount, "false" );
				TriggerEffect_QuestVarModify( "ATTACK_TROOPS_TOTAL", "+", data.UnitCount );
				
				// MaintainCount adds a unit-count condition. With MaintainCount 5, the deploy
				// holds while the player owns more than 5 of that type. A value of 0 or less adds
				// no such check.
				if ( data.MaintainCount > 0 )
					TriggerCondition_PlayerUnitCount( nPlayer, data.UnitType, "<=", data.MaintainCount ); 
			}
		}

		TriggerCondition_PlayerPopulation(nPlayer, "<", m_MaxPopAllowed ); 
		TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

		return deployTroopsTrigger;
	}

	//--------------------------------
	private int UtilsAH_AddTrigger_DEPLOY2( int nArmyID, int nPlayer, UnitDataSet UnitData, string strSpawnLoc, int TrackingIndex )
	{
		int deployTroopsTrigger = CreateTrigger("UtilsAH_A"+TrackingIndex+"_DEPLOY", true, false );

		TriggerEffect_ArmyDeploy( nPlayer, nArmyID, UnitData.UnitType, strSpawnLoc, UnitData.UnitCount, "true" );
		TriggerEffect_QuestVarModify( "ATTACK_TROOPS_TOTAL", "+", UnitData.UnitCount );

		// The same maintain rule as the list form, applied to the one set.
		if ( UnitData.MaintainCount > 0 )
			TriggerCondition_PlayerUnitCount( nPlayer, UnitData.UnitType, "<=", UnitData.MaintainCount ); 

		TriggerCondition_PlayerPopulation(nPlayer, "<", m_MaxPopAllowed ); 
		TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

		return deployTroopsTrigger;
	}

	//--------------------------------
	private void UtilsAH_AddTrigger_DROPOFF( int nTransportArmyID, int nDropArmyID, int nPlayer, List<UnitDataSet> UnitData, string strDropLoc, string strAttackLoc, int triggerToDeployTroops, int TrackingIndex )
	{
		// Attack trigger: sends the dropped army to strAttackLoc. The drop trigger fires it after
		// deploying.
		int dropOffAttackTrigger = CreateTrigger( "UtilsAH_A"+TrackingIndex+"_DROPOFF_ATTACK", false, false );
		TriggerEffect_ArmyMove( nPlayer, nDropArmyID, strAttackLoc, "true" );

		// Drop trigger: deploys, into nDropArmyID at strDropLoc, every set with a count above 0.
		// It applies the same population and ATTACK_COMPLETE checks as the deploy triggers.
		int dropOffDropTrigger = CreateTrigger("UtilsAH_A"+TrackingIndex+"_DROPOFF", false, false );
		
		foreach ( UnitDataSet unit in UnitData )
		{
			if ( unit.UnitCount > 0 )
			{
				TriggerEffect_ArmyDeploy( nPlayer, nDropArmyID, unit.UnitType, strDropLoc, unit.UnitCount, "false" );
				TriggerEffect_QuestVarModify( "ATTACK_TROOPS_TOTAL", "+", unit.UnitCount );
			}
		}

		TriggerCondition_PlayerPopulation(nPlayer, "<", m_MaxPopAllowed ); 
		TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

		// A transport army ID above 0 adds a wait until that army is within 5 of the drop point;
		// with 0 or less the drop needs no transport.
		if ( nTransportArmyID > 0 )
			TriggerCondition_ArmyDistanceToPoint( nPlayer, nTransportArmyID, strDropLoc, "<", 5.0f );

		// Added to the drop trigger, since that trigger is still current.
		TriggerEffect_FireEvent( dropOffAttackTrigger ); 

		SwitchToTrigger( triggerToDeployTroops );
		// The deploy trigger starts the drop trigger, giving the order deploy, then drop, then
		// attack.
		TriggerEffect_FireEvent( dropOffDropTrigger );
	}

	//--------------------------------
	public string UtilsAH_ConvertAreaToTriggerString( string strAreaName )
	{
		// Defaults: no edge constraint and marker type Qst_SpawnPoint2.
		return UtilsAH_ConvertAreaToTriggerString( strAreaName, 0.0f, "Qst_SpawnPoint2" );
	}

	//--------------------------------
	public string UtilsAH_ConvertAreaToTriggerString( string strAreaName, float nMinEdgeConstraint )
	{
		return UtilsAH_ConvertAreaToTriggerString( strAreaName, nMinEdgeConstraint, "Qst_SpawnPoint2" );
	}

	//--------------------------------
	private string UtilsAH_ConvertAreaToTriggerString( string strAreaName, float nMinEdgeConstraint, string strMarkerType )
	{
		// Returned as it stands when the area is not found, so callers get "0,0,0" rather than
		// null.
		string triggerLoc = "0,0,0";
		int nItemPlacedID = -1;
		float x;
		float z;
		
		Area theArea = FindArea( strAreaName );
		if ( theArea != null )
		{
			ObjectDef marker = new ObjectDef( "MARKER_"+m_CurrentObjectIndex );
			marker.AddItem( strMarkerType, 1, 0.0f );

			// A positive value adds an EdgeDistanceConstraint on the area with that distance; 0 or
			// less adds none.
			if ( nMinEdgeConstraint > 0 )
			{
				Constraint constraint = new EdgeDistanceConstraint( "tempConstraint_"+m_CurrentObjectIndex, theArea, nMinEdgeConstraint );
				marker.AddConstraint( constraint ); 
			}

			// Places one item for player 0, then reads the position of the unit placed for player
			// 0.
			marker.PlaceInArea( 0, theArea, 1 );
			nItemPlacedID = marker.GetUnitPlacedOfPlayer(0);
			
			x = 0.0f;
			z = 0.0f;
			GetUnitPosition( nItemPlacedID, out x, out z );
			m_CurrentObjectIndex++;
			
			// The x and z of the placed marker become the trigger location string.
			triggerLoc = RandomMap.GetTriggerLocationString( x, z );
		}
		return triggerLoc;
	}

	//--------------------------------
	private Vector<float> UtilsAH_GetAreaLocationVector( string strAreaName )
	{
		// Same marker placement as the string version, but it returns raw coordinates. A missing
		// area is logged and gives (-1, -1).
		Area theArea = FindArea( strAreaName );
		if ( theArea != null )
		{
			ObjectDef marker = new ObjectDef( "MARKER_"+m_CurrentObjectIndex );
			marker.AddItem( "Qst_SpawnPoint2", 1, 0.0f );
			marker.PlaceInArea( 0, theArea, 1 );

			// The index is advanced before the position is read, unlike the string version, which
			// advances it afterwards.
			m_CurrentObjectIndex++;

			int itemID = marker.GetUnitPlacedOfPlayer(0);
			float x = -1.0f;
			float z = -1.0f;
			GetUnitPosition( itemID, out x, out z );

			return new Vector<float>(x,z);
		}
		else
			Info("UtilsAH_GetAreaLocationVector: Failed to find area "+strAreaName );
			
		return new Vector<float>(-1.0f, -1.0f);
	}

	//--------------------------------
	/// <summary>
	/// Spawns a grouping into the map at the aray marker without creating any markers and without relying on stage complete quest vars. 
	/// </summary>
	/// <param name="playerID">player ID</param>
	/// <param name="strCampGrouping">Grouping to Spawn</param>
	/// <param name="LocX">X location</param>
	/// <param name="LocZ">Z Location</param>
	/// <param name="nCampIndex">A unique identifier. Not really important for anything at this point. </param>
	public void UtilsAH_AddGrouping( int playerID, string strCampGrouping, float LocX, float LocZ, string strPrefix, int nCampIndex, bool bRotate )
	{
		// A null or empty grouping name does nothing.
		if ( string.IsNullOrEmpty( strCampGrouping ) == false )
		{
			// Create enemy camp
			Grouping campGrouping = new Grouping( strPrefix+nCampIndex+"_GROUPING_", strCampGrouping );
			// Allows off-map placement and sets both the minimum and maximum distance to 0 before
			// placing.
			campGrouping.SetGroupingPlaceOffMapOK( true );
			campGrouping.SetMinDistance( 0.0f );
			campGrouping.SetMaxDistance( 0.0f );
			
			if ( bRotate == true )
			{
				// Rotation is applied only when bRotate is true; otherwise no rotation type is
				// set.
				campGrouping.SetRotationType( GroupingRotationType.RandomRotationTransitionDone ); 
				campGrouping.SetRotateUnitOrientations( true );
			}
			// LocX and LocZ are meters; XMetersToFraction and ZMetersToFraction convert them to
			// map fractions for PlaceAtLoc.
			campGrouping.PlaceAtLoc( playerID, RandomMap.XMetersToFraction( LocX ), RandomMap.ZMetersToFraction( LocZ ), 1 );
		}
	}

	//--------------------------------
	/// <summary>
	/// If the specified number of troops have been deployed from ANY wave, end the whole attack. propagate the VAR all over the place.
	/// </summary>
	/// <param name="nMaxCount">Max Troops</param>
	public void UtilsAH_SetMaxDeployedTroopCount( int nMaxCount )
	{
		// Only the first call makes the trigger, so later calls leave the first nMaxCount in
		// force. Once ATTACK_TROOPS_TOTAL reaches that count, the trigger sets ATTACK_COMPLETE to
		// 1, which every deploy and drop trigger needs to be 0. With nMaxCount 20 and three-unit
		// deploys, the seventh deploy brings the total to 21.
		if ( m_MaxTroopCountSet == false )
		{
			m_MaxTroopCountSet = true;
			CreateTrigger( "ATTACK_TROOPS_TOTAL", true, false );
			TriggerCondition_QuestVarCheck( "ATTACK_TROOPS_TOTAL", ">=",  nMaxCount );
			TriggerEffect_QuestVarSet( "ATTACK_COMPLETE", 1 );
		}
	}

	//--------------------------------
	/// <summary>
	/// Spawn a group of troops with a condition. the condition is that one wave trigger created by this can operate at a time.
	/// troops come from the chosen spawn point and attack
	/// </summary>
	/// <param name="nDelay"></param>
	/// <param name="nSpawnPlayer"></param>
	/// <param name="UnitData"></param>
	/// <param name="SpawnLocList"></param>
	/// <param name="TargetLocList"></param>
	public int UtilsWA_ConditionalAttack( float nDelay, int nSpawnPlayer, int nCheckPlayer, List<UnitDataSet> UnitData, List<UnitDataSet> ConditionalData, List<string> SpawnLocList, List<string> TargetLocList )
	{
		// No loop interval and no army check, so this makes a single conditional wave.
		return UtilsWA_ConditionalAttackLoop( nDelay, nSpawnPlayer, nCheckPlayer, UnitData, ConditionalData, SpawnLocList, TargetLocList, 0.0f, false ); 
	}

	//--------------------------------
	/// <summary>
	/// Spawn a group of troops with a condition. the condition is that one wave trigger created by this can operate at a time.
	/// troops come from the chosen spawn point and attack. If m_WaveLoopInterval is > 0 then they will repeat waves at that interval
	/// </summary>
	/// <param name="nDelay"></param>
	/// <param name="nSpawnPlayer"></param>
	/// <param name="UnitData"></param>
	/// <param name="SpawnLocList"></param>
	/// <param name="TargetLocList"></param>
	/// <param name="nWaveLoopInterval"></param>
	public int UtilsWA_ConditionalAttackLoop( float nDelay, int nSpawnPlayer, int nCheckPlayer, List<UnitDataSet> UnitData, List<UnitDataSet> ConditionalData, List<string> SpawnLocList, List<string> TargetLocList, float nWaveLoopInterval, bool bLoopArmyCheck )
	{
		int nCurrentWaveTrigger = 0;

		int nLocListCount = SpawnLocList.Count;
		// One spawn point is picked at random for the whole wave.
		int nSelectedSpawnLoc = RandomMap.RandInt(0, nLocListCount-1);
		string strSpawnLoc = SpawnLocList[nSelectedSpawnLoc];
		
		nCurrentWaveTrigger = Core_SpawnGroup( nDelay, nSpawnPlayer, UnitData, strSpawnLoc, TargetLocList, nWaveLoopInterval, bLoopArmyCheck, false, null, null, null, -1 );
		// The trigger returned by Core_SpawnGroup is made current so that the conditions below
		// attach to it.
		SwitchToTrigger( nCurrentWaveTrigger );

		foreach( UnitDataSet data in ConditionalData )
		{
			// Each conditional entry requires nCheckPlayer to own at least its UnitCount of its
			// UnitType; an empty list adds no condition.
			TriggerCondition_PlayerUnitCount( nCheckPlayer, data.UnitType, ">=", data.UnitCount );
		}

		return nCurrentWaveTrigger;
	}

	//--------------------------------
	/// <summary>
	/// Spawn a single group of units into the level to attack a random target location. 
	/// </summary>
	/// <param name="nDelay"></param>
	/// <param name="nPlayer"></param>
	/// <param name="strUnitType"></param>
	/// <param name="nUnitsPerGroup"></param>
	/// <param name="SpawnLocList"></param>
	/// <param name="TargetLocList"></param>
	public int UtilsWA_SpawnWave( float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, List<string> SpawnLocList, List<string> TargetLocList )
	{
		List<UnitDataSet> UnitData = new List<UnitDataSet>();
		// Wraps the single type and count in a one-entry list. It then calls the list overload
		// with one group, no group interval, no loop interval, no army check and -1 as the last
		// argument.
		UnitData.Add( new UnitDataSet( strUnitType, nUnitsPerGroup) );
		return UtilsWA_SpawnWaveLoop( nDelay, nPlayer, UnitData, 1, 0.0f, SpawnLocList, TargetLocList, 0.0f, false, -1 );
	}

	//--------------------------------
	public int UtilsWA_SpawnWave( float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, int nUnitMaintainCount, List<string> SpawnLocList, List<string> TargetLocList )
	{
		List<UnitDataSet> UnitData = new List<UnitDataSet>();
		// Same as the overload above, with a maintain count stored in the unit set.
		UnitData.Add( new UnitDataSet( strUnitType, nUnitsPerGroup, nUnitMaintainCount ) );
		return UtilsWA_SpawnWaveLoop( nDelay, nPlayer, UnitData, 1, 0.0f, SpawnLocList, TargetLocList, 0.0f, false, -1 );
	}

	//--------------------------------
	/// <summary>
	/// Spawn a group of units into the level on multiple occasions with a set interval before each wave. Team troops from all rounds will merge. 
	/// </summary>
	/// <param name="nDelay"></param>
	/// <param name="nGroupCount"></param>
	/// <param name="nGroupInterval"></param>
	/// <param name="SpawnLocList"></param>
	/// <param name="TargetLocList"></param>
	public int UtilsWA_SpawnWave( float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, int nGroupCount, float nGroupInterval, List<string> SpawnLocList, List<string> TargetLocList )
	{
		List<UnitDataSet> UnitData = new List<UnitDataSet>();
		// Passes nGroupCount and nGroupInterval through; the wave still has no loop interval.
		UnitData.Add( new UnitDataSet( strUnitType, nUnitsPerGroup) );
		return UtilsWA_SpawnWaveLoop( nDelay, nPlayer, UnitData, nGroupCount, nGroupInterval, SpawnLocList, TargetLocList, 0.0f, false, -1 );
	}

	//--------------------------------
} // RMScript

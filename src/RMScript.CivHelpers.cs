//==================================================================================================
// Civilisation helpers: a player's units and techs by the civilisation the map builder reports.
// Its index in m_CivNameArray is its row in m_CivPrefixArray and in the tech tables.
using System.Collections.Generic;

//==================================================================================================
public partial class RMScript : RandomMap
{
	//--------------------------------
	static RMScript()
	{
		m_CivNameArray = new string[] { "Greek", "Egyptian", "Celt", "Persian", "Roman", "Norse", "Indian", "Minoan" };
		m_CivPrefixArray = new string[] { "Gr_", "Eg_", "Ce_", "Pe_", "Ro_", "No_", "In_", "Mi_" };
		m_COMMON_UNITS = new Dictionary<string, int>
		{
			{ "Bldg_TownCenter", 0 },
			{ "Bldg_Market", 0 },
			{ "Bldg_House", 0 },
			{ "Bldg_Storehouse", 0 },
			{ "Bldg_GuardTower", 0 },
			{ "Civ_Villager", 0 },
			{ "Civ_Caravan", 0 },
			{ "Cav_Scout", 0 },
		};
	}

	//--------------------------------
	private int UtilsCH_GetPlayerCivIndex( int playerID )
	{
		return System.Array.IndexOf( m_CivNameArray, GetPlayerCivName( playerID ) );
	}

	//--------------------------------
	public string UtilsCH_GetPlayerCivUnitBySuffix( int playerID, string strSuffix )
	{
		return m_CivPrefixArray[UtilsCH_GetPlayerCivIndex( playerID )] + strSuffix;
	}

	//--------------------------------
	/// <summary>
	/// Start a trigger of its own: after nDelay seconds where there is a delay, else at once.
	/// </summary>
	private void UtilsCH_AddTrigger( string strName, float nDelay )
	{
		CreateTrigger( strName, true, false );
		if ( nDelay > 0.0f )
			TriggerCondition_Timer( nDelay );
		else
			SetTriggerRunImmediately( true );
	}

	//--------------------------------
	public void UtilsCH_ForbidAllUnits( int playerID )
	{
		UtilsCH_AddTrigger( "UtilsCH_" + m_CurrentCHTriggerIndex++, 0.0f );
		foreach ( string strSuffix in m_COMMON_UNITS.Keys )
			TriggerEffect_ForbidAndDisableUnit( playerID, UtilsCH_GetPlayerCivUnitBySuffix( playerID, strSuffix ) );
	}

	//--------------------------------
	public void UtilsCH_EnableUnitTypeBySuffix( int playerID, string strSuffix )
	{
		UtilsCH_AddTrigger( "UtilsCH_" + m_CurrentCHTriggerIndex++, 0.0f );
		TriggerEffect_UnforbidAndEnableUnit( playerID, UtilsCH_GetPlayerCivUnitBySuffix( playerID, strSuffix ) );
	}

	//--------------------------------
	public void UtilsCH_EnableUnitTypeBySuffix( int playerID, string strSuffix, int buildLimit )
	{
		UtilsCH_EnableUnitTypeBySuffix( playerID, strSuffix );
		TriggerEffect_ModifyProtounit( playerID, UtilsCH_GetPlayerCivUnitBySuffix( playerID, strSuffix ), ModifyProtoUnitFields.BuildLimit, buildLimit );
	}

	//--------------------------------
	public void UtilsCH_DisableAllCivTech( int playerID )
	{
		int civ = UtilsCH_GetPlayerCivIndex( playerID );

		UtilsCH_AddTrigger( "UtilsCT_" + m_CurrentCTTriggerIndex++, 0.0f );
		TriggerEffect_SetTechStatus( playerID, m_TechData_Start[civ], m_TechStatusInactive );
		foreach ( int[,] table in new int[][,] { m_TechData_Age, m_TechData_ChampionAge, m_TechData_DummyAge } )
		{
			for ( int column = 0; column < table.GetLength( 1 ); column++ )
			{
				if ( table[civ, column] != -1 )
					TriggerEffect_SetTechStatus( playerID, table[civ, column], m_TechStatusInactive );
			}
		}
	}

	//--------------------------------
	/// <summary>
	/// Set the civ's start tech and its age techs up to levels.PlayerAge active (column 0 is Age II),
	/// each with its dummy age tech where there is one.
	/// </summary>
	public void UtilsCH_UpgradeTech( int playerID, TechLevelSet levels, float nDelay )
	{
		int civ = UtilsCH_GetPlayerCivIndex( playerID );

		UtilsCH_AddTrigger( "UtilsCT_" + m_CurrentCTTriggerIndex++, nDelay );
		TriggerEffect_SetTechStatus( playerID, m_TechData_Start[civ], m_TechStatusActive );
		for ( int column = 0; column < levels.PlayerAge - 1; column++ )
		{
			TriggerEffect_SetTechStatus( playerID, m_TechData_Age[civ, column], m_TechStatusActive );
			if ( m_TechData_DummyAge[civ, column] != -1 )
				TriggerEffect_SetTechStatus( playerID, m_TechData_DummyAge[civ, column], m_TechStatusActive );
		}
	}
} // RMScript

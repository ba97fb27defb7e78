//==================================================================================================
// The terrain picker and the player tier.

//==================================================================================================
public partial class RMScript : RandomMap
{
	private string baseMix;
	private string forestType;

	//--------------------------------
	/// <summary>
	/// Select the named terrain: its region, base mix and forest type. The table is filled on first use.
	/// </summary>
	private void GetTerrain( string strName )
	{
		if ( isTerrainPickerInitalized == false )
		{
			isTerrainPickerInitalized = true;

			TerrainData greekCoast = new TerrainData();
			greekCoast.BaseMix = "greek_coast";
			greekCoast.ForestType = "Greek Coast Forest";
			terrainList.Add( "Greek Coast", greekCoast );
		}

		selectedData = terrainList[strName];
		region = strName;
		baseMix = selectedData.BaseMix;
		forestType = selectedData.ForestType;
	}

	//--------------------------------
	/// <summary>
	/// Set the quest var _gtPlayerTier to the human player's tier: 1 to 5, one for each
	/// _gtLevelsPerTier levels from _gtStartingPlayerLevel, the level kept up to _gtMaxPlayerLevel.
	/// </summary>
	private void UtilsGT_Init()
	{
		if ( _gtInitComplete )
			return;
		_gtInitComplete = true;

		int level = System.Math.Clamp( GetPlayerLevel( m_HumanPlayerID ), _gtStartingPlayerLevel, _gtMaxPlayerLevel );
		int tier = ( level - _gtStartingPlayerLevel ) / _gtLevelsPerTier + 1;

		UtilsCH_AddTrigger( "UtilsGT_" + _gtCurrentTrackingIndex++, 0.0f );
		TriggerEffect_QuestVarSet( _gtPlayerTier, tier );
	}
} // RMScript

/*
 * Holds the shared RMScript state (terrain and animal tables, trigger and object counters, tier
 * settings, player IDs, the population cap and map defaults) and schedules the enemy attacks for
 * this map. PostInitSetup turns named areas into trigger location strings. It then queues a fixed
 * timeline of one-off bandit waves against three storehouse targets, plus two looping
 * battering-ram waves gated on the human player's gold. The trigger helpers in the other partial
 * files advance the counters here after each use, so the names they build differ from call to
 * call.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Keyed by terrain name. GetTerrain adds its only entry, "Greek Coast", on first use and then
    /// indexes by the requested name, so any other key makes the dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();

    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

    private Class playerGroupingClass = new Class("player Grouping");

    private string m_PopupTextResourceBonus = "{61954}";

    private int m_CurrentCTTriggerIndex = 1001;

    private int m_CurrentCHTriggerIndex = 1001;

    private int m_TechStatusActive = 2;

    private int m_TechStatusObtainable = 1;

    /// <summary>
    /// Eight entries, the same count as the rows of each of the three tables below.
    /// </summary>
    private int[] m_TechData_Start = new int[8]
    {
        74,
        113,
        780,
        833,
        1916,
        1420,
        1576,
        2364
    };

    /// <summary>
    /// Eight rows of three IDs each; the two tables that follow have the same shape.
    /// </summary>
    private int[,] m_TechData_Age = new int[8, 3]
    {
        {
            0,
            1,
            2
        },
        {
            110,
            111,
            112
        },
        {
            773,
            774,
            775
        },
        {
            830,
            831,
            832
        },
        {
            1917,
            1918,
            1919
        },
        {
            1483,
            1418,
            1419
        },
        {
            1573,
            1574,
            1575
        },
        {
            2365,
            2366,
            2367
        }
    };

    private int[,] m_TechData_ChampionAge = new int[8, 3]
    {
        {
            0,
            1498,
            1179
        },
        {
            110,
            111,
            112
        },
        {
            1777,
            1499,
            1181
        },
        {
            1757,
            1500,
            1180
        },
        {
            1917,
            1992,
            1993
        },
        {
            1483,
            1501,
            1505
        },
        {
            1744,
            1646,
            1648
        },
        {
            2365,
            2467,
            2468
        }
    };

    /// <summary>
    /// Six of the eight rows hold -1 in every slot, the sixth row holds -1 in its last two slots,
    /// and only the second row is fully filled.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[8, 3]
    {
        {
            -1,
            -1,
            -1
        },
        {
            442,
            443,
            444
        },
        {
            -1,
            -1,
            -1
        },
        {
            -1,
            -1,
            -1
        },
        {
            -1,
            -1,
            -1
        },
        {
            1484,
            -1,
            -1
        },
        {
            -1,
            -1,
            -1
        },
        {
            -1,
            -1,
            -1
        }
    };

    /// <summary>
    /// UtilsGT_Init builds its trigger name from "UtilsGT_" plus this value and then increments it,
    /// so its first trigger is UtilsGT_1001.
    /// </summary>
    private int _gtCurrentTrackingIndex = 1001;

    /// <summary>
    /// UtilsGT_Init clamps the level to 20..40 and computes (level - 20) / 5 + 1 with integer
    /// division. Level 33 gives 13 / 5 + 1 = 3, and level 40 or above gives 20 / 5 + 1 = 5, so
    /// tiers run from 1 to 5.
    /// </summary>
    private readonly int _gtLevelsPerTier = 5;

    /// <summary>
    /// Levels above this count as this value, which caps the tier at 5 given a start of 20 and five
    /// levels per tier.
    /// </summary>
    private readonly int _gtMaxPlayerLevel = 40;

    /// <summary>
    /// Each nugget table has five entries, matching the five tier values UtilsGT_Init can produce.
    /// Every table here rises or holds from its first entry to its last.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[5]
    {
        150f,
        180f,
        225f,
        450f,
        700f
    };

    private readonly float[] _gtNuggetMeleeDps = new float[5]
    {
        0.18f,
        0.18f,
        0.27f,
        0.55f,
        0.7f
    };

    private readonly float[] _gtNuggetRangedDps = new float[5]
    {
        0.15f,
        0.15f,
        0.27f,
        0.55f,
        0.7f
    };

    /// <summary>
    /// Name of the quest var that UtilsGT_Init sets to the computed tier.
    /// </summary>
    private readonly string _gtPlayerTier = "GT_PlayerTier";

    /// <summary>
    /// Levels below this are raised to it, so any player under level 20 lands in tier 1.
    /// </summary>
    private readonly int _gtStartingPlayerLevel = 20;

    private int m_CurrentCampIndex = 1001;

    private int m_CurrentGroupIndex = 1001;

    /// <summary>
    /// Starts at 1 and goes up once per UtilsAH_AddTrigger_ATTACK_COMPLETE call, giving trigger
    /// names UtilsAH_ATTACK_COMPLETE_1, _2 and so on.
    /// </summary>
    private int m_CurrentForceCompleteIndex = 1;

    /// <summary>
    /// Suffix for the MARKER_ and tempConstraint_ names in the area-to-location helpers. It is
    /// advanced after each area that is found, so each marker gets its own name.
    /// </summary>
    private int m_CurrentObjectIndex = 1;

    private int m_CurrentAreaIndex = 1;

    /// <summary>
    /// Every deploy and drop-off trigger requires the spawning player's population to stay below
    /// this value.
    /// </summary>
    private int m_MaxPopAllowed = 180;

    /// <summary>
    /// PostInitSetup checks this player's gold, and UtilsGT_Init reads this player's level.
    /// </summary>
    private int m_HumanPlayerID = 1;

    /// <summary>
    /// Owner of every wave that PostInitSetup schedules.
    /// </summary>
    private int m_EnemyPlayerID = 2;

    private int m_AllyPlayerID = 3;

    /// <summary>
    /// Matches the one key that GetTerrain puts into terrainList.
    /// </summary>
    private string m_DefaultTerrain = "Greek Coast";

    private string m_ScenarioFile = "Shared/Shared_CraftingR_Tier1";

    private float m_MainAreaCenterX = 0.5f;

    private float m_MainAreaCenterZ = 0.5f;

    private float m_MainAreaZigX = 0.2f;

    private float m_MainAreaZigZ = 0.2f;
	private void PostInitSetup()
	{
        // Each conversion places its own marker in the named area. The Player2 and Player1 strings
        // in the single-entry lists below therefore come from separate placements, not reused from
        // spawnLocList. An area that is not found yields "0,0,0".
        List<string> spawnLocList = new List<string>();
        spawnLocList.Add(UtilsAH_ConvertAreaToTriggerString("Player1"));
        spawnLocList.Add(UtilsAH_ConvertAreaToTriggerString("Player2"));
        spawnLocList.Add(UtilsAH_ConvertAreaToTriggerString("Player3"));
        spawnLocList.Add(UtilsAH_ConvertAreaToTriggerString("Player4"));
        List<string> player2SpawnLocList = new List<string>();
        player2SpawnLocList.Add(UtilsAH_ConvertAreaToTriggerString("Player2"));
        List<string> player1SpawnLocList = new List<string>();
        player1SpawnLocList.Add(UtilsAH_ConvertAreaToTriggerString("Player1"));
        // Reads three storehouse location fields, so they must already hold trigger locations when
        // this method runs.
        List<string> targetLocList = new List<string>();
        targetLocList.Add(m_GoldStorehouse01_loc);
        targetLocList.Add(m_FoodStorehouse01_loc);
        targetLocList.Add(m_StoneStorehouse01_loc);
        // Fifty-five one-off bandit waves follow. UtilsWA_SpawnWave builds each as a single-entry
        // unit list with one group and no loop. Main waves start at 45 s and repeat every 30 s.
        // From 165 s each main wave gets a follow-up 5 s later. Counts step from 3 alone, to 3
        // plus 2, to 3 plus 3 at 495 s, and to 4 plus 3 from 555 s until the last wave of 4 at 915
        // s.
        UtilsWA_SpawnWave(45.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(75.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(105.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(135.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(165.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(170.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(195.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(200.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(225.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(230.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(255.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(260.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(285.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(290.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(315.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(320.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(345.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(350.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(375.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(380.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(405.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(410.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(435.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(440.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(465.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(470.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 2, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(495.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(500.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(525.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(530.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(555.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(560.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(585.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(590.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(615.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(620.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(645.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(650.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(675.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(680.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(705.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(710.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(735.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(740.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(765.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(770.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(795.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(800.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(825.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(830.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(855.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(860.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(885.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(890.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 3, spawnLocList, targetLocList);
        UtilsWA_SpawnWave(915.0f, m_EnemyPlayerID, "Npc_Inf_Bandit", 4, spawnLocList, targetLocList);
        // SwitchToTrigger makes the trigger returned by the loop call current, so the gold
        // condition on the next line attaches to it. This looping one-ram wave from Player2, with
        // a 30 s interval, is held until the human player has at least 1500 gold.
        SwitchToTrigger(UtilsWA_SpawnWaveLoop(180.0f, m_EnemyPlayerID, "Gr_Sie_BatteringRam", 1, player2SpawnLocList, targetLocList, 30.0f, false));
        TriggerCondition_PlayerResourceCount(m_HumanPlayerID, "gold", ">=", 1500.0f);
        // The same gated ram loop, spawning from Player1 instead; both loops use the one 1500-gold
        // threshold.
        SwitchToTrigger(UtilsWA_SpawnWaveLoop(180.0f, m_EnemyPlayerID, "Gr_Sie_BatteringRam", 1, player1SpawnLocList, targetLocList, 30.0f, false));
        TriggerCondition_PlayerResourceCount(m_HumanPlayerID, "gold", ">=", 1500.0f);
    }
}

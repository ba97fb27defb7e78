/*
 * Places scenario-defined external objects and object groups into named map areas, and builds one
 * fixed-size area around the start of each eligible player. PlaceExternalObjects walks every
 * external-object index and reads its area, team, data, type, name and count from RandomMap. It
 * reads per-area constraints and the place-at-center flag from mQuestTargetConstraints and
 * mQuestTargetPlaceAtCenter, which are keyed by area name. CreatePlayerAreas sets that flag under
 * each area's own name, "Player" plus the running counter, so calling it first lets later external
 * objects aimed at those names be placed at the area's center.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    private bool isMapSkirmish;
    private bool isTerrainPickerInitalized;
    private TerrainData selectedData;
    private string region;
    private string questMapSize;
    private int m_NextNuggetIndex;
    private bool areNuggetsLegendary;
    private bool m_TODStarted;
    /// <summary>
    /// Static, so this table and the other static tables below are shared by every RMScript
    /// instance rather than held per map.
    /// </summary>
    private static Dictionary<string, int> dTechList;
    private int m_TechStatusInactive;
    private static string[] m_CivPrefixArray;
    private static string[] m_CivNameArray;
    private static Dictionary<string, int> m_COMMON_UNITS;
    private static Dictionary<string, int>[] m_CUSTOM_UNITS;
    private static List<FactoryTechInfo>[] m_MILITARY_FACTORIES;
    private static List<UnitTechInfo>[] m_MILITARY_UNITS;
    private static string[,] m_SKIRMISH_GUARD_UNITS;
    private static string[] m_SKIRMISH_HIGH_RESOURCES_UNIT;
    private static string[] m_CONVERTING_PRIEST_UNITS;
    private static string[] m_CUSTOM_SURVIVAL_UNIT;
    private static string[] m_CUSTOM_SIEGE_BUILDING;
    private static string[] m_CUSTOM_SIEGE_UNIT;
    private static List<Dictionary<string, int>> m_NODE_CAPTURE_UNITS;
    private static string[] m_WALL_UNITS;
    private static List<MiscTechInfo>[] m_MISC_TECH;
    private static Dictionary<string, List<int>> dAdvisorList;
    private static List<MilestoneTechInfo>[] m_MILESTONE_TECH;
    private bool _gtInitComplete;
    private bool _gtPreInitComplete;
    private bool m_MaxTroopCountSet;
    private bool m_AttackManagementSet;
    private int m_FailCount;
    private ObjectDef m_GoldStorehouse01;
    private ObjectDef m_GoldStorehouse02;
    private ObjectDef m_GoldStorehouse03;
    private ObjectDef m_StoneStorehouse01;
    private ObjectDef m_StoneStorehouse02;
    private ObjectDef m_StoneStorehouse03;
    private ObjectDef m_FoodStorehouse01;
    private ObjectDef m_FoodStorehouse02;
    private ObjectDef m_FoodStorehouse03;
    private string m_Houses_loc;
    private string m_GoldStorehouse01_loc;
    private string m_GoldStorehouse02_loc;
    private string m_GoldStorehouse03_loc;
    private string m_StoneStorehouse01_loc;
    private string m_StoneStorehouse02_loc;
    private string m_StoneStorehouse03_loc;
    private string m_FoodStorehouse01_loc;
    private string m_FoodStorehouse02_loc;
    private string m_FoodStorehouse03_loc;

    /// <summary>
    /// Returns the created definitions keyed by external-object name, including those with a count
    /// of zero, which are recorded but never placed. A repeated name makes Dictionary.Add throw an
    /// ArgumentException.
    /// </summary>
    private ExternalObjectSet PlaceExternalObjects(Class questTargetClass, float clusterDistance)
    {
        ExternalObjectSet externalObjectSet = default(ExternalObjectSet);
        externalObjectSet.ObjectList = new Dictionary<string, ObjectDef>();
        externalObjectSet.GroupingList = new Dictionary<string, Grouping>();
        // An entry is skipped without notice if its area name is not found, its team is negative,
        // or its data string is empty.
        for (int index = 0; index < this.cNumberExternalObjects; ++index)
        {
            string areaName = RandomMap.ExternObjGetArea(index);
            Area area = RandomMap.FindArea(areaName);
            if (area != null)
            {
                // The team value is used directly as the owning player ID for placement.
                int playerID = RandomMap.ExternObjGetTeam(index);
                if (playerID >= 0)
                {
                    string data = RandomMap.ExternObjGetData(index);
                    if (data != "")
                    {
                        List<Constraint> constraintList = null;
                        // TryGetValue leaves constraintList null when the area has no entry,
                        // and the null checks below then skip adding constraints.
                        this.mQuestTargetConstraints.TryGetValue(areaName, out constraintList);
                        bool forceToCenter = RandomMap.ExternObjGetForceToCenter(index);
                        // The per-object flag takes precedence, and the per-area flag is only
                        // consulted when the object's own flag is false. TryGetValue writes
                        // false when the area is absent, so the result stays false.
                        if (!forceToCenter)
                            this.mQuestTargetPlaceAtCenter.TryGetValue(areaName, out forceToCenter);
                        if (RandomMap.ExternObjGetType(index) == "proto")
                        {
                            string name = RandomMap.ExternObjGetName(index);
                            ObjectDef obj = new ObjectDef(name);
                            // Registered before the count check, so callers can still look up
                            // a proto whose count is zero.
                            externalObjectSet.ObjectList.Add(name, obj);
                            int count = RandomMap.ExternObjGetCount(index);
                            if (count > 0)
                            {
                                if (RandomMap.ExternObjGetUseQuestTargetIndicator(index))
                                    obj.SetQuestTargetIndicator("Effects\\GamePlay\\Highlight\\Highlight.xml");
                                // The data string becomes a single item using the given
                                // cluster distance. Constraints and placement are applied only
                                // when AddItem reports success; otherwise the ObjectDef stays
                                // in the list unplaced.
                                if (obj.AddItem(data, 1, clusterDistance))
                                {
                                    if (questTargetClass != null)
                                        obj.AddToClass(questTargetClass);
                                    if (constraintList != null)
                                    {
                                        foreach (Constraint constraint in constraintList)
                                            obj.AddConstraint(constraint);
                                    }
                                    if (forceToCenter)
                                        obj.PlaceAtAreaLoc(playerID, area, count);
                                    else
                                        obj.PlaceInArea(playerID, area, count);
                                }
                            }
                        }
                        else if (RandomMap.ExternObjGetType(index) == "group")
                        {
                            string name = RandomMap.ExternObjGetName(index);
                            // Here the data string is passed to the Grouping constructor, not
                            // to AddItem as for protos.
                            Grouping grouping = new Grouping(name, data);
                            // Off-map placement is enabled for every group, even before the
                            // count check.
                            grouping.SetGroupingPlaceOffMapOK(true);
                            externalObjectSet.GroupingList.Add(name, grouping);
                            int count = RandomMap.ExternObjGetCount(index);
                            if (count > 0)
                            {
                                if (questTargetClass != null)
                                    grouping.AddToClass(questTargetClass);
                                // Rotation type and whether unit facings turn with the group
                                // are both copied from the external-object settings before
                                // placement.
                                grouping.SetRotationType(RandomMap.ExternObjGetGroupingRotationType(index));
                                grouping.SetRotateUnitOrientations(RandomMap.ExternObjGetGroupingRotateUnitOrientations(index));
                                if (constraintList != null)
                                {
                                    foreach (Constraint constraint in constraintList)
                                        grouping.AddConstraint(constraint);
                                }
                                if (forceToCenter)
                                    grouping.PlaceAtAreaLoc(playerID, area, count);
                                else
                                    grouping.PlaceInArea(playerID, area, count);
                            }
                        }
                    }
                }
            }
        }
        return externalObjectSet;
    }

    /// <summary>
    /// Player 0 is skipped because the loop starts at 1. With ignoreAI set, only human players get
    /// areas, and spectators never do. For example, with players 1 to 3 where only 1 and 3 are
    /// human and ignoreAI is true, the areas are named Player1 and Player2.
    /// </summary>
    private void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug, bool ignoreAI)
    {
        int index = 1;
        // Tile count is converted once to a map fraction and used as both the minimum and maximum
        // size, so every player area has the same fixed size.
        float size = RandomMap.AreaTilesToFraction(tiles);
        for (int playerID = 1; playerID < this.cNumberPlayers; ++playerID)
        {
            if (!ignoreAI || RandomMap.IsPlayerHuman(playerID))
            {
                if (!RandomMap.IsPlayerSpectator(playerID))
                {
                    // The name uses the running counter rather than playerID, so area names stay
                    // consecutive when players are skipped.
                    Area area = new Area("Player" + index);
                    ++index;
                    area.SetAsPlayersArea(playerID);
                    area.SetSize(size, size);
                    area.AddToClass(playerAreaClass);
                    // Full coherence with exactly one blob keeps each area a single compact region
                    // centred on the player's start.
                    area.SetCoherence(1f);
                    if (debug)
                        area.SetTerrainType("greek\\citytile01_df");
                    area.SetMinBlobs(1);
                    area.SetMaxBlobs(1);
                    area.SetToPlayerLoc(playerID);
                    // Failure warnings are turned off, so an area that cannot be fully built does
                    // not raise a warning.
                    area.SetWarnFailure(false);
                    area.SetQuest(true);
                    area.Build();
                    // This is the flag PlaceExternalObjects reads by area name, set under this
                    // area's own name, and it makes objects targeted at it go to its location.
                    this.SetQuestTargetPlaceAtCenter("Player" + (index - 1), true);
                }
            }
        }
    }

    /// <summary>
    /// Defaults ignoreAI to true, so only human, non-spectator players get areas.
    /// </summary>
    private void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug)
    {
        this.CreatePlayerAreas(playerAreaClass, tiles, debug, true);
    }

    /// <summary>
    /// Also defaults debug to false, so no marker terrain is painted.
    /// </summary>
    private void CreatePlayerAreas(Class playerAreaClass, int tiles)
    {
        this.CreatePlayerAreas(playerAreaClass, tiles, false);
    }
}

// A stand-in for the game's map builder (not the game): the base class the script derives from. It
// holds no map of its own; every call works on RandomMapBuilder.Map.Current, set up by the host. It
// solves no constraints and runs no triggers: it places and records.
using System;
using System.Collections.Generic;
using System.Globalization;
using RandomMapBuilder;
using ScenEdit;
using ScenEdit_Types;

public enum GroupingRotationType
{
	RandomRotationTransitionDone,
}

public enum ElevationType
{
	ElevTurbulence,
}

public class RandomMap
{
	private const float TileSize = 2f;

	private static Map M
	{
		get { return Map.Current; }
	}

	public int cNumberPlayers
	{
		get { return M.Players.Count; }
	}

	public int cNumberExternalObjects
	{
		get { return M.ExternalObjects.Count; }
	}

	public Dictionary<string, List<Constraint>> mQuestTargetConstraints = new Dictionary<string, List<Constraint>>();
	public Dictionary<string, bool> mQuestTargetPlaceAtCenter = new Dictionary<string, bool>();

	public void SetQuestTargetPlaceAtCenter(string area, bool placeAtCenter)
	{
		mQuestTargetPlaceAtCenter[area] = placeAtCenter;
	}

	public virtual void Main()
	{
	}

	internal static string Text(object value)
	{
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	//--------------------------------
	// Numbers, names and the map's measures
	public static int RandInt(int min, int max)
	{
		return M.Random.Next(min, max + 1);
	}

	public static float RandFloat(float min, float max)
	{
		return min + (float)M.Random.NextDouble() * (max - min);
	}

	public static bool NoCaseCompare(string a, string b)
	{
		return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
	}

	public static float AreaTilesToFraction(int tiles)
	{
		return tiles * TileSize * TileSize / (M.SizeX * M.SizeZ);
	}

	public static float XMetersToFraction(float meters)
	{
		return meters / M.SizeX;
	}

	public static float ZMetersToFraction(float meters)
	{
		return meters / M.SizeZ;
	}

	public static float XFractionToMeters(float fraction)
	{
		return fraction * M.SizeX;
	}

	public static float ZFractionToMeters(float fraction)
	{
		return fraction * M.SizeZ;
	}

	public static string GetTriggerLocationString(float x, float z)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0:0.##},0,{1:0.##}", x, z);
	}

	//--------------------------------
	// The map
	public static void SetMapSize(float x, float z)
	{
		M.SizeX = x;
		M.SizeZ = z;
	}

	public static void SetMapElevationParameters(ElevationType type, float a, int b, float c, int d)
	{
		M.Elevation = string.Join(" ", Text(type), Text(a), Text(b), Text(c), Text(d));
	}

	public static void InitializeAsLandWithMix(string mix, float a, float b)
	{
		M.Mix = mix;
	}

	public static void SetMapType(string type)
	{
		M.Type = type;
	}

	/// <summary>
	/// Status text is only recorded here, while the game shows it as loading progress while the map
	/// is built.
	/// </summary>
	public static void SetStatusText(string text, float progress)
	{
		M.Status.Add((text, progress));
	}

	public static void Info(string text)
	{
		M.Info.Add(text);
	}

	public static Area FindArea(string name)
	{
		return M.Areas.FindLast(a => a.Name == name);
	}

	//--------------------------------
	// Players and the scenario's external objects
	public static bool IsPlayerHuman(int player)
	{
		return M.Players[player].Human;
	}

	public static bool IsPlayerSpectator(int player)
	{
		return M.Players[player].Spectator;
	}

	public static string GetPlayerCivName(int player)
	{
		return M.Players[player].Civ;
	}

	public static int GetPlayerLevel(int player)
	{
		return M.Players[player].Level;
	}

	public static string ExternObjGetArea(int index) { return M.ExternalObjects[index].Area; }
	public static int ExternObjGetTeam(int index) { return M.ExternalObjects[index].Team; }
	public static string ExternObjGetData(int index) { return M.ExternalObjects[index].Data; }
	public static bool ExternObjGetForceToCenter(int index) { return M.ExternalObjects[index].ForceToCenter; }
	public static string ExternObjGetType(int index) { return M.ExternalObjects[index].Type; }
	public static string ExternObjGetName(int index) { return M.ExternalObjects[index].Name; }
	public static int ExternObjGetCount(int index) { return M.ExternalObjects[index].Count; }
	public static bool ExternObjGetUseQuestTargetIndicator(int index) { return M.ExternalObjects[index].UseQuestTargetIndicator; }
	public static GroupingRotationType ExternObjGetGroupingRotationType(int index) { return M.ExternalObjects[index].RotationType; }
	public static bool ExternObjGetGroupingRotateUnitOrientations(int index) { return M.ExternalObjects[index].RotateUnitOrientations; }

	//--------------------------------
	// Units and armies
	public static void GetUnitPosition(int unitID, out float x, out float z)
	{
		x = 0f;
		z = 0f;
		if (unitID >= 0 && unitID < M.Units.Count)
		{
			x = M.Units[unitID].X;
			z = M.Units[unitID].Z;
		}
	}

	public static int CreateArmy(int player, string name)
	{
		Army army = new Army { ID = M.Armies.Count + 1, Player = player, Name = name };
		M.Armies.Add(army);
		return army.ID;
	}

	public static void AddUnitsToArmy(int player, int army, int objectDefID)
	{
		foreach (Unit unit in M.Units)
		{
			if (unit.DefID == objectDefID && unit.Owner == player)
				M.Armies[army - 1].Units.Add(unit.ID);
		}
	}

	//--------------------------------
	// Triggers: a parameter goes to the current trigger's last effect or condition
	public static int CreateTrigger(string name, bool active, bool effectsProperDisplays)
	{
		return CreateTrigger(name, active, effectsProperDisplays, false);
	}

	public static int CreateTrigger(string name, bool active, bool effectsProperDisplays, bool resetTimer)
	{
		Trigger trigger = new Trigger { ID = M.Triggers.Count, Name = name, Active = active, EffectsProperDisplays = effectsProperDisplays, ResetTimer = resetTimer };
		M.Triggers.Add(trigger);
		M.CurrentTrigger = trigger;
		return trigger.ID;
	}

	public static void SwitchToTrigger(int trigger)
	{
		M.CurrentTrigger = M.Triggers[trigger];
	}

	public static void SetTriggerActive(bool active)
	{
		M.CurrentTrigger.Active = active;
	}

	public static void SetTriggerPriority(int priority)
	{
		M.CurrentTrigger.Priority = priority;
	}

	public static void SetTriggerRunImmediately(bool runImmediately)
	{
		M.CurrentTrigger.RunImmediately = runImmediately;
	}

	public static void AddTriggerEffect(string name)
	{
		M.CurrentTrigger.Effects.Add(new TriggerItem(name));
	}

	public static void SetTriggerEffectParam(string name, string value)
	{
		M.CurrentTrigger.Effects[M.CurrentTrigger.Effects.Count - 1].Set(name, value);
	}

	public static void SetTriggerEffectParamInt(string name, int value) { SetTriggerEffectParam(name, Text(value)); }
	public static void SetTriggerEffectParamFloat(string name, float value) { SetTriggerEffectParam(name, Text(value)); }
	public static void SetTriggerEffectParamArmy(string name, int player, int army) { SetTriggerEffectParam(name, player + "," + army); }
	public static void SetTriggerEffectParamUnit(string name, int unitID) { SetTriggerEffectParam(name, Text(unitID)); }

	public static void AddTriggerCondition(string name)
	{
		M.CurrentTrigger.Conditions.Add(new TriggerItem(name));
	}

	public static void SetTriggerConditionParam(string name, string value)
	{
		M.CurrentTrigger.Conditions[M.CurrentTrigger.Conditions.Count - 1].Set(name, value);
	}

	public static void SetTriggerConditionParamInt(string name, int value) { SetTriggerConditionParam(name, Text(value)); }
	public static void SetTriggerConditionParamFloat(string name, float value) { SetTriggerConditionParam(name, Text(value)); }
	public static void SetTriggerConditionParamArmy(string name, int player, int army) { SetTriggerConditionParam(name, player + "," + army); }
}

// A stand-in for the game's map builder (not the game): the map's objects. Classes, constraints,
// sizes and settings are kept, not solved; areas are located and units placed plainly from their
// calls and the map's seed.
using System;
using System.Collections.Generic;
using RandomMapBuilder;
using ScenEdit_Types;

public class Class
{
	public readonly string Name;

	public Class(string name)
	{
		Name = name;
	}
}

//--------------------------------
public class Constraint
{
	public readonly string Name;
	public readonly object Target;
	public readonly float Distance;

	protected Constraint(string name, object target, float distance)
	{
		Name = name;
		Target = target;
		Distance = distance;
	}
}

public class TypeDistanceConstraint : Constraint
{
	public TypeDistanceConstraint(string name, string type, float distance) : base(name, type, distance) { }
}

public class ClassDistanceConstraint : Constraint
{
	public ClassDistanceConstraint(string name, Class cls, float distance) : base(name, cls, distance) { }
}

public class AreaDistanceConstraint : Constraint
{
	public AreaDistanceConstraint(string name, Area area, float distance) : base(name, area, distance) { }
}

public class EdgeDistanceConstraint : Constraint
{
	public EdgeDistanceConstraint(string name, Area area, float distance) : base(name, area, distance) { }
}

public class EdgeMaxDistanceConstraint : Constraint
{
	public EdgeMaxDistanceConstraint(string name, Area area, float distance) : base(name, area, distance) { }
}

//--------------------------------
/// <summary>What areas, object definitions and groupings share: a name, classes, constraints and
/// the settings given to them, each kept under the name of its setter.</summary>
public class MapItem
{
	public readonly string Name;
	public readonly List<Class> Classes = new List<Class>();
	public readonly List<Constraint> Constraints = new List<Constraint>();
	public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();

	protected MapItem(string name)
	{
		Name = name;
	}

	protected void Keep(string setting, params object[] values)
	{
		Settings[setting] = string.Join(",", Array.ConvertAll(values, RandomMap.Text));
	}

	public void AddToClass(Class cls) { Classes.Add(cls); }
	public void AddConstraint(Constraint constraint) { Constraints.Add(constraint); }
}

//--------------------------------
public class Area : MapItem
{
	public float MinSize, MaxSize, X, Z;
	public bool Located, Built;
	public readonly List<float[]> InfluenceSegments = new List<float[]>();
	private int m_PlayerLoc = -1;

	public Area(string name) : base(name)
	{
		Map.Current.Areas.Add(this);
	}

	public void SetSize(float min, float max) { MinSize = min; MaxSize = max; }
	public void SetLocation(float x, float z) { X = x; Z = z; Located = true; }
	public void SetToPlayerLoc(int player) { m_PlayerLoc = player; }
	public void AddInfluenceSegment(float x1, float z1, float x2, float z2) { InfluenceSegments.Add(new[] { x1, z1, x2, z2 }); }
	public void SetCoherence(float value) { Keep("Coherence", value); }
	public void SetSmoothDistance(int value) { Keep("SmoothDistance", value); }
	public void SetQuest(bool value) { Keep("Quest", value); }
	public void SetWarnFailure(bool value) { Keep("WarnFailure", value); }
	public void SetTerrainType(string value) { Keep("TerrainType", value); }
	public void SetForestType(string value) { Keep("ForestType", value); }
	public void SetForestDensity(float value) { Keep("ForestDensity", value); }
	public void SetForestClumpiness(float value) { Keep("ForestClumpiness", value); }
	public void SetForestUnderbrush(float value) { Keep("ForestUnderbrush", value); }
	public void SetMinBlobs(int value) { Keep("MinBlobs", value); }
	public void SetMaxBlobs(int value) { Keep("MaxBlobs", value); }
	public void SetMinBlobDistance(float value) { Keep("MinBlobDistance", value); }
	public void SetMaxBlobDistance(float value) { Keep("MaxBlobDistance", value); }
	public void SetConstraintBufferParameters(float a, float b, float c) { Keep("ConstraintBufferParameters", a, b, c); }
	public void SetAsPlayersArea(int player) { Keep("PlayersArea", player); }

	/// <summary>Located by SetLocation, else at the player's start (SetToPlayerLoc), else by the seed.</summary>
	internal void Locate()
	{
		if (Located)
			return;
		if (m_PlayerLoc >= 0)
		{
			X = Map.Current.Players[m_PlayerLoc].StartX;
			Z = Map.Current.Players[m_PlayerLoc].StartZ;
		}
		else
		{
			X = (float)Map.Current.Random.NextDouble();
			Z = (float)Map.Current.Random.NextDouble();
		}
		Located = true;
	}

	/// <summary>
	/// Build only fixes the area's location, marks it built and always returns true; no tiles,
	/// terrain or forest are laid down, while the game paints the area onto the map.
	/// </summary>
	public bool Build()
	{
		Locate();
		Built = true;
		return true;
	}

	/// <summary>A seeded point within the area's largest size (a fraction of the map) around its
	/// location, kept on the map.</summary>
	internal void RandomPoint(out float x, out float z)
	{
		Locate();
		double radius = Math.Sqrt(MaxSize / Math.PI) * Math.Sqrt(Map.Current.Random.NextDouble());
		double angle = Map.Current.Random.NextDouble() * 2 * Math.PI;
		x = Math.Clamp(X + (float)(radius * Math.Cos(angle)), 0f, 1f);
		z = Math.Clamp(Z + (float)(radius * Math.Sin(angle)), 0f, 1f);
	}
}

//--------------------------------
/// <summary>Placement shared by object definitions and groupings; positions are map fractions.</summary>
public abstract class Placeable : MapItem
{
	protected Placeable(string name) : base(name) { }

	protected abstract void Put(int player, float x, float z);

	public void SetMinDistance(float value) { Keep("MinDistance", value); }
	public void SetMaxDistance(float value) { Keep("MaxDistance", value); }

	public void PlaceAtLoc(int player, float x, float z, int count)
	{
		for (int i = 0; i < count; i++)
			Put(player, x, z);
	}

	/// <summary>
	/// Constraints, and the minimum and maximum distances kept in Settings, do not affect where
	/// units land here: each point is drawn from the seed within the area's circle. The game keeps
	/// its placements to them.
	/// </summary>
	public void PlaceInArea(int player, Area area, int count)
	{
		for (int i = 0; i < count; i++)
		{
			area.RandomPoint(out float x, out float z);
			Put(player, x, z);
		}
	}

	public void PlaceAtAreaLoc(int player, Area area, int count)
	{
		area.Locate();
		PlaceAtLoc(player, area.X, area.Z, count);
	}

	protected static Unit At(int id, string proto, int player, float x, float z)
	{
		return new Unit { ID = id, Proto = proto, Owner = player, X = x * Map.Current.SizeX, Z = z * Map.Current.SizeZ };
	}
}

//--------------------------------
public class ObjectDef : Placeable
{
	public int mID;
	public readonly List<(string Proto, int Count)> Items = new List<(string, int)>();

	public ObjectDef(string name) : base(name)
	{
		mID = Map.Current.NextDefID++;
	}

	/// <summary>False, and nothing added, for an empty proto name.</summary>
	public bool AddItem(string proto, int count, float clusterDistance)
	{
		if (string.IsNullOrEmpty(proto))
			return false;
		Items.Add((proto, count));
		return true;
	}

	public void SetCreateHerd(bool value) { Keep("CreateHerd", value); }
	public void SetQuestTargetIndicator(string value) { Keep("QuestTargetIndicator", value); }

	public void PlaceAtLoc(int player, float x, float z)
	{
		PlaceAtLoc(player, x, z, 1);
	}

	protected override void Put(int player, float x, float z)
	{
		List<Unit> units = Map.Current.Units;
		foreach ((string proto, int count) in Items)
		{
			for (int i = 0; i < count; i++)
			{
				Unit unit = At(units.Count, proto, player, x, z);
				unit.DefID = mID;
				units.Add(unit);
			}
		}
	}

	/// <summary>The first unit this definition placed for the player, or -1.</summary>
	public int GetUnitPlacedOfPlayer(int player)
	{
		Unit unit = Map.Current.Units.Find(u => u.DefID == mID && u.Owner == player);
		return unit == null ? -1 : unit.ID;
	}
}

//--------------------------------
/// <summary>A group of units from a grouping file, which the stand-in does not read: each placement
/// is recorded once, under the file's name.</summary>
public class Grouping : Placeable
{
	public readonly string File;

	public Grouping(string name, string groupingFile) : base(name)
	{
		File = groupingFile;
	}

	public void SetGroupingPlaceOffMapOK(bool value) { Keep("PlaceOffMapOK", value); }
	public void SetRotationType(GroupingRotationType value) { Keep("RotationType", value); }
	public void SetRotateUnitOrientations(bool value) { Keep("RotateUnitOrientations", value); }

	protected override void Put(int player, float x, float z)
	{
		Map.Current.Groupings.Add(At(Map.Current.Groupings.Count, File, player, x, z));
	}
}

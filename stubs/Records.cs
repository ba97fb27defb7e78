// A stand-in for the game's map builder (not the game): the scenario that its host sets up, and the
// records of what the script builds, kept so that the host can print them.
using System;
using System.Collections.Generic;
using ScenEdit;
using ScenEdit_Types;

namespace RandomMapBuilder
{
	/// <summary>One player of the scenario. Player 0 is nature.</summary>
	public class Player
	{
		public bool Human;
		public bool Spectator;
		public string Civ = "";
		public int Level;
		public float StartX, StartZ;
	}

	/// <summary>One external object of the scenario, as its ExternObjGet* members report it.</summary>
	public class ExternalObject
	{
		public string Area = "", Type = "proto", Name = "", Data = "";
		public int Team, Count = 1;
		public bool ForceToCenter, UseQuestTargetIndicator, RotateUnitOrientations;
		public GroupingRotationType RotationType;
	}

	/// <summary>The one map the stand-in holds: its host's scenario and seed, and what was built.</summary>
	public class Map
	{
		public static Map Current { get; private set; }

		public readonly Random Random;
		public readonly List<Player> Players = new List<Player>();
		public readonly List<ExternalObject> ExternalObjects = new List<ExternalObject>();

		public float SizeX, SizeZ;
		public string Mix, Type, Elevation;
		public readonly List<(string Text, float Progress)> Status = new List<(string, float)>();
		public readonly List<string> Info = new List<string>();
		public readonly List<Area> Areas = new List<Area>();
		public readonly List<Unit> Units = new List<Unit>();
		public readonly List<Unit> Groupings = new List<Unit>();
		public readonly List<Army> Armies = new List<Army>();
		public readonly List<Trigger> Triggers = new List<Trigger>();
		public Trigger CurrentTrigger;
		internal int NextDefID;

		private Map(int seed)
		{
			Random = new Random(seed);
		}

		/// <summary>Starts a new, empty map; the one before it is dropped.</summary>
		public static Map New(int seed)
		{
			return Current = new Map(seed);
		}
	}
}

namespace ScenEdit
{
	/// <summary>A trigger with its flags, and its conditions and effects in the order added.</summary>
	public class Trigger
	{
		public int ID;
		public string Name;
		public bool Active, EffectsProperDisplays, ResetTimer, RunImmediately;
		public int Priority;
		public readonly List<TriggerItem> Conditions = new List<TriggerItem>();
		public readonly List<TriggerItem> Effects = new List<TriggerItem>();
	}

	/// <summary>A named condition or effect and its parameters, in the order first set.</summary>
	public class TriggerItem
	{
		public readonly string Name;
		public readonly List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();

		public TriggerItem(string name)
		{
			Name = name;
		}

		public string this[string param]
		{
			get { return Params.Find(p => p.Key == param).Value; }
		}

		internal void Set(string param, string value)
		{
			int i = Params.FindIndex(p => p.Key == param);
			if (i < 0)
				Params.Add(new KeyValuePair<string, string>(param, value));
			else
				Params[i] = new KeyValuePair<string, string>(param, value);
		}
	}
}

namespace ScenEdit_Types
{
	/// <summary>A placed unit (or grouping): its proto (or grouping file), owner and place in meters.</summary>
	public class Unit
	{
		public int ID, DefID, Owner;
		public string Proto;
		public float X, Z;
	}

	/// <summary>An army and the units added to it.</summary>
	public class Army
	{
		public int ID, Player;
		public string Name;
		public readonly List<int> Units = new List<int>();
	}
}

// The start: does the game's part and no more. It sets up the scenario in the stand-in for the
// game's map builder, creates RMScript, calls Main() and prints what the stand-in recorded.
// Usage: dotnet run --project example -- SEED [CIV] [LEVEL]   (CIV defaults to Greek, LEVEL to 20)
using System;
using System.Globalization;
using System.Linq;
using RandomMapBuilder;
using ScenEdit;
using ScenEdit_Types;

public static class Program
{
	/// <summary>A new map for the seed: player 0 is nature, 1 the human, 2 the enemy, 3 the ally.</summary>
	public static Map SetUp(int seed, string civ, int level)
	{
		Map map = Map.New(seed);
		map.Players.Add(new Player());
		map.Players.Add(new Player { Human = true, Civ = civ, Level = level, StartX = 0.85f, StartZ = 0.85f });
		map.Players.Add(new Player { StartX = 0.1f, StartZ = 0.1f });
		map.Players.Add(new Player { StartX = 0.5f, StartZ = 0.5f });
		return map;
	}

	public static void Main(string[] args)
	{
		if (args.Length < 1 || !int.TryParse(args[0], out int seed))
		{
			Console.Error.WriteLine("usage: SEED [CIV] [LEVEL]");
			Environment.ExitCode = 2;
			return;
		}
		Map map = SetUp(seed, args.Length > 1 ? args[1] : "Greek", args.Length > 2 ? int.Parse(args[2]) : 20);
		new RMScript().Main();
		Print(map);
	}

	private static string N(float value)
	{
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}

	private static string Items(TriggerItem item)
	{
		return item.Name + ": " + string.Join(", ", item.Params.Select(p => p.Key + " \"" + p.Value + "\""));
	}

	public static void Print(Map map)
	{
		Console.WriteLine($"Map {N(map.SizeX)} x {N(map.SizeZ)}, mix {map.Mix}, type {map.Type}, elevation {map.Elevation}");
		foreach ((string text, float progress) in map.Status)
			Console.WriteLine($"Status {N(progress)} \"{text}\"");
		foreach (string line in map.Info)
			Console.WriteLine("Info " + line);
		foreach (Area area in map.Areas)
		{
			Console.WriteLine($"Area {area.Name} at {N(area.X)},{N(area.Z)} size {N(area.MinSize)}-{N(area.MaxSize)}"
				+ (area.Built ? " built" : " not built")
				+ string.Concat(area.Settings.Select(s => $", {s.Key}={s.Value}"))
				+ (area.Classes.Count > 0 ? ", classes " + string.Join(" ", area.Classes.Select(c => c.Name)) : ""));
		}
		foreach (Unit unit in map.Units)
			Console.WriteLine($"Unit {unit.ID} {unit.Proto} owner {unit.Owner} at {N(unit.X)},{N(unit.Z)}");
		foreach (Unit grouping in map.Groupings)
			Console.WriteLine($"Grouping {grouping.ID} {grouping.Proto} owner {grouping.Owner} at {N(grouping.X)},{N(grouping.Z)}");
		foreach (Army army in map.Armies)
			Console.WriteLine($"Army {army.ID} {army.Name} owner {army.Player}, units [{string.Join(" ", army.Units)}]");
		foreach (Trigger trigger in map.Triggers)
		{
			Console.WriteLine($"Trigger {trigger.ID} {trigger.Name}: active={trigger.Active}, effectsProperDisplays={trigger.EffectsProperDisplays}, "
				+ $"resetTimer={trigger.ResetTimer}, runImmediately={trigger.RunImmediately}, priority={trigger.Priority}");
			foreach (TriggerItem condition in trigger.Conditions)
				Console.WriteLine("  if " + Items(condition));
			foreach (TriggerItem effect in trigger.Effects)
				Console.WriteLine("  do " + Items(effect));
		}
	}
}

// The start: plays Unity's part. Builds the scene, runs the player loop and takes typed commands.
using System;
using System.Collections.Generic;

/// <summary>
/// Reads options in turn: --game takes the next argument (a later one wins) and --set may repeat.
/// Any other argument, or an option given last with no value, prints the usage line and exits with
/// 2.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string game = null;
		List<string> flags = new List<string>();
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--game" && i + 1 < args.Length) game = args[++i];
			else if (args[i] == "--set" && i + 1 < args.Length) flags.Add(args[++i]);
			else
			{
				Console.Error.WriteLine("usage: Host [--game NAME] [--set FLAG]...");
				return 2;
			}
		}
		GameScene scene;
		try
		{
			scene = GameScene.Build(game, flags);
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			return 2;
		}
		Console.WriteLine("Scene built: " + scene.Describe() + ". Type 'help' for the commands.");
		string line;
		// Lines go to the scene until input ends (ReadLine gives null) or Command returns false;
		// both cases end with exit code 0.
		while ((line = Console.ReadLine()) != null)
		{
			if (!scene.Command(line)) break;
		}
		return 0;
	}
}

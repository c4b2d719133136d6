// The start: dotnet run --project example -- [server address] [data folder]
// Builds the scene, runs frames 50 a second and reads commands from standard input, one a line.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) GlobalVars.Gweburl = args[0].TrimEnd('/') + "/";
		Application.persistentDataPath = Path.GetFullPath(args.Length > 1 ? args[1] : "data");
		Scene.Build();
		Engine.Run(1);

		var lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		while (!Engine.quit)
		{
			if (lines.TryTake(out string line))
			{
				if (!Scene.Command(line)) break;
			}
			else if (lines.IsCompleted) break;
			else Engine.Run(1, true);
		}
	}
}

using System;

/// <summary>
/// The start: plays the engine player's part for the game here. It loads scene 0, then reads
/// commands, one a line, from standard input and prints what each caused.
/// </summary>
public static class Program
{
	public static void Main()
	{
		var shell = new Shell();
		Console.WriteLine("Bike missions host. " + Shell.Help);
		Print(shell.Run("load 0"));
		string line;
		while (!shell.Done && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Print(shell.Run(line));
		}
	}

	static void Print(System.Collections.Generic.List<string> lines) => lines.ForEach(Console.WriteLine);
}

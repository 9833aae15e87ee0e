/*
 * Starts the example host: `dotnet run --project example [-- WIDTH HEIGHT]`, then one command a
 * line on standard input.
 */
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		int width = args.Length > 1 ? int.Parse(args[0]) : 1280;
		int height = args.Length > 1 ? int.Parse(args[1]) : 720;
		new Host(Console.Out, width, height, Environment.TickCount).Run(Console.In);
	}
}

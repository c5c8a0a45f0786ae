// Starts the game at Scene1 and plays the lines typed on standard input.
new Host(System.Console.Out).Run(System.Console.In);

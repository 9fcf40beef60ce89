using System;

// The start: reads one command a line and delivers it as the engine would, until input ends or the game quits.
Game game = new Game();
string line;
while (!game.quit && (line = Console.ReadLine()) != null)
    game.Do(line);

// The start: loads MainMenu, then runs the commands typed on standard input, one a line.
using System;

Session.Start();
for (string line; (line = Console.ReadLine()) != null && Session.Do(line);) { }

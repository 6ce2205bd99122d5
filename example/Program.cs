/*
 * Runs stdin commands on the scene named by args[0], or Menu.
 */
using System;

Host.Start(args.Length > 0 ? args[0] : "Menu");
string line;
while ((line = Console.ReadLine()) != null && Host.Run(line, Console.Out))
{
}

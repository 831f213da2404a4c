// The start example: runs the app on this machine's stand-ins. Usage: FormsHost <comics.json address>
// Reads commands from standard input (see Screen.Do) and prints the page shown after each one.
using System;

namespace FormsHost
{
    static class Program
    {
        static void Main(string[] args)
        {
            HostPlatform.Init();
            var screen = Screen.Start(args[0]);
            Console.WriteLine(screen.Show());
            string command;
            while ((command = Console.ReadLine()) != null)
            {
                screen.Do(command.Trim());
                Console.WriteLine(screen.Show());
            }
        }
    }
}

// The start example: runs the app on this machine's stand-ins. Usage: FormsHost <comics.json address>
// Reads commands from standard input (see Screen.Do) and prints the page shown after each one.
using System;
using Comic_Reader;
using Xamarin.Essentials;

namespace FormsHost
{
    static class Program
    {
        static void Main(string[] args)
        {
            HostPlatform.Init();
            DeviceDisplay.MainDisplayInfo = new DisplayInfo(1080, 2340, 2.75);
            Settings.ComicsUrl = args[0];

            var screen = new Screen(new App());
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

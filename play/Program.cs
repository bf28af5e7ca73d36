// The start: dotnet run --project play [-- --scene N --level L --heli H --old-menu --prefs PATH],
// then one command a line on standard input.
using System;

namespace Play
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new Host(args);
            if (!host.Start())
            {
                return 1;
            }
            string line;
            while ((line = Console.ReadLine()) != null && host.Exec(line))
            {
            }
            UnityEngine.PlayerPrefs.Save();
            return 0;
        }
    }
}

// Runs the host as `dotnet run --project play` would, with its commands, and gives back what it printed.
using System;
using System.IO;
using Play;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class Session
    {
        public static string Run(string[] args, params string[] commands)
        {
            TextWriter original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                var host = new Host(args);
                host.PrefsPath = null;
                host.Start();
                foreach (string line in commands)
                {
                    if (!host.Exec(line))
                    {
                        break;
                    }
                }
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }

        public static string Run(params string[] commands)
        {
            return Run(new string[0], commands);
        }
    }
}

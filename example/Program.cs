using System;

namespace Example
{
    /// <summary>Starts at the scene named as first argument (else "Title") and runs one command a line.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host host = new Host(Console.Out, args.Length > 0 ? args[0] : "Title");
            string line;
            while ((line = Console.ReadLine()) != null) host.Do(line);
        }
    }
}

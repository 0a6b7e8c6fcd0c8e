using System;
using System.IO;

namespace ObsaVik.Dimensions.Host
{
    public static class Program
    {
        /// <summary>
        /// Starts the app as the phone does and prints the first screen. The collection is kept in
        /// the user's local application-data folder, or in the file named as the first argument.
        /// </summary>
        public static void Main(string[] args)
        {
            var databasePath = args.Length > 0
                ? args[0]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ObsaVik.Dimensions", "dimensions.db3");

            var app = Startup.Start(databasePath);
            Console.Write(ScreenPrinter.Print(app));
        }
    }
}

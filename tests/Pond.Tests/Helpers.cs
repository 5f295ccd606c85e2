using System;
using System.IO;
using PondDb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pond.Tests
{
    /// <summary>
    /// Points the data classes at a new database file.
    /// </summary>
    public static class TestDb
    {
        public static string UseNewFile(bool init = true)
        {
            var dir = Path.Combine(Path.GetTempPath(), "pondtest");
            Directory.CreateDirectory(dir);
            DataManager.Filename = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db");
            DataManager.ConnectString = "Data Source = " + DataManager.Filename + "; Version=3;";
            if (init)
            {
                DataManager.InitDatabase();
            }
            return DataManager.Filename;
        }
    }
}

/*
 * Tests the SQLite data layer through its static data classes, with most tests starting from a
 * fresh database file made by TestDb.UseNewFile. The tests cover the defaults written to a new
 * file and the upgrade of a file in the version-one layout. They also cover the rules the data
 * classes keep: pond numbers, the thirty valves of a pond, unbinding from deleted switches, the
 * filter for automatic switching, the order of timed jobs and the bounds of a sample range. Each
 * test reads back through the same classes that wrote, so both directions are exercised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using PondDb;
using PondDb.Models;
using Xunit;

namespace Pond.Tests
{
    public class DataTests
    {
        [Fact]
        public void NewFileGetsTablesAndDefaultSettings()
        {
            TestDb.UseNewFile();
            var all = ConfigData.GetAll();
            Assert.Equal("13579", all[ConfigData.SETTING_PWD]);
            Assert.Equal("5", all[ConfigData.DB_VERSION]);
            Assert.Equal("", all[ConfigData.NET_USERNAME]);
            Assert.Empty(PondData.GetList());
            Assert.Empty(TaskData.GetAll());
        }

        [Fact]
        public void VersionOneFileUpgrades()
        {
            var file = TestDb.UseNewFile(false);
            // The tables are written by hand in the version-one layout before InitDatabase runs: a
            // config table holding only the password and no version row, three collectors of kinds
            // 0, 5 and 7, and tasks with no PondId column.
            using (var conn = new SqliteConnection(DataManager.ConnectString))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText =
                    "CREATE TABLE config (\"Key\" TEXT PRIMARY KEY, \"Value\" TEXT);" +
                    "CREATE TABLE collector (Id INTEGER PRIMARY KEY AUTOINCREMENT, PondId INTEGER, Kind INTEGER, ComId INTEGER, Addr INTEGER);" +
                    "CREATE TABLE task (Id INTEGER PRIMARY KEY AUTOINCREMENT, OptTime INTEGER, Num INTEGER, Opt INTEGER);" +
                    "INSERT INTO config VALUES ('SETTING_PWD', '2468');" +
                    "INSERT INTO collector (PondId, Kind, ComId, Addr) VALUES (1, 0, 1, 1), (1, 5, 1, 2), (1, 7, 1, 3);" +
                    "INSERT INTO task (OptTime, Num, Opt) VALUES (100, 1, 1), (200, 2, 0);";
                cmd.ExecuteNonQuery();
            }

            DataManager.InitDatabase();

            // GetList(0) must return all three collectors even though they carry PondId 1.
            // Ordering by Kind makes cols[0], cols[1] and cols[2] the kinds 0, 5 and 7, whose
            // notice limits the upgrade fills in as 20–25, 9–12 and 0–0.
            var cols = CollectorData.GetList(0).OrderBy(c => c.Kind).ToList();
            Assert.Equal(new[] { 20d, 25d }, new[] { cols[0].NoticeLow, cols[0].NoticeHigh });
            Assert.Equal(new[] { 9d, 12d }, new[] { cols[1].NoticeLow, cols[1].NoticeHigh });
            Assert.Equal(new[] { 0d, 0d }, new[] { cols[2].NoticeLow, cols[2].NoticeHigh });
            Assert.All(cols, c => Assert.Equal(1, c.NoticeStatus));
            Assert.All(cols, c => Assert.Equal(10, c.NoticeGap));
            // The version-one task rows had no pond, and the upgrade attaches each of them to pond
            // 1. The stored password 2468 survives the upgrade, and AUTH_DATA reads back as an
            // empty string.
            Assert.All(TaskData.GetAll(), t => Assert.Equal(1, t.PondId));
            Assert.Equal("5", ConfigData.GetOne(ConfigData.DB_VERSION));
            Assert.Equal("2468", ConfigData.GetOne(ConfigData.SETTING_PWD));
            Assert.Equal("", ConfigData.GetOne(ConfigData.AUTH_DATA));
        }

        [Fact]
        public void PondsKeepUniqueNumbersValvesAndProbes()
        {
            TestDb.UseNewFile();
            // The pond is stored with a single named valve. Reading it back shows the list filled
            // to thirty, with valve 1 keeping its tip and the last valve numbered 30.
            var pond = new PondModel { No = 3, SwitchId = 2 };
            pond.SwitchList.Add(new SwitchValve { Num = 1, Tip = "进水", Show = true });
            int id = PondData.ToAdd(pond);

            // With id 0 the stored number 3 counts as in use. With the owning pond's own id it
            // does not, so an edit can keep its number.
            Assert.True(PondData.IsNoExist(0, 3));
            Assert.False(PondData.IsNoExist(id, 3));

            var read = PondData.GetList().Single();
            Assert.Equal(30, read.SwitchList.Count);
            Assert.Equal("进水", read.SwitchList[0].Tip);
            Assert.Equal(30, read.SwitchList[29].Num);

            // A probe bound to the pond blocks CanDel, and deleting that probe lifts the block.
            CollectorData.ToAdd(new CollectorModel { PondId = id, Kind = 0, ComId = 1, Addr = 1 });
            Assert.False(PondData.CanDel(id));
            CollectorData.ToDelete(CollectorData.GetList(id).Single().Id);
            Assert.True(PondData.CanDel(id));
        }

        [Fact]
        public void DeletingSwitchUnbindsPondsAndAutoSwitchNeedsFullSetup()
        {
            TestDb.UseNewFile();
            ComData.ToAdd(new ComModel { No = 1, Kind = ComData.KIND_SWITCH, Com = "COM1" });
            int switchId = ComData.GetList(ComData.KIND_SWITCH).Single().Id;
            // Only the first pond is bound to the switch that gets deleted. The second points at
            // an id that has no row and must be left as it was.
            PondData.ToAdd(new PondModel { No = 1, SwitchId = switchId });
            PondData.ToAdd(new PondModel { No = 2, SwitchId = switchId + 1 });

            ComData.ToDeleteSwitch(switchId);

            Assert.Empty(ComData.GetList());
            var ponds = PondData.GetList();
            Assert.Equal(0, ponds[0].SwitchId);
            Assert.Equal(switchId + 1, ponds[1].SwitchId);

            // Each probe differs from the first in one field. Only the probe with AutoSwitch 1, a
            // nonzero SwitchId and a nonzero ValveNum is expected back, and ValveNum 2 tells it
            // apart from the second row.
            CollectorData.ToAdd(new CollectorModel { Kind = 3, AutoSwitch = 1, SwitchId = 1, ValveNum = 2 });
            CollectorData.ToAdd(new CollectorModel { Kind = 3, AutoSwitch = 1, SwitchId = 1, ValveNum = 0 });
            CollectorData.ToAdd(new CollectorModel { Kind = 3, AutoSwitch = 1, SwitchId = 0, ValveNum = 2 });
            CollectorData.ToAdd(new CollectorModel { Kind = 3, AutoSwitch = 0, SwitchId = 1, ValveNum = 2 });
            Assert.Equal(2, CollectorData.GetAutoSwitch().Single().ValveNum);
        }

        [Fact]
        public void TimedJobsOfLaterTodayComeInOrderWithTheirPond()
        {
            TestDb.UseNewFile();
            // Gives the time of day in seconds since midnight, on the same 0 to 86399 scale as the
            // OptTime values below.
            int now = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
            int pondId = PondData.ToAdd(new PondModel { No = 7, SwitchId = 4 });
            // Job 2 is two hours ahead and job 4 one hour ahead, each capped before midnight. The
            // caps 86399 and 86398 keep job 4 first even late in the day: at now = 82800, job 2
            // sits at 86399 and job 4 at 86398. Job 3 lies more than ten minutes in the past (or
            // at -1 just after midnight) and is expected to be left out.
            TaskData.ToAdd(new TaskModel { PondId = pondId, OptTime = Math.Min(now + 7200, 86399), Num = 2, Opt = 1 });
            TaskData.ToAdd(new TaskModel { PondId = pondId, OptTime = Math.Max(now - 600, 0) - 1, Num = 3, Opt = 1 });
            TaskData.ToAdd(new TaskModel { PondId = 99, OptTime = Math.Min(now + 3600, 86398), Num = 4, Opt = 0 });

            var list = TaskData.GetByTime();

            Assert.Equal(new[] { 4, 2 }, list.Select(t => t.Num).ToArray());
            // Job 4 names pond 99, which has no row, so it comes back with no pond and SwitchId 0.
            // Job 2 takes switch 4 and the full valve list from pond 7.
            Assert.Null(list[0].Pond);
            Assert.Equal(0, list[0].SwitchId);
            Assert.Equal(7, list[1].Pond.No);
            Assert.Equal(4, list[1].SwitchId);
            Assert.Equal(30, list[1].Pond.SwitchList.Count);
        }

        [Fact]
        public void SamplesComeOldestFirstWithinTheRangeAndSettingsUpdate()
        {
            TestDb.UseNewFile();
            // Stamps are yyyyMMddHHmm numbers. The range 1530 to 1600 keeps id 5's samples at
            // 15:30 and 15:31 and drops the ones at 15:29 and 16:00 and the one of id 6, so the
            // start bound counts and the end bound does not.
            SampleData.ToAdd(5, 0, 202001021529, new[] { 1d });
            SampleData.ToAdd(5, 0, 202001021530, new[] { 2d });
            SampleData.ToAdd(6, 0, 202001021531, new[] { 9d });
            SampleData.ToAdd(5, 0, 202001021531, new[] { 3d, 4d });
            SampleData.ToAdd(5, 0, 202001021600, new[] { 5d });

            var list = SampleData.GetListByCid(5, 202001021530, 202001021600);

            Assert.Equal(new[] { 2d, 3d }, list.Select(s => s.ExtObj.Data[0]).ToArray());
            // Hour and Minute of the second sample come from the digits of 202001021531.
            Assert.Equal(15, list[1].Hour);
            Assert.Equal(31, list[1].Minute);

            // Both network keys are written in one call and read back together by key.
            ConfigData.UpdateValue(new Dictionary<string, object> { { ConfigData.NET_USERNAME, "u1" }, { ConfigData.NET_PASSWORD, "p1" } });
            var account = ConfigData.GetByKeys(new List<string> { ConfigData.NET_USERNAME, ConfigData.NET_PASSWORD });
            Assert.Equal("u1", account[ConfigData.NET_USERNAME]);
            Assert.Equal("p1", account[ConfigData.NET_PASSWORD]);
        }
    }
}

/*
 * xUnit tests that run PondCore against the database that TestDb.UseNewFile sets up, with Line
 * objects answering on serial ports and a Cloud whose received requests are read back from Output.
 * The first four tests follow the same order: store lines, ponds, probes or tasks through the data
 * classes, start or call the managers, then wait with StandIn.Wait for the expected output before
 * asserting. CoreManager.Stop sits in finally wherever Start was called. The last test reads only
 * the static kind table and stores nothing.
 */
using System;
using System.Linq;
using System.Threading;
using PondCore;
using PondCore.Kind;
using PondDb;
using PondDb.Models;
using Xunit;

namespace Pond.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Stores a line and reads its Id back by kind and number. Single throws unless exactly one
        /// line of that kind has that number.
        /// </summary>
        static int addLine(int kind, int no, string port, string ext = null)
        {
            ComData.ToAdd(new ComModel { No = no, Kind = kind, Com = port, Ext = ext });
            return ComData.GetList(kind).Single(c => c.No == no).Id;
        }

        [Fact]
        public void GatheringStoresReadingsSamplesAndOneNoticePerGap()
        {
            TestDb.UseNewFile(false);
            // Slave 1 answers registers h0 = 500 and h1 = 300, read by the first two probes. Slave
            // 2 answers h2 and h3, read by the kind-5 probe.
            using (var cloud = new Cloud())
            using (var line = new Line("modbus", "1:h0=500", "1:h1=300", "2:h2=16647", "2:h3=13107"))
            {
                CoreManager.Init();
                int comId = addLine(ComData.KIND_COL, 1, line.Port, "{\"Delay\":50}");
                int pondId = PondData.ToAdd(new PondModel { No = 2 });
                CollectorData.ToAdd(new CollectorModel { PondId = pondId, Kind = 0, ComId = comId, Addr = 1, NoticeStatus = 1, NoticeHigh = 25, NoticeLow = 20, NoticeGap = 10 });
                int probeId = CollectorData.GetList(pondId).Single().Id;
                // A probe with both limits 0 has none yet; a float reading is printed rounded.
                CollectorData.ToAdd(new CollectorModel { PondId = pondId, Kind = 0, ComId = comId, Addr = 1, NoticeStatus = 1, NoticeGap = 10 });
                CollectorData.ToAdd(new CollectorModel { PondId = pondId, Kind = 5, ComId = comId, Addr = 2, NoticeStatus = 1, NoticeHigh = 8, NoticeLow = 5, NoticeGap = 10 });
                try
                {
                    CoreManager.Start();
                    StandIn.Wait(() => cloud.Output.Count(l => l.StartsWith("POST /notice")) == 2, "notices");
                    // The stored reading is 50 and 30 from registers 500 and 300, so values are
                    // divided by ten on the way in.
                    Assert.Equal(new[] { 50d, 30d }, DeviceManager.Collectors[comId].StatusDict[1].Data);
                    var samples = SampleData.GetListByCid(probeId, SampleData.GetNode(DateTime.Today), SampleData.GetNode(DateTime.Today.AddDays(1)));
                    Assert.Equal(new[] { 50d, 30d }, samples[0].ExtObj.Data);

                    // After another second the probe may have one or two samples, not one per
                    // read. The notice count must still be two, because NoticeGap 10 keeps each
                    // probe from repeating its notice within this wait.
                    Thread.Sleep(1000);
                    Assert.InRange(SampleData.GetListByCid(probeId, 0, long.MaxValue).Count, 1, 2);
                    var notices = cloud.Output.Where(l => l.StartsWith("POST /notice")).ToList();
                    Assert.Equal(2, notices.Count);
                    Assert.Contains(notices, n => n.Contains("鱼池2温度数值30超出范围20-25"));
                    Assert.Contains(notices, n => n.Contains("数值8.45超出范围5-8"));
                }
                finally
                {
                    // Runs even when an assertion fails, so the core is stopped before the next
                    // test starts.
                    CoreManager.Stop();
                }
            }
        }

        [Fact]
        public void UpdateComFollowsTheStoredLines()
        {
            TestDb.UseNewFile();
            using (var line = new Line(null))
            {
                int comId = addLine(ComData.KIND_COL, 1, line.Port);
                DeviceManager.UpdateCom();
                var col = DeviceManager.Collectors[comId];
                Assert.True(col.IsOpen);

                // After the stored line is deleted, the next UpdateCom removes the entry and
                // closes the same object held in col.
                ComData.ToDelete(comId);
                DeviceManager.UpdateCom();
                Assert.False(DeviceManager.Collectors.ContainsKey(comId));
                Assert.False(col.IsOpen);
            }
        }

        [Fact]
        public void UploadsReachTheCloudWithTheAccount()
        {
            TestDb.UseNewFile();
            using (var cloud = new Cloud())
            {
                ConfigData.UpdateValue(ConfigData.NET_USERNAME, "u9");
                StatusManager.ChangeAccount();
                PondData.ToAdd(new PondModel { No = 4 });
                StatusManager.UploadPond();
                StatusManager.UploadConfig();
                // Both uploads go out in the background, so the test waits for two POSTs before
                // checking that the pond upload carries the username set above.
                StandIn.Wait(() => cloud.Output.Count(l => l.StartsWith("POST /upload/")) == 2, "uploads");
                Assert.Contains(cloud.Output, l => l.StartsWith("POST /upload/pond") && l.Contains("\"Username\":\"u9\"") && l.Contains("\"No\":4"));
                Assert.Contains(cloud.Output, l => l.StartsWith("POST /upload/config") && l.Contains("13579"));
            }
        }

        [Fact]
        public void RefusedLicenceKeepsTimedJobsAndAutomationFromTheValves()
        {
            TestDb.UseNewFile();
            using (var cloud = new Cloud())
            using (var sensors = new Line("modbus", "1:h4=2000"))
            using (var box = new Line("tank"))
            {
                AuthManager.ChangeAccount();
                Assert.False(AuthManager.HasAccount);

                ConfigData.UpdateValue(ConfigData.NET_USERNAME, "u1");
                ConfigData.UpdateValue(ConfigData.AUTH_DATA, "{\"Username\":\"u1\",\"Use\":true,\"Expire\":\"2099-01-01\"}");
                AuthManager.ChangeAccount();
                Assert.True(AuthManager.HasAccount);
                // Cloud refuses the stored licence. The test waits until AUTH_DATA is emptied, and
                // only then can IsAuth be expected to read false.
                StandIn.Wait(() => ConfigData.GetOne(ConfigData.AUTH_DATA) == "", "refusal");
                Assert.False(AuthManager.IsAuth());

                int comId = addLine(ComData.KIND_COL, 1, sensors.Port, "{\"Delay\":50}");
                int switchId = addLine(ComData.KIND_SWITCH, 2, box.Port);
                int pondId = PondData.ToAdd(new PondModel { No = 1, SwitchId = switchId });
                CollectorData.ToAdd(new CollectorModel { PondId = pondId, Kind = 3, ComId = comId, Addr = 1, NoticeHigh = 1.5, NoticeLow = 1.2, SwitchId = switchId, ValveNum = 2, AutoSwitch = 1 });
                // Seconds since midnight, so OptTime now + 1 makes the task due about a second
                // after the core starts.
                int now = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
                TaskData.ToAdd(new TaskModel { PondId = pondId, Num = 3, Opt = 1, OptTime = now + 1 });
                try
                {
                    CoreManager.Start();
                    StandIn.Wait(() => DeviceManager.Collectors[comId].StatusDict.ContainsKey(1), "reading");
                    Assert.Equal(2.0, DeviceManager.Collectors[comId].StatusDict[1].Data[0]);
                    // The reading 2.0 is above NoticeHigh 1.5 with AutoSwitch on. Within 2.5
                    // seconds both the automation and the task would have acted, so no line
                    // starting with "tank" may reach the box.
                    Thread.Sleep(2500);
                    Assert.False(AuthManager.IsAuth());
                    Assert.DoesNotContain(box.Output, l => l.StartsWith("tank"));
                }
                finally
                {
                    CoreManager.Stop();
                }
            }
        }

        [Fact]
        public void KindsAreNamedAndWaterLevelsKnown()
        {
            // Kinds are indexed 0 to 19. Index 20 gives an empty name instead of throwing.
            Assert.Equal(20, KindManager.Kinds.Count);
            Assert.IsType<NYHKind>(KindManager.Kinds[19]);
            Assert.IsType<WLKind>(KindManager.Kinds[17]);
            Assert.Equal("温度-威盟士", StatusManager.GetCollectorKind(0, true));
            Assert.Equal("氨氮硝氮", StatusManager.GetCollectorKind(19, false));
            Assert.Equal(string.Empty, StatusManager.GetCollectorKind(20, true));
            Assert.Equal(new[] { 3, 6, 11, 17 }, Enumerable.Range(0, 20).Where(KindManager.IsWaterLevel).ToArray());
        }
    }
}

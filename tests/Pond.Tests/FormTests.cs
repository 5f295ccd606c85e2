/*
 * Drives the pages, dialogs and cards of the WinForms application by setting their controls and
 * running their save and click handlers. Each test then checks what reached the database,
 * DeviceManager, a device played by Line, or the Cloud listener. Tests that open devices or start
 * CoreManager close or stop them before they end. The last test checks that every image path named
 * in the application's XAML files is packed into its WPF resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Pond.Controls;
using Pond.Pages;
using Pond.Widgets;
using PondCore;
using PondDb;
using PondDb.Models;
using Xunit;

namespace Pond.Tests
{
    public class FormTests
    {
        [Fact]
        public void PasswordGateOpensOnlyForTheStoredPassword()
        {
            TestDb.UseNewFile();
            var pwd = new Pwd();
            // Ok counts successful entries. 1357, a prefix of the default 13579, must not raise
            // it, and the full default raises it once.
            int ok = 0;
            pwd.Ok += () => ok++;
            Ui.Click(pwd, "Pwd_Load");
            Ui.Set(pwd, "mInput", "1357");
            Ui.Click(pwd, "vOk_Click");
            Assert.Equal(0, ok);
            Ui.Set(pwd, "mInput", "13579");
            Ui.Click(pwd, "vOk_Click");
            Assert.Equal(1, ok);
        }

        [Fact]
        public void ComSaveStoresANewLineAndRefusesANumberInUse()
        {
            TestDb.UseNewFile();
            using (var line = new Line(null))
            {
                // A new line numbered 3 is saved on the port Line provides, and the collector
                // registered in DeviceManager under the new row's id is open.
                var save = new ComSave();
                save.SetData(new ComModel());
                Ui.Get<Label>(save, "vNo").Text = "3";
                Ui.Get<ComboBox>(save, "vCom").Items.Add(line.Port);
                Ui.Get<ComboBox>(save, "vCom").SelectedItem = line.Port;
                Ui.Click(save, "vSave_Click");
                var com = ComData.GetList(ComData.KIND_COL).Single();
                Assert.Equal(line.Port, com.Com);
                Assert.True(DeviceManager.Collectors[com.Id].IsOpen);

                // A listed port stays chosen when the list is dropped down and closed again.
                var listed = System.IO.Ports.SerialPort.GetPortNames().First();
                var edit = new ComSave();
                edit.SetData(new ComModel { Id = com.Id, No = 3, Kind = ComData.KIND_COL, Com = listed });
                Ui.Click(edit, "vCom_DropDown");
                Assert.Equal(listed, Ui.Get<ComboBox>(edit, "vCom").Text);

                // A second new line with the same number 3 and another kind selected is refused,
                // leaving one row.
                var again = new ComSave();
                again.SetData(new ComModel());
                Ui.Get<Label>(again, "vNo").Text = "3";
                Ui.Get<ComboBox>(again, "vKind").SelectedIndex = 1;
                Ui.Click(again, "vSave_Click");
                Assert.Single(ComData.GetList());
                DeviceManager.Close();
            }
        }

        [Fact]
        public void NewPondIsStoredWithItsSwitchAndProbeThenItsValvesNamed()
        {
            TestDb.UseNewFile();
            // With only one switch line stored, index 1 of vSwitch is the item expected to carry
            // its id.
            ComData.ToAdd(new ComModel { No = 7, Kind = ComData.KIND_SWITCH, Com = "none" });
            int switchId = ComData.GetList(ComData.KIND_SWITCH).Single().Id;
            var page = new PondPage();
            Ui.Get<Label>(page, "vNo").Text = "5";
            Ui.Get<ComboBox>(page, "vSwitch").SelectedIndex = 1;
            // The probe goes into the page's unsaved list and is expected to be stored together
            // with the new pond.
            Ui.Get<List<CollectorModel>>(page, "mCollectors").Add(new CollectorModel { Kind = 0, Addr = 2 });
            Ui.Click(page, "vSave_Click");

            var pond = PondData.GetList().Single();
            Assert.Equal(5, pond.No);
            Assert.Equal(switchId, pond.SwitchId);
            Assert.Equal(2, CollectorData.GetList(pond.Id).Single().Addr);

            ((SwitchUpdate)Ui.Get<FlowLayoutPanel>(page, "vSwitchList").Controls[1]).Tip = "进水";
            Ui.Click(page, "vSave_Click");
            pond = PondData.GetList().Single();
            Assert.Equal("进水", pond.SwitchList[1].Tip);
            Assert.Single(CollectorData.GetList(pond.Id));
        }

        [Fact]
        public void PasswordAndAccountCards()
        {
            TestDb.UseNewFile();
            // Cloud records the requests it receives in Output, and the checks below look for the
            // uploads there.
            using (var cloud = new Cloud())
            {
                var card = new PasswordCard();
                // A wrong old password and then an empty new one each leave 13579 stored. Only the
                // right old password with a non-empty new one changes it, and the new value is
                // then uploaded.
                Ui.Get<Label>(card, "vOld").Text = "1111";
                Ui.Get<Label>(card, "vNew").Text = "2468";
                Ui.Click(card, "vUpdate_Click");
                Assert.Equal("13579", ConfigData.GetOne(ConfigData.SETTING_PWD));
                Ui.Get<Label>(card, "vOld").Text = "13579";
                Ui.Get<Label>(card, "vNew").Text = "";
                Ui.Click(card, "vUpdate_Click");
                Assert.Equal("13579", ConfigData.GetOne(ConfigData.SETTING_PWD));
                Ui.Get<Label>(card, "vNew").Text = "2468";
                Ui.Click(card, "vUpdate_Click");
                Assert.Equal("2468", ConfigData.GetOne(ConfigData.SETTING_PWD));
                StandIn.Wait(() => cloud.Output.Any(l => l.StartsWith("POST /upload/config") && l.Contains("2468")), "upload");

                // Saving the account stores both values, sets HasAccount and sends a request to
                // /auth carrying the user name. IsAuth stays false afterwards.
                var net = new NetCard();
                net.InitView();
                Ui.Get<Label>(net, "vUsername").Text = "pond7";
                Ui.Set(net, "mPassword", "pw");
                Ui.Click(net, "vSave_Click");
                Assert.Equal("pond7", ConfigData.GetOne(ConfigData.NET_USERNAME));
                Assert.Equal("pw", ConfigData.GetOne(ConfigData.NET_PASSWORD));
                Assert.True(AuthManager.HasAccount);
                StandIn.Wait(() => cloud.Output.Any(l => l.StartsWith("POST /auth") && l.Contains("pond7")), "licence");
                Assert.False(AuthManager.IsAuth());
            }
        }

        [Fact]
        public void CollectorConfStoresTheDelayAndRestartsGathering()
        {
            TestDb.UseNewFile();
            using (var line = new Line("modbus", "1:h0=100"))
            {
                // The collector line starts with Delay 5000 in its Ext JSON, which GetCollector
                // reads back as Delay.
                ComData.ToAdd(new ComModel { No = 1, Kind = ComData.KIND_COL, Com = line.Port, Ext = "{\"Delay\":5000}" });
                var com = ComData.GetList().Single();
                CollectorData.ToAdd(new CollectorModel { Kind = 0, ComId = com.Id, Addr = 1 });
                try
                {
                    // With the first delay only one read is awaited. After the dialog saves 50,
                    // more than five reads are expected, which shows gathering restarted with the
                    // new value. Stopping in finally ends the gathering even when a wait fails.
                    CoreManager.Start();
                    StandIn.Wait(() => line.Output.Count(l => l.StartsWith("modbus")) == 1, "first read");
                    var conf = new CollectorConf();
                    conf.SetData(com);
                    Ui.Get<Label>(conf, "vDelay").Text = "50";
                    Ui.Click(conf, "vSave_Click");
                    Assert.Equal(50, ComData.GetList().Single().GetCollector().Delay);
                    StandIn.Wait(() => line.Output.Count(l => l.StartsWith("modbus")) > 5, "faster reads", 3);
                }
                finally
                {
                    CoreManager.Stop();
                }
            }
        }

        [Fact]
        public void PondConfChangesTheControllerAddress()
        {
            TestDb.UseNewFile();
            // Line plays a controller at address 3 with two valves. UpdateCom runs after the line
            // is stored and before the dialog sends through it.
            using (var line = new Line("pond", "3", "2"))
            {
                ComData.ToAdd(new ComModel { No = 1, Kind = ComData.KIND_CTRL, Com = line.Port });
                DeviceManager.UpdateCom();
                var conf = new PondConf();
                conf.SetData(ComData.GetList().Single());
                Ui.Get<Label>(conf, "vAddr").Text = "3";
                Ui.Get<Label>(conf, "vNewAddr").Text = "6";
                Ui.Click(conf, "vSave_Click");
                // Line logs the address change as "addr 6".
                Assert.Contains("addr 6", line.Output);
                DeviceManager.Close();
            }
        }

        /// <summary>
        /// Adds a pond numbered 1 with one probe of the given kind at address 1, and returns the
        /// stored row with its ids. Each call adds its own pond, so the number may repeat while
        /// GetList(pondId) still finds just that one probe.
        /// </summary>
        static CollectorModel storedProbe(int kind)
        {
            int pondId = PondData.ToAdd(new PondModel { No = 1 });
            CollectorData.ToAdd(new CollectorModel { PondId = pondId, Kind = kind, Addr = 1 });
            return CollectorData.GetList(pondId).Single();
        }

        [Fact]
        public void ProbeDialogsStoreWhatTheyEdit()
        {
            TestDb.UseNewFile();
            // One collector line and one switch line are stored. Index 0 of vCom and index 1 of
            // vSwitch are expected to reach them.
            ComData.ToAdd(new ComModel { No = 4, Kind = ComData.KIND_COL, Com = "none" });
            ComData.ToAdd(new ComModel { No = 8, Kind = ComData.KIND_SWITCH, Com = "none" });
            int colId = ComData.GetList(ComData.KIND_COL).Single().Id;
            int switchId = ComData.GetList(ComData.KIND_SWITCH).Single().Id;

            var probe = storedProbe(0);
            var save = new CollectorSave();
            int saved = 0;
            save.Saved += () => saved++;
            save.SetData(probe);
            Ui.Get<ComboBox>(save, "vKind").SelectedIndex = 17;
            Ui.Get<ComboBox>(save, "vCom").SelectedIndex = 0;
            Ui.Get<Label>(save, "vAddr").Text = "9";
            Ui.Click(save, "vSave_Click");
            probe = CollectorData.GetList(probe.PondId).Single();
            // Saved fires once, and the probe takes kind 17, the collector line's id and address
            // 9.
            Assert.Equal(new[] { 17, colId, 9, 1 }, new[] { probe.Kind, probe.ComId, probe.Addr, saved });

            var setting = new CollectorSetting();
            setting.SetData(probe);
            Ui.Get<Label>(setting, "vOffset").Text = "0.25";
            Ui.Get<ComboBox>(setting, "vSwitch").SelectedIndex = 1;
            Ui.Get<Label>(setting, "vValveNum").Text = "12";
            Ui.Get<ComboBox>(setting, "vAutoSwitch").SelectedIndex = 1;
            // Turning AutoSwitch on with a switch and valve 12 makes GetAutoSwitch return this
            // probe.
            Ui.Click(setting, "vSave_Click");
            probe = CollectorData.GetAutoSwitch().Single();
            Assert.Equal(0.25, probe.Offset);
            Assert.Equal(new[] { switchId, 12 }, new[] { probe.SwitchId, probe.ValveNum });

            var valve = new CollectorValve();
            valve.SetData(probe);
            Ui.Get<Label>(valve, "vHigh").Text = "1.6";
            Ui.Get<Label>(valve, "vLow").Text = "1.1";
            // CollectorValve saves the limits 1.6 and 1.1. With index 0 of vAutoSwitch it also
            // turns automatic switching off, so GetAutoSwitch comes back empty.
            Ui.Get<ComboBox>(valve, "vAutoSwitch").SelectedIndex = 0;
            Ui.Click(valve, "vSave_Click");
            probe = CollectorData.GetList(probe.PondId).Single();
            Assert.Equal(new[] { 1.6, 1.1 }, new[] { probe.NoticeHigh, probe.NoticeLow });
            Assert.Empty(CollectorData.GetAutoSwitch());

            // Kinds 12 and 18 are edited in their own dialogs: CollectorSetting2 for Fix, and
            // CollectorNotice for the notice limits, status and gap.
            var yh2 = storedProbe(12);
            var setting2 = new CollectorSetting2();
            setting2.SetData(yh2);
            Ui.Get<Label>(setting2, "vFix").Text = "5";
            Ui.Click(setting2, "vSave_Click");
            Assert.Equal(5, CollectorData.GetList(yh2.PondId).Single().Fix);

            var ph2 = storedProbe(18);
            // The high limit is changed on the object only. The dialog shows 8 from the object
            // rather than the stored value, then saves what its fields hold.
            ph2.NoticeHigh = 8;
            var notice = new CollectorNotice();
            notice.SetData(ph2);
            Assert.Equal("8", Ui.Get<Label>(notice, "vHigh").Text);
            Ui.Get<Label>(notice, "vHigh").Text = "9";
            Ui.Get<Label>(notice, "vLow").Text = "7.5";
            Ui.Get<ComboBox>(notice, "vStatus").SelectedIndex = 1;
            Ui.Get<Label>(notice, "vGap").Text = "30";
            Ui.Click(notice, "vSave_Click");
            ph2 = CollectorData.GetList(ph2.PondId).Single();
            Assert.Equal(new[] { 9, 7.5, 1, 30 }, new[] { ph2.NoticeHigh, ph2.NoticeLow, ph2.NoticeStatus, ph2.NoticeGap });
        }

        [Fact]
        public void ProbeOfAnUnsavedPondKeepsItsValuesOnly()
        {
            TestDb.UseNewFile();
            ComData.ToAdd(new ComModel { No = 4, Kind = ComData.KIND_COL, Com = "none" });
            // The probe has no ids, as on a pond not yet saved. The dialog writes kind 5 and
            // address 3 into the object and stores no row.
            var probe = new CollectorModel();
            var save = new CollectorSave();
            save.SetData(probe);
            Ui.Get<ComboBox>(save, "vKind").SelectedIndex = 5;
            Ui.Get<ComboBox>(save, "vCom").SelectedIndex = 0;
            Ui.Get<Label>(save, "vAddr").Text = "3";
            Ui.Click(save, "vSave_Click");
            Assert.Equal(new[] { 5, 3 }, new[] { probe.Kind, probe.Addr });
            Assert.Empty(CollectorData.GetList());
        }

        [Fact]
        public void PondExeHoldsEachImageTheWpfCodeNames()
        {
            var names = new List<string>();
            // Collects every key of the Pond.g.resources stream, where WPF packs the application's
            // resources.
            using (var reader = new System.Resources.ResourceReader(typeof(Pwd).Assembly.GetManifestResourceStream("Pond.g.resources")))
            {
                foreach (System.Collections.DictionaryEntry e in reader)
                    names.Add((string)e.Key);
            }
            // The XAML sources are found relative to the test binaries. The count check keeps a
            // wrong path or pattern from passing with no matches.
            var src = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../Pond");
            var uris = Directory.GetFiles(src, "*.xaml*", SearchOption.AllDirectories)
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "(pack://application:,,,)?/Resources/([^\"]+)\"").Cast<Match>()).ToList();
            Assert.True(uris.Count > 10);
            // WPF keys a part by its escaped, lower-case path.
            foreach (var uri in uris)
                Assert.Contains("resources/" + Uri.EscapeDataString(uri.Groups[2].Value).ToLowerInvariant(), names);
        }
    }
}

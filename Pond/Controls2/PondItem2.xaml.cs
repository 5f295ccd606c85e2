/*
 * Shows the latest reading of one collector in three text fields. The reading comes from
 * DeviceManager.Collectors keyed by the record's ComId, then from that entry's StatusDict keyed by
 * the device Addr. The status State picks either an error label or, when a reading is complete and
 * the app is authorised, a per-kind layout of the Data values. Kinds without a built-in layout go
 * to CutDict.Cuts. Any exception during this shows a data-error label. The two buttons open a
 * sample dialog and either a valve or a notice configuration dialog.
 */
using Pond.Cut;
using Pond.Widgets;
using PondCore;
using PondDb;
using PondDb.Models;
using PondDevice;
using System;
using System.Windows.Controls;
using static PondDevice.CollectorV1;

namespace Pond.Controls2
{
    /// <summary>
    /// PondItem2.xaml 的交互逻辑
    /// </summary>
    public partial class PondItem2 : UserControl
    {
        private CollectorModel mData;
        public PondItem2()
        {
            InitializeComponent();
        }

        public void SetData(CollectorModel data)
        {
            mData = data;
            vTitle.Text = StatusManager.GetCollectorKind(mData.Kind, false) + "：";
            try
            {
                // Collectors are grouped per port (ComId), with one status per device address on
                // that port. A missing port shows the system-error label. A port with no entry for
                // this address shows the not-collected label.
                if (DeviceManager.Collectors.ContainsKey(mData.ComId))
                {
                    if (DeviceManager.Collectors[mData.ComId].StatusDict.ContainsKey(mData.Addr))
                    {
                        CollectorStatus status = DeviceManager.Collectors[mData.ComId].StatusDict[mData.Addr];

                        // STATE_COM is a serial-port error, STATE_TIMEOUT a communication error
                        // and STATE_NORMAL a completed reading. Any other state leaves the
                        // previous text.
                        if (status.State == CollectorStatus.STATE_COM)
                        {
                            vFirst.Text = "串口异常";
                            vSecond.Text = string.Empty;
                            vThird.Text = string.Empty;
                        }
                        else if (status.State == CollectorStatus.STATE_TIMEOUT)
                        {
                            vFirst.Text = "通讯异常";
                            vSecond.Text = string.Empty;
                            vThird.Text = string.Empty;
                        }
                        else if (status.State == CollectorStatus.STATE_NORMAL)//已经采集
                        {
                            // Authorisation is checked only once a reading exists. Without it, no
                            // values are shown at all.
                            if (!AuthManager.IsAuth())
                            {
                                vFirst.Text = "未认证";
                                vSecond.Text = string.Empty;
                                vThird.Text = string.Empty;
                                return;
                            }

                            // Each kind reads its own Data indexes. For KIND_TEMP the first field
                            // is Data[1] with ℃ and the second is Data[0] with %. If Data is
                            // shorter than the highest index a kind uses, the exception is caught
                            // below and the data-error label is shown.
                            if (mData.Kind == CollectorData.KIND_TEMP) //温度
                            {
                                vFirst.Text = string.Format("{0}℃", status.Data[1]);
                                vSecond.Text = string.Format("{0}%", status.Data[0]);
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_O2)//溶氧
                            {
                                // Example with Data {85.2, 6.347, 24.06}: the fields read
                                // "6.35mg/L", "85.20%" and "24.1℃". The f2 and f1 formats round to
                                // two and one decimals.
                                vFirst.Text = string.Format("{0:f2}mg/L", status.Data[1]);
                                vSecond.Text = string.Format("{0:f2}%", status.Data[0]);
                                vThird.Text = string.Format("{0:f1}℃", status.Data[2]);
                            }
                            else if (mData.Kind == CollectorData.KIND_YH)
                            {
                                vFirst.Text = string.Format("{0:f2}mg/L", status.Data[0]);
                                vSecond.Text = string.Format("{0:f1}℃", status.Data[1]);
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_DEEP)//液位
                            {
                                // f3 keeps three decimals, so a level of 1.2 shows as "1.200m".
                                vFirst.Text = string.Format("{0:f3}m", status.Data[0]);
                                vSecond.Text = string.Empty;
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_NH)//氨氮
                            {
                                vFirst.Text = string.Format("{0:f3}mg/L", status.Data[0]);
                                vSecond.Text = string.Format("{0:f1}", status.Data[1]);
                                vThird.Text = string.Format("{0:f1}℃", status.Data[2]);
                            }
                            else if (mData.Kind == CollectorData.KIND_PH)
                            {
                                vFirst.Text = string.Format("{0:f1}", status.Data[0]);
                                vSecond.Text = string.Format("{0:f1}℃", status.Data[1]);
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_PS) //液位V3
                            {
                                vFirst.Text = string.Format("{0:f3}m", status.Data[0]);
                                // The second field joins the raw Data[1] with a unit text that
                                // ViewHelper.GetPSUnit picks from the code in Data[2]. Data[1] is
                                // printed with no fixed decimals.
                                vSecond.Text = string.Format("{0}{1}", status.Data[1], ViewHelper.GetPSUnit(status.Data[2]));
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_LL) //液位V4
                            {
                                vFirst.Text = string.Format("{0:f3}m", status.Data[0]);
                                // Same layout as KIND_PS, but the unit comes from
                                // ViewHelper.GetLLUnit.
                                vSecond.Text = string.Format("{0}{1}", status.Data[1], ViewHelper.GetLLUnit(status.Data[2]));
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_RC)//氨氮V2
                            {
                                vFirst.Text = string.Format("{0:f3}mg/L", status.Data[0]);
                                vSecond.Text = string.Format("{0:f3}mg/L", status.Data[1]);
                                vThird.Text = string.Format("{0:f1}℃", status.Data[2]);
                            }
                            else if (mData.Kind == CollectorData.KIND_FLOW)//流量
                            {
                                vFirst.Text = string.Format("{0:f2}m³/h", status.Data[0]);
                                vSecond.Text = string.Format("{0:f3}m³", status.Data[1]);
                                // Both flow kinds skip Data[2]. The third field comes from
                                // Data[3], so these kinds need at least four values.
                                vThird.Text = string.Format("{0:f1}%", status.Data[3]);
                            }
                            else if (mData.Kind == CollectorData.KIND_O22) //亚硝氮
                            {
                                vFirst.Text = string.Format("{0:f2}mg/L", status.Data[0]);
                                vSecond.Text = string.Format("{0:f1}℃", status.Data[1]);
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_FLOW2) //流量V2
                            {
                                vFirst.Text = string.Format("{0:f2}m³/h", status.Data[0]);
                                vSecond.Text = string.Format("{0:f3}m³", status.Data[1]);
                                vThird.Text = string.Format("{0:f1}%", status.Data[3]);
                            }
                            else if (mData.Kind == CollectorData.KIND_YH2) //亚硝氮V2
                            {
                                vFirst.Text = string.Format("{0:f3}mg/L", status.Data[0]);
                                vSecond.Text = string.Format("{0:f1}℃", status.Data[1]);
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_NH2) //亚硝氮V3
                            {
                                vFirst.Text = string.Format("{0:f3}mg/L", status.Data[0]);
                                vSecond.Text = string.Empty;
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_YH3) //亚硝氮V4
                            {
                                vFirst.Text = string.Format("{0:f3}mg/L", status.Data[0]);
                                vSecond.Text = string.Empty;
                                vThird.Text = string.Empty;
                            }
                            else if (mData.Kind == CollectorData.KIND_NH3) //亚硝氮V5
                            {
                                vFirst.Text = string.Format("{0:f3}mg/L", status.Data[0]);
                                vSecond.Text = string.Empty;
                                vThird.Text = string.Empty;
                            }
                            else
                            {
                                // Kinds not covered above are looked up in CutDict.Cuts by kind,
                                // and that entry fills the three fields from the raw Data. If the
                                // kind is not registered, the fields keep their previous text.
                                if (CutDict.Cuts.ContainsKey(mData.Kind))
                                {
                                    CutDict.Cuts[mData.Kind].PondShow(vFirst, vSecond, vThird, status.Data);
                                }
                            }
                        }
                    }
                    else
                    {
                        vFirst.Text = "未采集";
                        vSecond.Text = string.Empty;
                        vThird.Text = string.Empty;
                    }
                }
                else
                {
                    vFirst.Text = "系统异常";
                    vSecond.Text = string.Empty;
                    vThird.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                vFirst.Text = "数据异常";
                vSecond.Text = string.Empty;
                vThird.Text = string.Empty;
            }
        }

        private void vNotice_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the sample dialog for this collector record.
            CollectorSample s = new CollectorSample();
            s.SetData(mData);
            s.ShowDialog();
        }

        private void vSetting_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The valve dialog opens only for water-level kinds whose record has both a positive
            // SwitchId and a positive ValveNum. Every other collector opens the notice dialog.
            if (KindManager.IsWaterLevel(mData.Kind) && mData.SwitchId > 0 && mData.ValveNum > 0)
            {
                CollectorValve s = new CollectorValve();
                s.SetData(mData);
                s.ShowDialog();
            }
            else
            {
                CollectorNotice s = new CollectorNotice();
                s.SetData(mData);
                s.ShowDialog();
            }
        }
    }
}

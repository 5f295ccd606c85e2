using PondDb;
using PondDb.Models;
using PondDevice;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PondCore
{
    /// <summary>
    /// Polls each collector line on a background thread of its own, pausing the line's delay
    /// between reads. A good reading stores one sample a minute per probe, and a main reading
    /// outside the probe's limits sends a notice, at most once per NoticeGap minutes.
    /// </summary>
    public class GatherManager
    {
        private static bool mIsRun;
        /// <summary>
        /// Raised on every restart; a loop of an older run ends at its next step.
        /// </summary>
        private static int mRun;
        private static Dictionary<int, long> mSampleNode = new Dictionary<int, long>();
        private static Dictionary<int, DateTime> mNoticeTime = new Dictionary<int, DateTime>();

        private static void gather(ComModel com, int run)
        {
            int delay = com.GetCollector().Delay;
            while (mIsRun && run == mRun)
            {
                try
                {
                    var data = CollectorData.GetListByCom(com.Id);
                    foreach (CollectorModel d in data)
                    {
                        if (!mIsRun || run != mRun)
                        {
                            return;
                        }
                        if (KindManager.Kinds.ContainsKey(d.Kind) && DeviceManager.Collectors.ContainsKey(com.Id))
                        {
                            KindManager.Kinds[d.Kind].GetData(com.Id, d);
                            check(com.Id, d);
                        }
                        Thread.Sleep(delay);
                    }
                    if (data.Count == 0)
                    {
                        Thread.Sleep(delay);
                    }
                }
                catch (Exception)
                {
                    Thread.Sleep(delay);
                }
            }
        }

        /// <summary>
        /// The main reading is the value the pond card shows first: Data[1] for temperature and
        /// dissolved oxygen, Data[0] for the other kinds.
        /// </summary>
        private static void check(int comId, CollectorModel d)
        {
            var col = DeviceManager.Collectors[comId];
            double[] data;
            lock (col)
            {
                if (!col.StatusDict.ContainsKey(d.Addr) || col.StatusDict[d.Addr].State != CollectorV1.CollectorStatus.STATE_NORMAL)
                {
                    return;
                }
                data = col.StatusDict[d.Addr].Data;
            }

            long node = SampleData.GetNode();
            lock (mSampleNode)
            {
                if (mSampleNode.ContainsKey(d.Id) && mSampleNode[d.Id] == node)
                {
                    node = 0;
                }
                else
                {
                    mSampleNode[d.Id] = node;
                }
            }
            if (node > 0)
            {
                SampleData.ToAdd(d.Id, d.Kind, node, data);
            }

            if (d.NoticeStatus != 1)
            {
                return;
            }
            double value = (d.Kind == CollectorData.KIND_TEMP || d.Kind == CollectorData.KIND_O2) ? data[1] : data[0];
            // Both limits 0 means none set yet, as CollectorNotice reads them.
            if ((d.NoticeLow == 0 && d.NoticeHigh == 0) || (value <= d.NoticeHigh && value >= d.NoticeLow))
            {
                return;
            }
            lock (mNoticeTime)
            {
                if (mNoticeTime.ContainsKey(d.Id) && DateTime.Now < mNoticeTime[d.Id].AddMinutes(d.NoticeGap))
                {
                    return;
                }
                mNoticeTime[d.Id] = DateTime.Now;
            }
            var pond = PondData.GetOne(d.PondId);
            NetApi.MakeNotice(ConfigData.GetOne(ConfigData.NET_USERNAME), ConfigData.GetOne(ConfigData.NET_PASSWORD),
                string.Format("鱼池{0}{1}数值{2:0.###}超出范围{3}-{4}", pond == null ? "" : pond.No.ToString(), StatusManager.GetCollectorKind(d.Kind, false), value, d.NoticeLow, d.NoticeHigh));
        }

        /// <summary>
        /// Restarts the loops from the stored collector lines.
        /// </summary>
        public static void UpdateComTask()
        {
            lock (typeof(GatherManager))
            {
                mRun++;
                if (!mIsRun)
                {
                    return;
                }
                foreach (var com in ComData.GetList(ComData.KIND_COL))
                {
                    int run = mRun;
                    var thread = new Thread(() => gather(com, run));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Starts with no sample or notice remembered.
        /// </summary>
        public static void Start()
        {
            lock (mSampleNode) mSampleNode.Clear();
            lock (mNoticeTime) mNoticeTime.Clear();
            mIsRun = true;
            UpdateComTask();
        }

        public static void Stop()
        {
            mIsRun = false;
            mRun++;
        }
    }
}

/*
 * Runs a background thread that does two jobs about once a second while AuthManager reports
 * authorisation. First it compares each auto-switch water-level reading with its record's bounds
 * and closes or opens that tank valve. Then it runs the timed valve jobs whose time of day has
 * passed, logging each one and sending a notice when one fails. State is static and shared: Start,
 * Stop, Update and ChangeAccount only set flags or the thread, and the loop acts on them on its
 * next pass.
 */
using Newtonsoft.Json;
using PondDb;
using PondDb.Models;
using PondDevice;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PondCore
{
    public class TaskManager
    {
        /// <summary>
        /// Loop thread created by Start; Stop aborts it.
        /// </summary>
        private static Thread mThread;
        /// <summary>
        /// Holds the previous pass's date as yyyy-MM-dd. A differing value means the day changed
        /// and the jobs must reload.
        /// </summary>
        private static string mDateTip = "";
        private static bool mIsRun;
        /// <summary>
        /// Start, Update or a date change sets this. It is cleared only after TaskData.GetByTime
        /// returns, so a load that throws is tried again on the next pass.
        /// </summary>
        private static bool mToUpdate;
        /// <summary>
        /// Due jobs are removed after they run, so a job runs again only if a later reload returns
        /// it.
        /// </summary>
        private static List<TaskModel> mTasks;
        /// <summary>
        /// Starts true so the first authorised pass reads the notice account; ChangeAccount sets it
        /// again.
        /// </summary>
        private static bool mChangeAccount = true;
        /// <summary>
        /// This account is used only by NetApi.MakeNotice when a timed job fails.
        /// </summary>
        private static string mUsername;
        private static string mPassword;
        /// <summary>
        /// This is the loop thread's body. Any exception ends only the current pass, and the loop
        /// goes on.
        /// </summary>
        private static void task()
        {
            while (mIsRun)
            {
                List<TaskModel> removes = new List<TaskModel>();
                try
                {
                    // Until authorisation succeeds nothing else runs: no level control, no reloads
                    // and no timed jobs.
                    if (!AuthManager.IsAuth())
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    var data = CollectorData.GetAutoSwitch();
                    foreach (CollectorModel d in data)
                    {
                        // A level record acts only when its kind is water level, its collector and
                        // address status exist and the state is normal. A missing or abnormal
                        // reading never moves a valve.
                        if (!KindManager.IsWaterLevel(d.Kind))
                        {
                            continue;
                        }
                        if (!DeviceManager.Collectors.ContainsKey(d.ComId))
                        {
                            continue;
                        }
                        if (!DeviceManager.Collectors[d.ComId].StatusDict.ContainsKey(d.Addr))
                        {
                            continue;
                        }
                        if (DeviceManager.Collectors[d.ComId].StatusDict[d.Addr].State != CollectorV1.CollectorStatus.STATE_NORMAL)
                        {
                            continue;
                        }
                        // Only the first value in the status Data is compared.
                        double value = DeviceManager.Collectors[d.ComId].StatusDict[d.Addr].Data[0];
                        // Example: with NoticeHigh 80 and NoticeLow 20, a value of 85 closes the
                        // valve and 10 opens it. Values of 20, 50 or 80 leave it alone, because
                        // both tests are strict. The command repeats on every pass while the value
                        // stays out of range.
                        if (value > d.NoticeHigh)
                        {
                            // The inner try keeps a missing tank or a failing valve from ending
                            // the pass, so later records are still checked.
                            try
                            {
                                DeviceManager.Tanks[d.SwitchId].CloseValve((ushort)d.ValveNum);
                            }
                            catch (Exception) { }
                        }
                        else if (value < d.NoticeLow)
                        {
                            try
                            {
                                DeviceManager.Tanks[d.SwitchId].OpenValve((ushort)d.ValveNum);
                            }
                            catch (Exception) { }
                        }
                    }

                    String dateTip = DateTime.Now.ToString("yyyy-MM-dd");
                    if (!dateTip.Equals(mDateTip))
                    {
                        mToUpdate = true;
                        mDateTip = dateTip;
                    }

                    // Account details are read once and again only after ChangeAccount, not on
                    // every pass.
                    if (mChangeAccount)
                    {
                        // If reading either key throws, mChangeAccount stays true and the outer
                        // catch ends the pass, so timed jobs wait until the account can be read.
                        var netAccount = ConfigData.GetByKeys(new List<string>() { ConfigData.NET_USERNAME, ConfigData.NET_PASSWORD });
                        mUsername = netAccount[ConfigData.NET_USERNAME].ToString();
                        mPassword = netAccount[ConfigData.NET_PASSWORD].ToString();
                        mChangeAccount = false;
                    }

                    if (mToUpdate)
                    {
                        mTasks = TaskData.GetByTime();
                        mToUpdate = false;
                    }

                    // This counts seconds since midnight, 0 to 86399. A job with OptTime 28800 is
                    // due from 08:00:00, and any job already past when the list loads runs at
                    // once.
                    int time = (int)DateTime.Now.TimeOfDay.TotalSeconds;
                    foreach (TaskModel task in mTasks)
                    {
                        if (task.OptTime <= time)
                        {
                            // A job with SwitchId 0 is dropped without acting.
                            if (task.SwitchId == 0)
                            {
                                removes.Add(task);
                                continue;
                            }
                            // A job whose tank is not yet known stays in the list and is tried
                            // again on each pass.
                            if (!DeviceManager.Tanks.ContainsKey(task.SwitchId))
                            {
                                continue;
                            }
                            // A due job runs once whether it succeeded or failed; the outcome is
                            // only logged and, on failure, sent as a notice. It is marked before
                            // the valve acts, so a throw after that cannot run it again.
                            removes.Add(task);

                            // Opt 0 closes the valve; any other value opens it.
                            if (task.Opt == 0)
                            {
                                if (!DeviceManager.Tanks[task.SwitchId].CloseValve((ushort)task.Num))
                                {
                                    // The valve's Tip names it in the notice. It stays empty when
                                    // no SwitchList entry has the job's Num.
                                    String tip = String.Empty;
                                    foreach (SwitchValve valve in task.Pond.SwitchList)
                                    {
                                        if (valve.Num == task.Num)
                                        {
                                            tip = valve.Tip;
                                            break;
                                        }
                                    }
                                    LogData.Add(LogData.GROUP_AUTO, "定时关闭失败", JsonConvert.SerializeObject(task));
                                    NetApi.MakeNotice(mUsername, mPassword, String.Format("定时关闭鱼池{0}{1}失败", task.Pond.No, tip));
                                }
                                else
                                {
                                    LogData.Add(LogData.GROUP_AUTO, "定时关闭成功", JsonConvert.SerializeObject(task));
                                }
                            }
                            else
                            {
                                if (!DeviceManager.Tanks[task.SwitchId].OpenValve((ushort)task.Num))
                                {
                                    String tip = String.Empty;
                                    foreach (SwitchValve valve in task.Pond.SwitchList)
                                    {
                                        if (valve.Num == task.Num)
                                        {
                                            tip = valve.Tip;
                                            break;
                                        }
                                    }
                                    LogData.Add(LogData.GROUP_AUTO, "定时打开失败", JsonConvert.SerializeObject(task));
                                    NetApi.MakeNotice(mUsername, mPassword, String.Format("定时打开鱼池{0}{1}失败", task.Pond.No, tip));
                                }
                                else
                                {
                                    LogData.Add(LogData.GROUP_AUTO, "定时打开成功", JsonConvert.SerializeObject(task));
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
                // Removal happens after the loop because removing from a List while enumerating it
                // would throw, and outside the try so that it also runs after a throw.
                foreach (TaskModel remove in removes)
                {
                    mTasks.Remove(remove);
                }
                // This also runs after a swallowed exception, so a failing pass still waits a
                // second before the next one.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Only flags a reload; the loop thread does it on its next authorised pass.
        /// </summary>
        public static void Update()
        {
            mToUpdate = true;
        }

        /// <summary>
        /// Flags the notice account to be read again on the next pass.
        /// </summary>
        public static void ChangeAccount()
        {
            mChangeAccount = true;
        }

        /// <summary>
        /// The mIsRun guard prevents a second loop thread. Setting mToUpdate makes the first pass
        /// load the jobs.
        /// </summary>
        public static void Start()
        {
            if (!mIsRun)
            {
                mIsRun = true;
                mToUpdate = true;
                mThread = new Thread(new ThreadStart(task));
                mThread.Start();
            }
        }

        /// <summary>
        /// Clearing mIsRun ends the loop at its next check, and the thread is also aborted rather
        /// than awaited. Because mIsRun is false again, a later Start creates a new thread.
        /// </summary>
        public static void Stop()
        {
            mIsRun = false;
            if (mThread != null)
            {
                mThread.Abort();
            }
        }
    }
}

/*
 * Shows one scheduled task as a row: the time of day from a second count, the open or close action
 * in its colour, and the switch name. Delete removes the task from the database, logs the record
 * as JSON, uploads the task list and then raises Deleted with the task Id.
 */
using Newtonsoft.Json;
using PondDb;
using PondDb.Models;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace Pond.Controls2
{
    /// <summary>
    /// TaskItem2.xaml 的交互逻辑
    /// </summary>
    public partial class TaskItem2 : UserControl
    {
        private TaskModel mData;
        public Action<int> Deleted;

        public TaskItem2()
        {
            InitializeComponent();
        }

        public void SetData(TaskModel data, Dictionary<int, string> dict)
        {
            mData = data;
            // OptTime is seconds from midnight. For 45296: 45296 / 3600 gives 12 hours, the
            // remainder 2096 / 60 gives 34 minutes, and 45296 % 60 gives 56 seconds, so the row
            // shows "12:34:56". Hours are not wrapped at 24, so 90000 shows "25:00:00".
            int time = mData.OptTime;
            int hour = time / (60 * 60);
            int minute = (time % (60 * 60)) / 60;
            int second = (time % 60);

            vOptTime.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
            // Only Opt 0 means close. Any other value is shown as open.
            if (mData.Opt == 0)
            {
                vOpt.Text = "关闭";
                vOpt.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {
                vOpt.Text = "打开";
                vOpt.Foreground = new SolidColorBrush(Colors.Lime);
            }

            // The switch name comes from dict keyed by Num. If Num is missing, for example 3, the
            // row falls back to the number with a suffix, "3号".
            vSwitch.Text = dict.ContainsKey(mData.Num) ? dict[mData.Num] : (mData.Num.ToString() + "号");
        }

        private void vDelete_Click(object sender, EventArgs e)
        {
            // The delete, log and upload all happen before Deleted is raised, so the owner removes
            // the row only after the stored list has already changed.
            TaskData.ToDelete(mData.Id);
            LogData.Add(LogData.GROUP_USER, "删除定时", JsonConvert.SerializeObject(mData));

            PondCore.StatusManager.UploadTask();

            Deleted?.Invoke(mData.Id);
        }
    }
}

/*
 * Task table access: lists sorted by time, a per-pond list, and GetByTime, which joins each task
 * to its pond for the tasks still ahead today. OptTime is seconds since midnight and carries no
 * date, so the same tasks come due every day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PondDb.Models;
using SqlSugar;

namespace PondDb
{
    public class TaskData : DataBase
    {
        public static List<TaskModel> GetAll() 
        {
            var db = GetDb();
            // Earliest time of day first.
            return db.Queryable<TaskModel>().OrderBy(t => t.OptTime, OrderByType.Asc).ToList();
        }

        /// <summary>
        /// num -1, the default, keeps every Num for the pond; any other value keeps only that Num,
        /// so num 3 returns the pond's tasks with Num 3.
        /// </summary>
        public static List<TaskModel> GetList(int pondId, int num = -1) 
        {
            var db = GetDb();
            return db.Queryable<TaskModel>().Where(t => t.PondId == pondId).Where(t => t.Num == num || num == -1).OrderBy(t => t.OptTime, OrderByType.Asc).ToList();

        }

        /// <summary>
        /// Only jobs later today are returned, by seconds since midnight. At 08:30:15, seconds is 30615.
        /// </summary>
        public static List<TaskModel> GetByTime() 
        {
            var db = GetDb();
            // A task at exactly this second is included, because the filter is >=.
            int seconds = (int)DateTime.Now.TimeOfDay.TotalSeconds;
            // The left join keeps tasks whose PondId matches no pond; SwitchId and Pond come from
            // the joined row.
            var list = db.Queryable<TaskModel, PondModel>((w, t) => new JoinQueryInfos(JoinType.Left, w.PondId == t.Id))
                .Where((w, t) => w.OptTime >= seconds)
                .OrderBy((w, t) => w.OptTime, OrderByType.Asc)
                .Select((w, t) => new TaskModel { 
                    Id = w.Id,
                    Num = w.Num,
                    Opt = w.Opt,
                    OptTime = w.OptTime,
                    PondId = w.PondId,
                    Pond = t,
                    SwitchId = t.SwitchId
                })
                .ToList();

            foreach (var row in list)
            {
                // Checked for null before ToObject fills the pond's SwitchList.
                if (row.Pond != null)
                {
                    row.Pond.ToObject();
                }
            }

            return list;
        }

        public static int ToAdd(TaskModel data)
        {
            var db = GetDb();
            return db.Insertable(data).ExecuteReturnIdentity();
        }

        public static void ToEdit(TaskModel data)
        {
            var db = GetDb();
            // SwitchId and Pond are ignored columns, so only the stored fields are written.
            db.Updateable(data).ExecuteCommand();
        }

        public static void ToDelete(int id)
        {
            var db = GetDb();
            db.Deleteable<TaskModel>().Where(t => t.Id == id).ExecuteCommand();
        }
    }
}

/*
 * Maps a scheduled task row. TaskData.GetByTime compares OptTime with seconds since midnight, and
 * the ignored members are filled only by that join.
 */
using SqlSugar;

namespace PondDb.Models
{
    [SugarTable("task")]
    public class TaskModel
    {

        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 执行时间
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public int OptTime { get; set; }

        [SugarColumn(IsNullable = true)]
        public int PondId { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Num { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Opt { get; set; }

        /// <summary>
        /// Not stored. TaskData.GetByTime copies SwitchId and Pond from the joined pond row.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public int SwitchId { get; set; }

        [SugarColumn(IsIgnore = true)]
        public PondModel Pond { get; set; }
    }
}

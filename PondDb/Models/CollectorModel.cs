/*
 * Maps one row of the collector table; InitDatabase creates and alters the columns from these
 * attributes.
 */
using SqlSugar;

namespace PondDb.Models
{
    [SugarTable("collector")]
    public class CollectorModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        /// <summary>
        /// CollectorData.GetList filters on it, and PondData.CanDel refuses a pond while any
        /// collector points at it.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public int PondId { get; set; }

        /// <summary>
        /// Holds one of the CollectorData.KIND_ values.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public int Kind { get; set; }

        /// <summary>
        /// Matched by CollectorData.GetListByCom.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public int ComId { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Addr { get; set; }

        [SugarColumn(IsNullable = true)]
        public double Offset { get; set; }

        [SugarColumn(IsNullable = true)]
        public double Fix { get; set; }

        // 上下限数据设置

        [SugarColumn(IsNullable = true)]
        public double NoticeLow { get; set; }

        [SugarColumn(IsNullable = true)]
        public double NoticeHigh { get; set; }

        /// <summary>
        /// Upgrade sets this to 1 and NoticeGap to 10 on every collector when moving from version
        /// 1.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public int NoticeStatus { get; set; }

        [SugarColumn(IsNullable = true)]
        public int NoticeGap { get; set; }

        [SugarColumn(IsNullable = true)]
        public double NoticeGo { get; set; }
        
        /// <summary>
        /// CollectorData.GetAutoSwitch returns the row only when SwitchId and ValveNum are both
        /// above 0 and AutoSwitch equals 1.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public int SwitchId { get; set; }

        [SugarColumn(IsNullable = true)]
        public int ValveNum { get; set; }

        [SugarColumn(IsNullable = true)]
        public int AutoSwitch { get; set; }
    }
}

/*
 * One log row with an identity Id; LogData.Add fills Group, Text, Ext and the local CreateTime.
 */
using System;
using SqlSugar;

namespace PondDb.Models
{
    [SugarTable("log")]
    public class LogModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Group { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Text { get; set; }

        /// <summary>
        /// Declared with column type text rather than the default string mapping.
        /// </summary>
        [SugarColumn(IsNullable = true, ColumnDataType = "text")]
        public string Ext { get; set; }

        [SugarColumn(IsNullable = true)]
        public DateTime CreateTime { get; set; }
    }
}

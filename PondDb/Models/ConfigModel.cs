/*
 * One setting per row. Key is the primary key, so ConfigData updates match on it and duplicate
 * keys cannot be stored.
 */
using SqlSugar;

namespace PondDb.Models
{
    [SugarTable("config")]
    public class ConfigModel
    {

        [SugarColumn(IsPrimaryKey = true, ColumnDescription = "配置键")]
        public string Key { get; set; }

        [SugarColumn(ColumnDescription = "配置值", IsNullable = true)]
        public string Value { get; set; }
    }
}

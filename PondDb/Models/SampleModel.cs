/*
 * Maps one sample row: a collector's readings for one minute. Node holds the time, which is also
 * split into Year to Minute columns, and the values array is kept as JSON in Ext. ToExt must run
 * before insert, and ToObject after reading, to move the array between ExtObj and Ext.
 */
using SqlSugar;
using Newtonsoft.Json;

namespace PondDb.Models
{
    [SugarTable("sample")]
    public class SampleModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(IsNullable = true)]
        public int CId { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Kind { get; set; }

        /// <summary>
        /// A yyyyMMddHHmm number from SampleData.GetNode, compared as a plain long in range
        /// queries.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public long Node { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Year { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Month { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Day { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Hour { get; set; }

        [SugarColumn(IsNullable = true)]
        public int Minute { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Ext { get; set; }

        /// <summary>
        /// Not a column; only Ext is stored.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public SampleExt ExtObj { get; set; }

        public void ToObject() 
        {
            // An empty Ext leaves ExtObj unchanged.
            if (!string.IsNullOrEmpty(Ext)) 
            {
                ExtObj = JsonConvert.DeserializeObject<SampleExt>(Ext);
            }
        }

        public void ToExt()
        {
            // A null ExtObj leaves Ext unchanged.
            if (ExtObj != null) 
            {
                Ext = JsonConvert.SerializeObject(ExtObj);
            }
        }
    }


    public class SampleExt 
    {
        public double[] Data { get; set; }
    }
}

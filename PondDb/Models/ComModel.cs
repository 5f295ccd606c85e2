/*
 * Maps the com table and reads the JSON settings kept in its Ext column.
 */
using SqlSugar;
using Newtonsoft.Json;

namespace PondDb.Models
{
    [SugarTable("com")]
    public class ComModel
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(IsNullable = true)]
        public int No { get; set; }

        /// <summary>
        /// Holds one of the ComData.KIND_ values.
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public int Kind { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Com { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Ext { get; set; }

        /// <summary>
        /// An empty or null Ext yields a Delay of 1000. Otherwise Ext is parsed as JSON, and an
        /// object without Delay gives 0.
        /// </summary>
        public CollectorExt GetCollector() 
        {
            if (string.IsNullOrEmpty(Ext)) 
            {
                return new CollectorExt { Delay = 1000 };
            }

            return JsonConvert.DeserializeObject<CollectorExt>(Ext);
        }
    }

    public class CollectorExt 
    {
        public int Delay { get; set; }
    }
}

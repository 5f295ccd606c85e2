/*
 * Maps the pond table and moves its valve list between the JSON Switchs column and the in-memory
 * SwitchList. ToObject must run after reading a row to fill SwitchList. ToData must run before
 * writing so that Switchs reflects it; PondData calls ToData in ToAdd and ToEdit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
using Newtonsoft.Json;

namespace PondDb.Models
{
    [SugarTable("pond")]
    public class PondModel
    {
        public PondModel() 
        {
            // Starts non-null so ToData can run on a newly built pond.
            SwitchList = new List<SwitchValve>();
        }

        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(IsNullable = true)]
        public int No { get; set; }

        [SugarColumn(IsNullable = true)]
        public int SwitchId { get; set; }

        /// <summary>
        /// JsonIgnore keeps this raw string out of JSON made from the pond, which carries
        /// SwitchList instead.
        /// </summary>
        [SugarColumn(IsNullable = true, ColumnDataType = "text")]
        [JsonIgnore]
        public string Switchs { get; set; }

        /// <summary>
        /// 血的教训，忘记设为忽略字段 会触发非法操作
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public List<SwitchValve> SwitchList { get; set; }

        public void ToObject() 
        {

            if (string.IsNullOrEmpty(Switchs))
            {
                SwitchList = new List<SwitchValve>();
            }
            else
            {
                SwitchList = JsonConvert.DeserializeObject<List<SwitchValve>>(Switchs);
            }

            // Pads to 30 entries numbered on from the current count. For example, 4 stored entries
            // give needAdd 26 and new Num values 5 to 30, while lists of 30 or more are left
            // alone.
            if (SwitchList.Count < 30) 
            {
                int needAdd = 30 - SwitchList.Count;

                int firstNum = SwitchList.Count + 1;

                for (int i = 0; i < needAdd; i++) 
                {
                    SwitchList.Add(new SwitchValve { Num = firstNum + i });
                }
            }

            
        }



        /// <summary>
        /// An empty list stores null; otherwise the whole list is saved, padding from ToObject
        /// included.
        /// </summary>
        public void ToData() 
        {

            if (SwitchList.Count > 0)
            {
                Switchs = JsonConvert.SerializeObject(SwitchList);
            }
            else
            {
                Switchs = null;
            }
        }
        
    }


    /// <summary>
    /// One valve entry in SwitchList, identified by Num.
    /// </summary>
    public class SwitchValve 
    {
        public int Num { get; set; }

        public string Tip { get; set; }

        public bool Show { get; set; }
    }
}

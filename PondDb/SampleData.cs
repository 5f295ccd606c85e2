/*
 * Stores and reads per-minute sample rows for one collector, with time encoded as a yyyyMMddHHmm
 * node number from GetNode. ToAdd splits the node into date parts and serializes the values.
 * GetListByCid reads a node range and parses the values back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
using PondDb.Models;

namespace PondDb
{
    public class SampleData : DataBase
    {
        /// <summary>
        /// start is inclusive and end exclusive. Rows are fetched by Id descending and then
        /// reversed, so the list comes back in ascending Id order with ExtObj filled.
        /// </summary>
        public static List<SampleModel> GetListByCid(int cid, long start, long end)
        {
            var db = GetDb();
            var data = db.Queryable<SampleModel>()
                .Where(t => cid == t.CId)
                .OrderBy(t => t.Id, OrderByType.Desc)
                .Where(t => t.Node >= start && t.Node < end)
                .ToList();


            foreach (var row in data)
            {
                row.ToObject();
            }
            data.Reverse();

            return data;
        }

        public static void ToAdd(int cid, int kind, long node, double[] data)
        {
            var db = GetDb();

            // node needs the 12 digits GetNode produces. Digits 1-4 give Year, 5-6 Month, 7-8 Day,
            // 9-10 Hour and 11-12 Minute; a shorter number makes Substring throw.
            var model = new SampleModel
            {
                CId = cid,
                Kind = kind,
                Node = node,
                Year = int.Parse(node.ToString().Substring(0, 4)),
                Month = int.Parse(node.ToString().Substring(4, 2)),
                Day = int.Parse(node.ToString().Substring(6, 2)),
                Hour = int.Parse(node.ToString().Substring(8, 2)),
                Minute = int.Parse(node.ToString().Substring(10, 2)),
                ExtObj = new SampleExt{
                    Data = data
                }
            };

            model.ToExt();
            db.Insertable(model).ExecuteCommand();
        }
        /// <summary>
        /// Uses local time and drops seconds, so calls within the same minute return the same node.
        /// </summary>
        public static long GetNode()
        {
            return long.Parse(DateTime.Now.ToString("yyyyMMddHHmm"));
        }

        public static long GetNode(DateTime time)
        {
            return long.Parse(time.ToString("yyyyMMddHHmm"));
        }
    }
}

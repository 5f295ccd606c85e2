/*
 * Reads and writes the com table, where each row's Kind is one of the KIND_ constants below.
 * Callers use IsNoExist to keep each row's No distinct. Deleting a switch-kind row also clears the
 * SwitchId of every pond bound to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PondDb.Models;
using SqlSugar;

namespace PondDb
{
    public class ComData : DataBase
    {
        public const int KIND_CTRL = 0;
        public const int KIND_COL = 1;
        public const int KIND_SWITCH = 2;
        

        /// <summary>
        /// Any negative kind, the default -1 included, returns all rows; results are sorted by the
        /// No column either way.
        /// </summary>
        public static List<ComModel> GetList(int kind = -1) 
        {
            var db = GetDb();

            if (kind > -1)
            {
                return db.Queryable<ComModel>().Where(s => s.Kind == kind).OrderBy("No").ToList();
            }
            else
            {
                return db.Queryable<ComModel>().OrderBy("No").ToList();
            }
        }

        /// <summary>
        /// True when some other row, with an Id different from id, already uses no. Passing the
        /// row's own id lets an edit keep its current number without a false clash.
        /// </summary>
        public static bool IsNoExist(int id, int no)
        {
            return GetDb().Queryable<ComModel>().Where(t => t.Id != id).Where(t => t.No == no).Count() > 0;
        }

        public static void ToAdd(ComModel data)
        {
            var db = GetDb();
            db.Insertable(data).ExecuteCommand();
        }

        public static void ToEdit(ComModel data)
        {
            var db = GetDb();
            db.Updateable(data).ExecuteCommand();
        }

        public static void ToDelete(int id)
        {
            var db = GetDb();
            db.Deleteable<ComModel>().Where(t => t.Id == id).ExecuteCommand();
        }

        /// <summary>
        /// The delete and the pond update run as two separate commands, each on its own
        /// auto-closing connection.
        /// </summary>
        public static void ToDeleteSwitch(int id)
        {
            var db = GetDb();
            // 删除开关
            db.Deleteable<ComModel>().Where(t => t.Id == id).ExecuteCommand();
            // 解除养殖池绑定
            db.Updateable<PondModel>().Where(t => t.SwitchId == id).SetColumns(t => new PondModel { SwitchId = 0}).ExecuteCommand();
        }

        /// <summary>
        /// Returns true for every id.
        /// </summary>
        public static bool CanDel(int id) 
        {
            return true;
        }
    }
}

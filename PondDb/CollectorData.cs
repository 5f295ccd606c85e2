/*
 * Static queries and writes for the collector table, each opening a fresh client through GetDb and
 * running one SqlSugar command. Rows are picked by pond, by com or by the automatic-switch
 * settings. Edits and deletes match on the primary key Id.
 */
using System.Collections.Generic;
using System.Linq;
using PondDb.Models;
using SqlSugar;

namespace PondDb
{
    public class CollectorData : DataBase
    {
        /// <summary>
        /// Values stored in CollectorModel.Kind, numbered from 0. Upgrade gives default notice
        /// limits only to kinds 0 to 5, KIND_TEMP through KIND_O2.
        /// </summary>
        public const int KIND_TEMP  = 0;
        public const int KIND_PH    = 1;
        public const int KIND_NH    = 2;
        public const int KIND_DEEP  = 3;
        public const int KIND_YH    = 4;
        public const int KIND_O2    = 5;
        public const int KIND_PS    = 6;
        public const int KIND_RC    = 7;
        public const int KIND_FLOW  = 8;
        public const int KIND_O22   = 9;
        public const int KIND_FLOW2 = 10;
        public const int KIND_LL    = 11;
        public const int KIND_YH2   = 12;
        public const int KIND_NH2   = 13;
        public const int KIND_YH3   = 14;
        public const int KIND_NH3   = 15;
        public const int KIND_O23   = 16;
        public const int KIND_WL    = 17;
        public const int KIND_PH2   = 18;

        /// <summary>
        /// A pondId of 0 or less returns every collector; any positive value keeps only rows whose
        /// PondId matches.
        /// </summary>
        public static List<CollectorModel> GetList(int pondId = 0) 
        {
            var db = GetDb();
            if (pondId > 0)
            {
                return db.Queryable<CollectorModel>().Where(t => t.PondId == pondId).ToList();
            }
            else
            {
                return db.Queryable<CollectorModel>().ToList();
            }
        }

        public static List<CollectorModel> GetListByCom(int comId) 
        {
            var db = GetDb();
            return db.Queryable<CollectorModel>().Where(t => t.ComId == comId).ToList();
        }

        /// <summary>
        /// The three Where calls combine with AND, so a row with AutoSwitch 1 but ValveNum 0 is
        /// left out.
        /// </summary>
        public static List<CollectorModel> GetAutoSwitch() 
        {
            var db = GetDb();
            return db.Queryable<CollectorModel>()
                .Where(t => t.AutoSwitch == 1)
                .Where(t => t.SwitchId > 0)
                .Where(t => t.ValveNum > 0)
                .ToList();
        }

        public static void ToAdd(CollectorModel data)
        {
            var db = GetDb();
            db.Insertable(data).ExecuteCommand();
        }

        public static void ToEdit(CollectorModel data)
        {
            var db = GetDb();
            // Updates the row whose Id equals data.Id, writing every mapped column from the
            // object.
            db.Updateable(data).ExecuteCommand();
        }

        public static void ToDelete(int id)
        {
            var db = GetDb();
            // An id with no row deletes nothing.
            db.Deleteable<CollectorModel>().Where(t => t.Id == id).ExecuteCommand();
        }
    }
}

/*
 * Pond table access. Lists come back ordered by No with SwitchList filled, and writes serialize
 * SwitchList into Switchs first. CanDel and IsNoExist back checks before delete and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
using PondDb.Models;

namespace PondDb
{
    public class PondData : DataBase
    {
        public static List<PondModel> GetList() 
        {
            var db = GetDb();
            var list = db.Queryable<PondModel>().OrderBy("No").ToList();
            foreach (var row in list) 
            {
                row.ToObject();
            }

            return list;
        }

        /// <summary>
        /// Returns the row without ToObject, so SwitchList is not filled from Switchs. ToEdit
        /// rebuilds Switchs from SwitchList, so a row from here needs ToObject before editing.
        /// </summary>
        public static PondModel GetOne(int id) 
        {
            var db = GetDb();
            return db.Queryable<PondModel>().Where(t => t.Id == id).First();
        }

        /// <summary>
        /// True when a pond other than id already has this No.
        /// </summary>
        public static bool IsNoExist(int id, int no)
        {
            return GetDb().Queryable<PondModel>().Where(t => t.Id != id).Where(t => t.No == no).Count() > 0;
        }

        public static int ToAdd(PondModel data)
        {
            var db = GetDb();
            data.ToData();
            // Returns the Id the database assigned.
            return db.Insertable(data).ExecuteReturnIdentity();
        }

        public static void ToEdit(PondModel data)
        {
            var db = GetDb();
            data.ToData();
            db.Updateable(data).ExecuteCommand();
        }

        /// <summary>
        /// Does not consult CanDel, and collectors still holding this PondId stay as they are.
        /// </summary>
        public static void ToDelete(int id)
        {
            var db = GetDb();
            db.Deleteable<PondModel>().Where(t => t.Id == id).ExecuteCommand();
        }

        public static bool CanDel(int id) 
        {
            var db = GetDb();
            // True only when no collector has this PondId.
            return db.Queryable<CollectorModel>().Where(t => t.PondId == id).Count() == 0;
        }
    }
}

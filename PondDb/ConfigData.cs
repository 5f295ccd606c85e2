/*
 * Key/value settings in the config table, one row per key since Key is the primary key; values are
 * stored as strings and handed out as objects. Init seeds a new database, and AddOne adds a
 * missing key without touching existing ones. UpdateValue rewrites only keys that already have a
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PondDb.Models;
using SqlSugar;

namespace PondDb
{
    public class ConfigData : DataBase
    {
        /// <summary>
        /// Keys of the config rows; DB_VERSION holds the schema version that DataManager.Upgrade
        /// compares with VERSION_NO.
        /// </summary>
        public const string DB_VERSION = "DB_VERSION";
        public const string NET_USERNAME = "NET_USERNAME";
        public const string NET_PASSWORD = "NET_PASSWORD";
        public const string SETTING_PWD = "SETTING_PWD";
        public const string AUTH_DATA = "AUTH_DATA";

        /// <summary>
        /// Run only for a freshly created file. DB_VERSION is written as VERSION_NO, so Upgrade
        /// finds no step to run, and inserting these rows again would repeat primary keys already
        /// stored.
        /// </summary>
        public static void Init() 
        {
            var data = new List<ConfigModel>();
            data.Add(new ConfigModel { Key = DB_VERSION, Value = DataManager.VERSION_NO.ToString() });
            data.Add(new ConfigModel { Key = NET_USERNAME, Value = "" });
            data.Add(new ConfigModel { Key = NET_PASSWORD, Value = "" });
            data.Add(new ConfigModel { Key = SETTING_PWD, Value = "13579" });
            data.Add(new ConfigModel { Key = AUTH_DATA, Value = "" });

            var db = GetDb();
            db.Insertable(data).ExecuteCommand();
        }

        public static string GetOne(string key)
        {
            var db = GetDb();

            return db.Queryable<ConfigModel>().Where(it => it.Key == key).First().Value.ToString();
        }

        /// <summary>
        /// An existing value is left as it is, so Upgrade can call this on every start without
        /// overwriting settings.
        /// </summary>
        public static void AddOne(string key, string def)
        {
            var db = GetDb();

            var one = db.Queryable<ConfigModel>().Where(it => it.Key == key).First();
            if (one == null)
            {
                db.Insertable(new ConfigModel { Key = key, Value = def }).ExecuteCommand();
            }
        }

        public static Dictionary<string, object> GetAll()
        {
            var db = GetDb();
            return db.Queryable<ConfigModel>().ToDictionary(it => it.Key, it => (object)it.Value);
        }

        /// <summary>
        /// Keys with no stored row are simply absent from the returned dictionary.
        /// </summary>
        public static Dictionary<string, object> GetByKeys(List<string> keys)
        {
            var db = GetDb();
            return db.Queryable<ConfigModel>().Where(t => keys.Contains(t.Key)).ToDictionary(it => it.Key, it => (object)it.Value);
        }

        /// <summary>
        /// Each entry updates the row with the same Key. Keys not yet stored match no row and are
        /// not inserted, so they need AddOne first. A null value throws in ToString before anything
        /// is written.
        /// </summary>
        public static void UpdateValue(Dictionary<string, object> data) 
        {
            var db = GetDb();
            var list = new List<ConfigModel>();
            foreach (var kv in data)
            {
                list.Add(new ConfigModel { Key = kv.Key, Value = kv.Value.ToString() });
            }
            db.Updateable(list).ExecuteCommand();
        }

        /// <summary>
        /// Same rule as the dictionary overload, for one key.
        /// </summary>
        public static void UpdateValue(string key, object value) 
        {
            var db = GetDb();
            var one = new ConfigModel { Key = key, Value = value.ToString() };
            db.Updateable(one).ExecuteCommand();
        }
    }
}

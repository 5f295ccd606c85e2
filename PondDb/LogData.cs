/*
 * Appends one row to the log table per call, stamped with the local time at the moment of writing.
 */
using System;
using PondDb.Models;
using SqlSugar;

namespace PondDb
{
    public class LogData : DataBase
    {
        /// <summary>
        /// Values meant for LogModel.Group.
        /// </summary>
        public const string GROUP_USER = "USER";
        public const string GROUP_AUTO = "AUTO";

        
        public static void Add(string group, string text, string ext)
        {
            var db = GetDb();
            db.Insertable(new LogModel { 
                Group = group,
                CreateTime = DateTime.Now,
                Text = text,
                Ext = ext
            }).ExecuteCommand();
        }
    }
}

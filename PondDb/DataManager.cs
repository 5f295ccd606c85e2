/*
 * Opens or creates pond.db beside the program, syncs its tables to the model classes and brings
 * stored settings and rows up to VERSION_NO. InitDatabase must run before the data classes are
 * used. It checks whether the file existed, creates tables, seeds config only for a new file, then
 * calls Upgrade. Every GetDb call builds a new SqlSugarClient with auto-closing connections, so no
 * connection is held between commands.
 */
using System;
using System.Linq;
using System.IO;

using SqlSugar;

using PondDb.Models;

namespace PondDb
{
    /// <summary>
    /// Opens the SQLite file and moves its schema and data to VERSION_NO.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Must equal the highest step in Upgrade. ConfigData.Init writes it for new files, so
        /// those skip every step.
        /// </summary>
        public const int VERSION_NO = 5;

        /// <summary>
        /// Built from the program's base directory, so the database lives beside the executable.
        /// </summary>
        public static string Filename = AppDomain.CurrentDomain.BaseDirectory + "pond.db";
        public static string ConnectString = "Data Source = " + Filename + "; Version=3;";


        //静态方法创建数据库和表操作，建议放到启动主程序
        public static void InitDatabase()
        {
            var hasDatabase = true;
            // Checked before any client opens the file, because opening a SQLite file creates it
            // and a later check would always find it.
            if (!File.Exists(Filename))
            {
                hasDatabase = false;
            }

            var db = new SqlSugarClient(new ConnectionConfig() { ConnectionString = ConnectString, DbType = DbType.Sqlite, IsAutoCloseConnection = true, InitKeyType = InitKeyType.Attribute });
            //创建表，不存在则创建，存在的表结构发生变化就更改，更改会有字段类型校验，但长度只增不减
            db.CodeFirst.InitTables(
                typeof(ConfigModel),
                typeof(ComModel),
                typeof(PondModel),
                typeof(CollectorModel),
                typeof(TaskModel),
                typeof(LogModel),
                typeof(SampleModel));


            // Only a new file gets the seeded config rows; an existing one keeps its values and
            // relies on Upgrade to add missing keys.
            if (!hasDatabase)
            {
                ConfigData.Init();
            }

            Upgrade();
        }

        /// <summary>
        /// Each ver &lt; N block runs once. A database at version 1 runs every step in order, then
        /// the stored version is set to VERSION_NO.
        /// </summary>
        public static void Upgrade() 
        {
            var db = GetDb();
            // A missing DB_VERSION row is treated as version 1 and stored as such, so every step
            // runs.
            var version = db.Queryable<ConfigModel>().Where(it => it.Key == ConfigData.DB_VERSION).First();

            int ver = 1;

            if (version == null)
            {
                ConfigData.AddOne(ConfigData.DB_VERSION, ver.ToString());
            }
            else 
            {
                // int.Parse throws if the stored value is not a whole number.
                ver = int.Parse(version.Value.ToString());
            }

            if (ver < 2)
            {
                // 1 -> 2 的升级
                ConfigData.AddOne(ConfigData.NET_USERNAME, "");
                ConfigData.AddOne(ConfigData.NET_PASSWORD, "");

                // Every collector gets NoticeStatus 1 and gap 10. Kinds 0 to 5 also get fixed high
                // and low limits, while other kinds keep theirs. For example, a KIND_PH row ends
                // with NoticeHigh 9 and NoticeLow 7.5.
                var cols = CollectorData.GetList(0);
                foreach (var col in cols)
                {
                    col.NoticeStatus = 1;
                    col.NoticeGap = 10;

                    if (col.Kind == CollectorData.KIND_TEMP)
                    {
                        col.NoticeHigh = 25;
                        col.NoticeLow = 20;
                    }
                    else if (col.Kind == CollectorData.KIND_PH)
                    {
                        col.NoticeHigh = 9;
                        col.NoticeLow = 7.5;
                    }
                    else if (col.Kind == CollectorData.KIND_NH)
                    {
                        col.NoticeHigh = 0.2;
                        col.NoticeLow = 0;
                    }
                    else if (col.Kind == CollectorData.KIND_DEEP)
                    {
                        col.NoticeHigh = 1.5;
                        col.NoticeLow = 1.2;
                    }
                    else if (col.Kind == CollectorData.KIND_YH)
                    {
                        col.NoticeHigh = 0.5;
                        col.NoticeLow = 0;
                    }
                    else if (col.Kind == CollectorData.KIND_O2)
                    {
                        col.NoticeHigh = 12;
                        col.NoticeLow = 9d;
                    }

                    db.Updateable(col).ExecuteCommand();
                }
            }

            if (ver < 3)
            {
                // Moves every task, whatever its current PondId, to pond 1.
                db.Updateable<TaskModel>().Where(t => true).SetColumns(t => new TaskModel { PondId = 1 }).ExecuteCommand();
            }

            if (ver < 4)
            {
                ConfigData.AddOne(ConfigData.SETTING_PWD, "13579");
            }

            if (ver < 5)
            { 
                ConfigData.AddOne(ConfigData.AUTH_DATA, "");
            }

            // 设置
            if (ver != VERSION_NO)
            {
                ConfigData.UpdateValue(ConfigData.DB_VERSION, VERSION_NO.ToString());
            }
        }



        /// <summary>
        /// 获取数据库操作对象
        /// </summary>
        /// <returns></returns>
        public static SqlSugarClient GetDb()
        {
            // Returns a new client per call; IsAutoCloseConnection closes the connection after
            // each command.
            return new SqlSugarClient(new ConnectionConfig() { ConnectionString = ConnectString, DbType = DbType.Sqlite, IsAutoCloseConnection = true });
        }
    }
}

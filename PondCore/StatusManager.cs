using PondDb;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PondCore
{
    /// <summary>
    /// Uploads the ponds, tasks, devices and settings to the cloud with the network account, each
    /// on its own background thread, since the callers are UI handlers.
    /// </summary>
    public class StatusManager
    {
        private static bool mChangeAccount = true;
        private static string mUsername;
        private static string mPassword;

        public static void UploadPond()
        {
            upload("pond", () => PondData.GetList());
        }

        public static void UploadTask()
        {
            upload("task", () => TaskData.GetAll());
        }

        public static void UploadCom()
        {
            upload("com", () => ComData.GetList());
        }

        public static void UploadConfig()
        {
            upload("config", () => ConfigData.GetByKeys(new List<string>() { ConfigData.SETTING_PWD }));
        }

        /// <summary>
        /// Asks the next upload to reread the account details.
        /// </summary>
        public static void ChangeAccount()
        {
            mChangeAccount = true;
        }

        /// <summary>
        /// The kind's name, empty for an unknown kind.
        /// </summary>
        public static string GetCollectorKind(int kind, bool isName)
        {
            if (!KindManager.Kinds.ContainsKey(kind))
            {
                return string.Empty;
            }
            return KindManager.Kinds[kind].GetName(isName);
        }

        private static void upload(string name, Func<object> data)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    lock (typeof(StatusManager))
                    {
                        if (mChangeAccount)
                        {
                            mUsername = ConfigData.GetOne(ConfigData.NET_USERNAME);
                            mPassword = ConfigData.GetOne(ConfigData.NET_PASSWORD);
                            mChangeAccount = false;
                        }
                    }
                    NetApi.Upload(mUsername, mPassword, name, data());
                }
                catch (Exception) { }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}

using Newtonsoft.Json;
using PondDb;
using System;
using System.Threading;

namespace PondCore
{
    /// <summary>
    /// The licence check. The licence is the cloud's answer for the account, kept in the
    /// AUTH_DATA setting so that it holds offline. It is asked for at start and again after a
    /// change of account; a refusal clears it, an unreachable service keeps it. The checks read
    /// cached values, since they are called every second or faster.
    /// </summary>
    public class AuthManager
    {
        /// <summary>
        /// The licence as the cloud sends it.
        /// </summary>
        public class AuthData
        {
            public string Username { get; set; }

            public bool Use { get; set; }

            public DateTime Expire { get; set; }
        }

        private static string mUsername;
        private static AuthData mAuth;

        public static bool HasAccount
        {
            get { return !string.IsNullOrEmpty(mUsername); }
        }

        public static bool IsMatch
        {
            get { return mAuth != null && mAuth.Username == mUsername; }
        }

        public static bool IsUse
        {
            get { return mAuth != null && mAuth.Use; }
        }

        public static bool IsDate
        {
            get { return mAuth != null && DateTime.Now.Date <= mAuth.Expire.Date; }
        }

        public static bool IsAuth()
        {
            return HasAccount && IsMatch && IsUse && IsDate;
        }

        /// <summary>
        /// Reads the account and the stored licence, then asks the cloud off the caller's thread.
        /// </summary>
        public static void ChangeAccount()
        {
            lock (typeof(AuthManager))
            {
                mUsername = ConfigData.GetOne(ConfigData.NET_USERNAME);
                mAuth = parse(ConfigData.GetOne(ConfigData.AUTH_DATA));
            }
            var thread = new Thread(check);
            thread.IsBackground = true;
            thread.Start();
        }

        private static void check()
        {
            try
            {
                string licence;
                int state = NetApi.GetAuth(mUsername, ConfigData.GetOne(ConfigData.NET_PASSWORD), out licence);
                // No answer or a fault of the service keeps the stored licence.
                if (state == 0 || state >= 500)
                {
                    return;
                }
                if (state != 200 || parse(licence) == null)
                {
                    licence = "";
                }
                lock (typeof(AuthManager))
                {
                    ConfigData.UpdateValue(ConfigData.AUTH_DATA, licence);
                    mAuth = parse(licence);
                }
            }
            catch (Exception) { }
        }

        private static AuthData parse(string licence)
        {
            try
            {
                return string.IsNullOrEmpty(licence) ? null : JsonConvert.DeserializeObject<AuthData>(licence);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

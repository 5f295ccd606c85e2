using PondDb;

namespace PondCore
{
    /// <summary>
    /// Starts and stops the core: database, devices, gathering, timed jobs and the licence.
    /// </summary>
    public class CoreManager
    {
        public const string VERSION = "1.0.5";

        public static void Init()
        {
            DataManager.InitDatabase();
        }

        public static void Start()
        {
            DeviceManager.UpdateCom();
            GatherManager.Start();
            TaskManager.Start();
            AuthManager.ChangeAccount();
        }

        public static void Stop()
        {
            TaskManager.Stop();
            GatherManager.Stop();
            DeviceManager.Close();
        }
    }
}

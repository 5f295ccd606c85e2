using PondDb;
using PondDevice;
using System.Collections.Generic;

namespace PondCore
{
    /// <summary>
    /// The open devices, keyed by ComModel.Id: kind 0 pond controllers, 1 collector lines, 2 valve
    /// boxes. UpdateCom swaps in new dictionaries, so a reader holding the old one is not broken.
    /// </summary>
    public class DeviceManager
    {
        private static Dictionary<int, CollectorV1> mCollectors = new Dictionary<int, CollectorV1>();
        private static Dictionary<int, PondV1> mPonds = new Dictionary<int, PondV1>();
        private static Dictionary<int, Tank> mTanks = new Dictionary<int, Tank>();

        public static Dictionary<int, CollectorV1> Collectors
        {
            get { return mCollectors; }
        }

        public static Dictionary<int, PondV1> Ponds
        {
            get { return mPonds; }
        }

        public static Dictionary<int, Tank> Tanks
        {
            get { return mTanks; }
        }

        /// <summary>
        /// Closes every port, then opens the stored devices again.
        /// </summary>
        public static void UpdateCom()
        {
            lock (typeof(DeviceManager))
            {
                Close();
                var collectors = new Dictionary<int, CollectorV1>();
                var ponds = new Dictionary<int, PondV1>();
                var tanks = new Dictionary<int, Tank>();
                foreach (var com in ComData.GetList())
                {
                    if (com.Kind == ComData.KIND_COL)
                    {
                        var col = new CollectorV1();
                        col.Open(com.Com);
                        collectors[com.Id] = col;
                    }
                    else if (com.Kind == ComData.KIND_CTRL)
                    {
                        var pond = new PondV1();
                        pond.Open(com.Com);
                        ponds[com.Id] = pond;
                    }
                    else if (com.Kind == ComData.KIND_SWITCH)
                    {
                        var tank = new Tank { No = com.No };
                        tank.Open(com.Com);
                        tanks[com.Id] = tank;
                    }
                }
                mCollectors = collectors;
                mPonds = ponds;
                mTanks = tanks;
            }
        }

        /// <summary>
        /// Each port closes under its device's lock, so no exchange is cut off halfway.
        /// </summary>
        public static void Close()
        {
            foreach (var col in mCollectors.Values)
                lock (col) col.Close();
            foreach (var pond in mPonds.Values)
                lock (pond) pond.Close();
            foreach (var tank in mTanks.Values)
                lock (tank) tank.Close();
        }
    }
}

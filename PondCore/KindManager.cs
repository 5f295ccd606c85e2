using PondCore.Kind;
using System.Collections.Generic;

namespace PondCore
{
    /// <summary>
    /// Maps the stored probe kind (CollectorData.KIND_*) to the IKind that reads and names it.
    /// </summary>
    public class KindManager
    {
        private static Dictionary<int, IKind> mKinds = new Dictionary<int, IKind>()
        {
            { 0, new TempKind() },
            { 1, new PHKind() },
            { 2, new NHKind() },
            { 3, new DeepKind() },
            { 4, new YHKind() },
            { 5, new O2Kind() },
            { 6, new PSKind() },
            { 7, new RCKind() },
            { 8, new FlowKind() },
            { 9, new O22Kind() },
            { 10, new Flow2Kind() },
            { 11, new LLKind() },
            { 12, new YH2Kind() },
            { 13, new NH2Kind() },
            { 14, new YH3Kind() },
            { 15, new NH3Kind() },
            { 16, new O23Kind() },
            { 17, new WLKind() },
            { 18, new PH2Kind() },
            { 19, new NYHKind() }
        };

        public static Dictionary<int, IKind> Kinds
        {
            get { return mKinds; }
        }

        /// <summary>
        /// The four water-level kinds, whose probes may drive a valve.
        /// </summary>
        public static bool IsWaterLevel(int kind)
        {
            return kind == 3 || kind == 6 || kind == 11 || kind == 17;
        }
    }
}

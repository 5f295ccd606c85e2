using PondCore.Kind;
using PondDb;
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
            { CollectorData.KIND_TEMP, new TempKind() },
            { CollectorData.KIND_PH, new PHKind() },
            { CollectorData.KIND_NH, new NHKind() },
            { CollectorData.KIND_DEEP, new DeepKind() },
            { CollectorData.KIND_YH, new YHKind() },
            { CollectorData.KIND_O2, new O2Kind() },
            { CollectorData.KIND_PS, new PSKind() },
            { CollectorData.KIND_RC, new RCKind() },
            { CollectorData.KIND_FLOW, new FlowKind() },
            { CollectorData.KIND_O22, new O22Kind() },
            { CollectorData.KIND_FLOW2, new Flow2Kind() },
            { CollectorData.KIND_LL, new LLKind() },
            { CollectorData.KIND_YH2, new YH2Kind() },
            { CollectorData.KIND_NH2, new NH2Kind() },
            { CollectorData.KIND_YH3, new YH3Kind() },
            { CollectorData.KIND_NH3, new NH3Kind() },
            { CollectorData.KIND_O23, new O23Kind() },
            { CollectorData.KIND_WL, new WLKind() },
            { CollectorData.KIND_PH2, new PH2Kind() },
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
            return kind == CollectorData.KIND_DEEP || kind == CollectorData.KIND_PS || kind == CollectorData.KIND_LL || kind == CollectorData.KIND_WL;
        }
    }
}

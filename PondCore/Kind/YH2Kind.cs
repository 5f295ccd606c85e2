/*
 * Reads through collector comId's GetYH2 with Addr and the record's Fix, whereas YHKind and
 * YH3Kind pass Addr alone. The label is suffixed when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class YH2Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetYH2(data.Addr, data.Fix);
        }

        public string GetName(bool isName)
        {
            var name = "亚硝酸";
            if (isName)
            {
                name += "-迈德施";
            }
            return name;
        }
    }
}

/*
 * Reads through collector comId's GetFlow with Addr alone. Its label matches Flow2Kind's and
 * differs only in the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class FlowKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetFlow(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "流量";
            if (isName)
            {
                name += "-美仪";
            }
            return name;
        }
    }
}

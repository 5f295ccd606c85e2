/*
 * Reads through collector comId's GetFlow2 with Addr alone. Its base label is FlowKind's; the two
 * differ only in the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class Flow2Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetFlow2(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "流量";
            if (isName)
            {
                name += "-丰控";
            }
            return name;
        }
    }
}

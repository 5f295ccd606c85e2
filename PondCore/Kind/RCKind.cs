/*
 * Reads through collector comId's GetRC with Addr alone. GetName returns a label no other kind
 * here uses, suffixed only when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class RCKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetRC(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "余氯";
            if (isName)
            {
                name += "-迈德施";
            }
            return name;
        }
    }
}

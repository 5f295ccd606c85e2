/*
 * Reads through collector comId's GetTemp with Addr alone. GetName returns a label no other kind
 * here uses, suffixed only when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class TempKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetTemp(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "温度";
            if (isName)
            {
                name += "-威盟士";
            }
            return name;
        }
    }
}

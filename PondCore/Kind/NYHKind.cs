/*
 * Reads through collector comId's GetNYH with Addr alone. GetName returns a label used by no other
 * kind here, suffixed only when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class NYHKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetNYH(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "氨氮硝氮";
            if (isName)
            {
                name += "-迈德施";
            }
            return name;
        }
    }
}

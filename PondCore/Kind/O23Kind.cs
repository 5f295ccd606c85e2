/*
 * Reads through collector comId's GetO23 with Addr alone. It shares its base label with O2Kind and
 * O22Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class O23Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetO23(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "溶氧";
            if (isName)
            {
                name += "-迈德施";
            }
            return name;
        }
    }
}

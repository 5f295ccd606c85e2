/*
 * Reads through collector comId's GetO2 with Addr alone. It shares its base label with O22Kind and
 * O23Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class O2Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetO2(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "溶氧";
            if (isName)
            {
                name += "-威盟士";
            }
            return name;
        }
    }
}

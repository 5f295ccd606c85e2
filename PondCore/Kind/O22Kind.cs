/*
 * Reads through collector comId's GetO22 with Addr alone. It shares its base label with O2Kind and
 * O23Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class O22Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetO22(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "溶氧";
            if (isName)
            {
                name += "-虹润";
            }
            return name;
        }
    }
}

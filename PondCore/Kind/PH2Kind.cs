/*
 * Reads through collector comId's GetPH2 with Addr alone. It shares the "PH" label with PHKind,
 * and the two differ only in the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class PH2Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetPH2(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "PH";
            if (isName)
            {
                name += "-迈德施";
            }
            return name;
        }
    }
}

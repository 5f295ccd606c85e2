/*
 * Reads through collector comId's GetPH with Addr alone. It shares the "PH" label with PH2Kind,
 * and the two differ only in the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class PHKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetPH(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "PH";
            if (isName)
            {
                name += "-虹润";
            }
            return name;
        }
    }
}

/*
 * Reads through collector comId's GetNH3 with Addr alone. It shares its base label with NHKind and
 * NH2Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class NH3Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetNH3(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "氨氮";
            if (isName)
            {
                name += "-森诺物联";
            }
            return name;
        }
    }
}

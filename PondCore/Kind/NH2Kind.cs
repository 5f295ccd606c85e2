/*
 * Reads through collector comId's GetNH2 with Addr alone. It shares its base label with NHKind and
 * NH3Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class NH2Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetNH2(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "氨氮";
            if (isName)
            {
                name += "-迈德施";
            }
            return name;
        }
    }
}

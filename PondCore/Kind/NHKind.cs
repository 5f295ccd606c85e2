/*
 * Reads through collector comId's GetNH with Addr alone. It shares its base label with NH2Kind and
 * NH3Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class NHKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetNH(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "氨氮";
            if (isName)
            {
                name += "-威盟士";
            }
            return name;
        }
    }
}

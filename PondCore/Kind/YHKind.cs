/*
 * Reads through collector comId's GetYH with Addr alone. It shares its base label with YH2Kind and
 * YH3Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class YHKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetYH(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "亚硝酸";
            if (isName)
            {
                name += "-威盟士";
            }
            return name;
        }
    }
}

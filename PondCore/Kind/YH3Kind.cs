/*
 * Reads through collector comId's GetYH3 with Addr alone. It shares its base label with YHKind and
 * YH2Kind, told apart by the suffix added when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class YH3Kind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetYH3(data.Addr);
        }

        public string GetName(bool isName)
        {
            var name = "亚硝酸";
            if (isName)
            {
                name += "-森诺物联";
            }
            return name;
        }
    }
}

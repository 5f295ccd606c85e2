/*
 * Reads through collector comId's GetWL with Addr and Offset. It shares its base label with
 * DeepKind, LLKind and PSKind; the suffix added when isName is true tells them apart.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class WLKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetWL(data.Addr, data.Offset);
        }

        public string GetName(bool isName)
        {
            var name = "水位";
            if (isName)
            {
                name += "-迈德施";
            }
            return name;
        }
    }
}

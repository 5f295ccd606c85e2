/*
 * Reads through collector comId's GetPS with Addr and Offset. It shares its base label with
 * DeepKind, LLKind and WLKind; the suffix added when isName is true tells them apart.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class PSKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetPS(data.Addr, data.Offset);
        }

        public string GetName(bool isName)
        {
            var name = "水位";
            if (isName)
            {
                name += "-山自仪";
            }
            return name;
        }
    }
}

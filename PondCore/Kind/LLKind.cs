/*
 * Reads through collector comId's GetLL with Addr and Offset. It shares its base label with
 * DeepKind, PSKind and WLKind; the suffix added when isName is true tells them apart.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class LLKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetLL(data.Addr, data.Offset);
        }

        public string GetName(bool isName)
        {
            var name = "水位";
            if (isName)
            {
                name += "-华电";
            }
            return name;
        }
    }
}

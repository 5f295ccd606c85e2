/*
 * Reads through collector comId's GetDeep with Addr and Offset. GetName returns a fixed label,
 * suffixed only when isName is true.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public class DeepKind : IKind
    {
        public void GetData(int comId, CollectorModel data)
        {
            DeviceManager.Collectors[comId].GetDeep(data.Addr, data.Offset);
        }

        public string GetName(bool isName)
        {
            var name = "水位";
            if (isName)
            {
                name += "威盟士";
            }
            return name;
        }
    }
}

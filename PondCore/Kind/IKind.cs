/*
 * Contract for sensor kinds: a display label and a collector read.
 */
using PondDb.Models;

namespace PondCore.Kind
{
    public interface IKind
    {
        string GetName(bool isName);
        void GetData(int comId, CollectorModel data);
    }
}

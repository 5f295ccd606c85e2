/*
 * Gives every data class one GetDb, which returns a new client from DataManager.
 */
using SqlSugar;

namespace PondDb
{
    public class DataBase
    {

        protected static SqlSugarClient GetDb() 
        {
            return DataManager.GetDb();
        }
    }
}

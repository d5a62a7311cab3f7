/*
 * Passes its name and id unchanged to the DatabaseObject base constructor.
 */
namespace MELROLIX.Core.db.mssql.comparison
{
    public class UserTable : DatabaseObject
    {
        public UserTable(string name, int id) : base(name, id)
        {
        }
    }
}

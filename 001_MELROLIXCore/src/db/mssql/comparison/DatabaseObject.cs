namespace MELROLIX.Core.db.mssql.comparison
{
    /// <summary>
    /// A database object compared by name and id; UserTable is one.
    /// </summary>
    public class DatabaseObject
    {
        public string Name { get; private set; }
        public int ID { get; private set; }

        public DatabaseObject(string name, int id)
        {
            Name = name;
            ID = id;
        }
    }
}

/*
 * SQLite row for one setting: a string key and value, with an auto-incremented integer Id.
 */
using SQLite;

namespace RouletteMysteryMaze.Models.Entities
{
    public class Settings
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

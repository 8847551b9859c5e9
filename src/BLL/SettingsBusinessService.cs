/*
 * Stores app settings as string key/value rows in a SQLite table and reads them back, giving known
 * keys a default the first time they are read. Each method opens its own DBContext and awaits Init
 * before querying, so the database is the only state they share. GetValue, when no row exists,
 * picks a default by key and writes it through SetValue. It then calls HasSetting so that a second
 * row is not inserted. SetValue and HasSetting turn any exception into a false result, while
 * GetValue lets its own errors reach the caller.
 */
using RouletteMysteryMaze.Models.Entities;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RouletteMysteryMaze.BLL
{
    public class SettingsBusinessService
    {
        public async Task<string> GetValue(string key)
        {
            using (var db = new Models.DBContext())
            {
                await db.Init();
                // Only the first row with a matching key is read. An existing row returns its
                // stored value as is, even an empty one.
                var result = await db.Database.Table<Settings>().FirstOrDefaultAsync(setting => setting.Key == key);
                if (result == null)
                {
                    string value = string.Empty;

                    // Each listed key gets a fixed string default: level starts at "1" and every
                    // win and lose counter at "0". SetValue stores the default at once, so later
                    // reads find the row.
                    switch (key)
                    {
                        case "isAccepеtedPolicy":
                            value = "false";
                            await SetValue("isAccepеtedPolicy", value);
                            break;
                        case "music":
                            value = "50";
                            await SetValue("music", value);
                            break;
                        case "vibro":
                            value = "50";
                            await SetValue("vibro", value);
                            break;
                        case "firstRun":
                            value = "true";
                            await SetValue("firstRun", value);
                            break;
                        case "theme":
                            value = "MysticMirageQuest";
                            await SetValue("theme", value);
                            break;
                        case "level":
                            value = "1";
                            await SetValue("level", value);
                            break;
                        case "easyWins":
                            value = "0";
                            await SetValue("easyWins", value);
                            break;
                        case "easyLoses":
                            value = "0";
                            await SetValue("easyLoses", value);
                            break;
                        case "mediumWins":
                            value = "0";
                            await SetValue("mediumWins", value);
                            break;
                        case "mediumLoses":
                            value = "0";
                            await SetValue("mediumLoses", value);
                            break;
                        case "hardWins":
                            value = "0";
                            await SetValue("hardWins", value);
                            break;
                        case "hardLoses":
                            value = "0";
                            await SetValue("hardLoses", value);
                            break;
                        // Unlisted keys are not written here, so their empty value is stored by
                        // the insert below.
                        default:                            
                            value = string.Empty;
                            break;
                    }

                    // A known key's row was already stored by SetValue; only a missing row is
                    // inserted. Exceptions from the lookup or the insert are not caught here and
                    // reach the caller.
                    result = new Settings { Key = key, Value = value };
                    if (!await HasSetting(key))
                        await db.Database.InsertAsync(result);
                }

                // On a first read this is the default just chosen, not a value read back from the
                // table.
                return result.Value;
            }
        }

        /// <summary>
        /// Inserts or updates the row for a key. It returns true once the write completes and false
        /// if anything throws, Init included, so callers only learn of a failure through the
        /// result.
        /// </summary>
        public async Task<bool> SetValue(string key, string value)
        {
            try
            {
                using (var db = new Models.DBContext())
                {
                    await db.Init();
                    var setting = await db.Database.Table<Settings>().FirstOrDefaultAsync(setting => setting.Key == key);
                    // Id is assigned by the AutoIncrement primary key, so only Key and Value are
                    // set.
                    if (setting == null)
                        await db.Database.InsertAsync(new Settings { Key = key, Value = value });
                    else
                    {
                        setting.Value = value;
                        // UpdateAsync finds the row by its primary key Id, which is why the
                        // fetched row is changed and written back rather than a new object.
                        await db.Database.UpdateAsync(setting);
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A database error also yields false, the same as a missing row, which leads GetValue to
        /// attempt its insert.
        /// </summary>
        public async Task<bool> HasSetting(string key)
        {
            try
            {
                using (var db = new Models.DBContext())
                {
                    await db.Init();
                    var setting = await db.Database.Table<Settings>().FirstOrDefaultAsync(setting => setting.Key == key);
                    if (setting == null)
                        return false;
                    else
                        return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

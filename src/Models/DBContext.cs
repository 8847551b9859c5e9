/*
 * Keeps one SQLite async connection in a static field, so every DBContext instance shares it and
 * only the first constructor call opens the database file. Init must be awaited before other
 * queries so the Settings table exists.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using RouletteMysteryMaze.Models.Entities;
using SQLite;

namespace RouletteMysteryMaze.Models;

public class DBContext : IDisposable
{
    private static SQLiteAsyncConnection _database;
    public SQLiteAsyncConnection Database => _database;
    public DBContext()
    {
        if (_database == null)
        {
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DatabaseFolder"));
            _database = new SQLiteAsyncConnection(Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, "internal.db"), SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.SharedCache);
        }
    }
    public async Task Init()
    {
        // CreateTableAsync creates the Settings table if it does not exist yet and adds any new
        // mapped columns to an existing one.
        await Database.CreateTableAsync<Settings>();
    }

    public void Dispose()
    {
        
    }
}

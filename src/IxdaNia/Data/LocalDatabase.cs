using SQLite;
using IxdaNia.Models;

namespace IxdaNia.Data;

/// <summary>
/// The districts, kept in a SQLite file in the app data folder so the list outlasts a restart and
/// an offline start.
/// </summary>
public class LocalDatabase
{
    const string DatabaseFilename = "IxdaNia.db3";

    SQLiteAsyncConnection database;

    async Task<SQLiteAsyncConnection> GetConnection()
    {
        if (database is null)
        {
            database = new SQLiteAsyncConnection(Path.Combine(FileSystem.AppDataDirectory, DatabaseFilename));
            await database.CreateTableAsync<CodeItem>();
        }
        return database;
    }

    /// <summary>A district whose code the table holds already is replaced.</summary>
    public async Task SaveDistrictInfo(CodeItem district)
        => await (await GetConnection()).InsertOrReplaceAsync(district);

    /// <summary>All active districts, sorted by name.</summary>
    public async Task<List<CodeItem>> GetAllDistricts()
        => await (await GetConnection()).Table<CodeItem>().Where(d => d.Active).OrderBy(d => d.Description).ToListAsync();
}

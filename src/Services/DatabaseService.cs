/*
 * Stores filament records in a SQLite file beside the executable and opens a fresh connection for
 * each operation instead of keeping one open. The constructor creates the Filaments table when it
 * is missing and adds the Weight column to a table that lacks it, so the later methods can rely on
 * that schema. Reads return rows sorted by the stored date text, newest first, and writes bind
 * values through named parameters. The bulk delete also resets the id counter and compacts the
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using SpoolStack.Models;

namespace SpoolStack.Services
{
    public class DatabaseService
    {
        /// <summary>
        /// Full path of the database file, fixed once in the constructor and used to build every
        /// connection string.
        /// </summary>
        private readonly string _dbPath;

        public DatabaseService()
        {
            // We save the DB in the same folder as the executable
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            _dbPath = Path.Combine(basePath, "SpoolStack.db");
            // Runs before any other method can be called, because the read and write methods
            // depend on the Filaments table and its Weight column.
            InitializeDatabase();
        }

        private void InitializeDatabase()
        {
            using var connection = new SqliteConnection($"Data Source={_dbPath}");
            connection.Open();

            var tableCmd = connection.CreateCommand();
            // IF NOT EXISTS makes this do nothing when the table is already there, so an existing
            // table keeps its old columns; the column check below covers that case.
            tableCmd.CommandText = @"
                CREATE TABLE IF NOT EXISTS Filaments (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Name TEXT,
                    Material TEXT,
                    SubType TEXT,
                    Brand TEXT,
                    ColorHex TEXT,
                    Price REAL,
                    IsFinished INTEGER,
                    DateAdded TEXT,
                    Weight REAL DEFAULT 0
                )";
            tableCmd.ExecuteNonQuery();

            // Migration: Check if Weight column exists in case table was created by an older version
            try 
            {
                var pragmaCmd = connection.CreateCommand();
                // table_info returns one row per column of the table, with the column name at
                // ordinal 1.
                pragmaCmd.CommandText = "PRAGMA table_info(Filaments)";
                using var reader = pragmaCmd.ExecuteReader();
                bool hasWeight = false;
                while (reader.Read())
                {
                    if (reader.GetString(1).Equals("Weight", StringComparison.OrdinalIgnoreCase))
                    {
                        hasWeight = true;
                        break;
                    }
                }
                
                if (!hasWeight)
                {
                    var alterCmd = connection.CreateCommand();
                    // Rows that already exist receive the default, so GetAllFilaments reads their
                    // weight as 0.
                    alterCmd.CommandText = "ALTER TABLE Filaments ADD COLUMN Weight REAL DEFAULT 0";
                    alterCmd.ExecuteNonQuery();
                }
            }
            catch
            {
                // Ignore migration errors
            }
        }

        public List<Filament> GetAllFilaments()
        {
            var list = new List<Filament>();
            using var connection = new SqliteConnection($"Data Source={_dbPath}");
            connection.Open();

            var cmd = connection.CreateCommand();
            // DateAdded is stored as round-trip text, so this sorts the strings as text; for dates
            // written with the same offset that matches newest first.
            cmd.CommandText = "SELECT * FROM Filaments ORDER BY DateAdded DESC";
            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // Columns are read by position, following the CREATE TABLE order with Weight at
                // index 9 even when the migration added it; any IsFinished value other than 1
                // reads as false, and only Weight is checked for NULL, which becomes 0.
                list.Add(new Filament
                {
                    Id = reader.GetInt32(0),
                    Name = reader.GetString(1),
                    Material = reader.GetString(2),
                    SubType = reader.GetString(3),
                    Brand = reader.GetString(4),
                    ColorHex = reader.GetString(5),
                    Price = reader.GetDouble(6),
                    IsFinished = reader.GetInt32(7) == 1,
                    DateAdded = DateTime.Parse(reader.GetString(8)),
                    Weight = reader.IsDBNull(9) ? 0 : reader.GetDouble(9)
                });
            }
            return list;
        }

        public void AddFilament(Filament f)
        {
            using var connection = new SqliteConnection($"Data Source={_dbPath}");
            connection.Open();
            var cmd = connection.CreateCommand();
            // Id is left out so SQLite assigns the next AUTOINCREMENT value.
            cmd.CommandText = @"
                INSERT INTO Filaments (Name, Material, SubType, Brand, ColorHex, Price, IsFinished, DateAdded, Weight)
                VALUES ($name, $mat, $sub, $brand, $color, $price, $fin, $date, $weight)";
            cmd.Parameters.AddWithValue("$name", f.Name);
            cmd.Parameters.AddWithValue("$mat", f.Material);
            cmd.Parameters.AddWithValue("$sub", f.SubType);
            cmd.Parameters.AddWithValue("$brand", f.Brand);
            cmd.Parameters.AddWithValue("$color", f.ColorHex);
            cmd.Parameters.AddWithValue("$price", f.Price);
            // Stored as 1 or 0 to match the == 1 test used when reading.
            cmd.Parameters.AddWithValue("$fin", f.IsFinished ? 1 : 0);
            // The round-trip "o" format keeps the full date, time and kind, which DateTime.Parse
            // in GetAllFilaments reads back.
            cmd.Parameters.AddWithValue("$date", f.DateAdded.ToString("o"));
            cmd.Parameters.AddWithValue("$weight", f.Weight);
            cmd.ExecuteNonQuery();
        }

        public void UpdateStatus(int id, bool finished)
        {
            using var connection = new SqliteConnection($"Data Source={_dbPath}");
            connection.Open();
            var cmd = connection.CreateCommand();
            // An id with no matching row changes nothing and raises no error.
            cmd.CommandText = "UPDATE Filaments SET IsFinished = $fin WHERE Id = $id";
            cmd.Parameters.AddWithValue("$fin", finished ? 1 : 0);
            cmd.Parameters.AddWithValue("$id", id);
            cmd.ExecuteNonQuery();
        }

        public void DeleteAllFilaments()
        {
            using var connection = new SqliteConnection($"Data Source={_dbPath}");
            connection.Open();

            // Delete rows
            var cmd = connection.CreateCommand();
            // Removes every row but keeps the table and its schema.
            cmd.CommandText = "DELETE FROM Filaments";
            cmd.ExecuteNonQuery();

            // Reset auto-increment counter (ignore failure if table does not exist)
            try
            {
                var resetCmd = connection.CreateCommand();
                // sqlite_sequence holds the last AUTOINCREMENT value per table; removing the
                // Filaments entry makes the next insert get Id 1 again.
                resetCmd.CommandText = "DELETE FROM sqlite_sequence WHERE name = 'Filaments'";
                resetCmd.ExecuteNonQuery();
            }
            catch { }

            // Compact the file
            var vacuum = connection.CreateCommand();
            // VACUUM rebuilds the file to give back the space freed by the deletions; it cannot
            // run inside an open transaction, and none is open here.
            vacuum.CommandText = "VACUUM";
            vacuum.ExecuteNonQuery();
        }

        public void DeleteFilament(int id)
        {
            using var connection = new SqliteConnection($"Data Source={_dbPath}");
            connection.Open();
            var cmd = connection.CreateCommand();
            // Id is the primary key, so at most one row is removed; an unknown id removes nothing.
            cmd.CommandText = "DELETE FROM Filaments WHERE Id = $id";
            cmd.Parameters.AddWithValue("$id", id);
            cmd.ExecuteNonQuery();
        }
    }
}

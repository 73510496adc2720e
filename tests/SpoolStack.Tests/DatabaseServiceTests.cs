/*
 * Runs DatabaseService against a real SqliteSpoolStack.db file beside the test assembly instead of
 * a mock. Most tests delete that file first, so the DatabaseService constructor starts from an
 * empty database and new rows get Ids 1 and 2; the migration test instead writes an older table by
 * hand before the service first opens it. Because every test shares the same file, parallel test
 * runs are switched off for the whole assembly.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using SpoolStack.Models;
using SpoolStack.Services;
using Xunit;

// SpoolStack.db and config.txt sit beside the test assembly and are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpoolStack.Tests
{
    public class DatabaseServiceTests
    {
        private static readonly string DbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpoolStack.db");

        private static void RemoveDatabase()
        {
            // Pooled connections can keep the file open, and an open file cannot be deleted on
            // Windows, so the pools are cleared before File.Delete.
            SqliteConnection.ClearAllPools();
            File.Delete(DbPath);
        }

        private static DatabaseService FreshDatabase()
        {
            RemoveDatabase();
            return new DatabaseService();
        }

        /// <summary>
        /// Fills every column with a non-default value, so a field that fails to save or load shows
        /// up as a mismatch.
        /// </summary>
        private static Filament Spool(string name, DateTime added) => new Filament
        {
            Name = name, Material = "PETG", SubType = "PETG Basic", Brand = "Bambu Lab",
            ColorHex = "#A0FFFFFF", Price = 24.99, Weight = 1000, DateAdded = added
        };

        [Fact]
        public void OlderTableWithoutWeightGainsTheColumnAndItsRowsReadZero()
        {
            // The table is created by hand without a Weight column before any DatabaseService
            // exists, so the service's constructor has to add that column to an existing table.
            RemoveDatabase();
            using (var connection = new SqliteConnection($"Data Source={DbPath}"))
            {
                connection.Open();
                var create = connection.CreateCommand();
                create.CommandText = @"CREATE TABLE Filaments (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Material TEXT,
                    SubType TEXT, Brand TEXT, ColorHex TEXT, Price REAL, IsFinished INTEGER, DateAdded TEXT)";
                create.ExecuteNonQuery();
                var insert = connection.CreateCommand();
                insert.CommandText = @"INSERT INTO Filaments (Name, Material, SubType, Brand, ColorHex, Price, IsFinished, DateAdded)
                    VALUES ($name, 'PLA', 'Basic', 'Prusament', '#000000', 20.5, 0, $date)";
                insert.Parameters.AddWithValue("$name", "Old spool");
                insert.Parameters.AddWithValue("$date", DateTime.Now.ToString("o"));
                insert.ExecuteNonQuery();
            }

            // The constructor migrates the table before GetAllFilaments reads it, and the row
            // inserted earlier must survive that step.
            Filament old = Assert.Single(new DatabaseService().GetAllFilaments());

            Assert.Equal("Old spool", old.Name);
            Assert.Equal(0, old.Weight);
        }

        [Fact]
        public void AddedSpoolsComeBackNewestFirstWithEveryField()
        {
            DatabaseService db = FreshDatabase();
            Filament older = Spool("Older", DateTime.Now.AddDays(-3));
            Filament newer = Spool("Newer", DateTime.Now);
            // The newer spool gets values that differ from the older one's, so swapped or misread
            // columns fail the comparison.
            newer.Weight = 750;
            newer.Price = 12.5;
            newer.ColorHex = "#FF8000";
            db.AddFilament(older);
            db.AddFilament(newer);

            var all = db.GetAllFilaments();

            // Ids are set only after reading back: strict equivalence also compares Id, and a
            // fresh table hands out 1 and then 2.
            older.Id = 1;
            newer.Id = 2;
            Assert.Equal(2, all.Count);
            // The newer spool was inserted second but must come first, so the order follows
            // DateAdded, not insertion order.
            Assert.Equivalent(newer, all[0], strict: true);
            Assert.Equivalent(older, all[1], strict: true);
        }

        [Fact]
        public void UpdateStatusMarksOnlyThatSpoolFinished()
        {
            DatabaseService db = FreshDatabase();
            db.AddFilament(Spool("A", DateTime.Now.AddMinutes(-1)));
            db.AddFilament(Spool("B", DateTime.Now));

            db.UpdateStatus(1, true);

            var all = db.GetAllFilaments();
            Assert.True(all.Single(f => f.Name == "A").IsFinished);
            Assert.False(all.Single(f => f.Name == "B").IsFinished);
        }

        [Fact]
        public void DeleteFilamentRemovesThatSpoolAlone()
        {
            DatabaseService db = FreshDatabase();
            db.AddFilament(Spool("A", DateTime.Now.AddMinutes(-1)));
            db.AddFilament(Spool("B", DateTime.Now));

            db.DeleteFilament(1);

            Assert.Equal("B", Assert.Single(db.GetAllFilaments()).Name);
        }

        [Fact]
        public void DeleteAllFilamentsEmptiesTheTableAndRestartsIdsAtOne()
        {
            DatabaseService db = FreshDatabase();
            db.AddFilament(Spool("A", DateTime.Now.AddMinutes(-1)));
            db.AddFilament(Spool("B", DateTime.Now));

            db.DeleteAllFilaments();
            Assert.Empty(db.GetAllFilaments());

            db.AddFilament(Spool("C", DateTime.Now));
            // Id 1 after deleting A (1) and B (2) shows the Id sequence was reset, not merely the
            // rows removed.
            Assert.Equal(1, Assert.Single(db.GetAllFilaments()).Id);
        }
    }
}

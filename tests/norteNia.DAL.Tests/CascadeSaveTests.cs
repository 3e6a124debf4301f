/*
 * Checks that saving a Shelf whose Unit is new stores the Unit first, so that its generated UnitID
 * can be written into the shelf's row. The test builds both tables in a fresh database file, saves
 * the shelf, then reads it back and follows the relation to the unit.
 */
using System;
using System.IO;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Enums;
using Xunit;

namespace norteNia.DAL.Tests
{
    [Table("Shelves", IsDebugable = false)]
    public class Shelf : DBBusinessObject<Shelf>
    {
        [PrimaryKey, Column]
        public int? ShelfID { get; set; }

        [ManyToOneRelation("UnitID", "UnitID", "Units", "UnitID")]
        [SaveAction(CascadeTypes.Delete)]
        public Unit Unit { get; set; }
    }

    public class CascadeSaveTests
    {
        static CascadeSaveTests()
        {
            TestConfiguration.Use();
        }

        [Fact]
        public void SaveActionDeleteSavesTheRelatedEntityFirst()
        {
            string file = Path.Combine(Path.GetTempPath(), "dal-tests-" + Guid.NewGuid().ToString("N") + ".sqlite");
            // A new file name for each run keeps tables from earlier runs out of the way.
            Database.Current.Connect("server=local; database=" + file);
            try
            {
                Database.Current.ExecuteNonQuery(
                    "create table [Units] ([UnitID] int identity(1,1) not null primary key, [Name] nvarchar(255) null, [Position] int null)");
                Database.Current.ExecuteNonQuery(
                    "create table [Shelves] ([ShelfID] int identity(1,1) not null primary key, [UnitID] int null)");

                Shelf shelf = new Shelf { Unit = new Unit { Name = "Box" } };
                shelf.Save();

                Assert.NotNull(shelf.Unit.UnitID);
                // Reloading from the database shows that the shelf row holds the unit's key, not
                // just the object in memory.
                Assert.Equal("Box", Factory<Shelf>.Current.GetByID(shelf.ShelfID).Unit.Name);
            }
            finally
            {
                // Disconnecting before the delete releases the file.
                Database.Current.Disconnect();
                File.Delete(file);
            }
        }
    }
}

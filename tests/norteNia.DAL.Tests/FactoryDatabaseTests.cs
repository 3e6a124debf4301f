using System;
using System.IO;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using Xunit;

namespace norteNia.DAL.Tests
{
    public class FactoryDatabaseTests
    {
        static FactoryDatabaseTests()
        {
            TestConfiguration.Use();
        }

        [Fact]
        public void SaveReadUpdateAndDeleteThroughConfiguredFactory()
        {
            string file = Path.Combine(Path.GetTempPath(), "dal-tests-" + Guid.NewGuid().ToString("N") + ".sqlite");
            Database.Current.Connect("server=local; database=" + file);
            try
            {
                Database.Current.ExecuteNonQuery(
                    "create table [Units] ([UnitID] int identity(1,1) not null primary key, [Name] nvarchar(255) null, [Position] int null)");
                Factory<Unit> factory = Factory<Unit>.Current;

                // An insert reads the identity back into the key, so the item is attached.
                Unit unit = new Unit { Name = "O'Neil", Position = 2 };
                Assert.Equal(CommandResults.Success, unit.Save().Result);
                Assert.NotNull(unit.UnitID);
                Assert.False(unit.IsDetached);

                Unit read = factory.GetByID(unit.UnitID);
                Assert.Equal("O'Neil", read.Name);
                Assert.False(read.IsNew);

                // A second save of the attached item updates its row instead of inserting one.
                read.Position = 5;
                read.Save();
                Assert.Equal(1, factory.GetCount());
                Assert.Equal(1, factory.GetCount(Expression.Equal("Position", 5)));

                // In memory, as an encrypted base filters, NOT IN a subquery leaves out its rows.
                SelectQuery moved = new SelectQuery { Mapping = EntityInfo<Unit>.Current, Where = Expression.Equal("Position", 5) };
                moved.AddColumn("UnitID");
                Assert.False(Expression.NotIn("UnitID", moved).CheckItem(read));

                // A key with no row fails without an exception; a delete removes the row.
                Assert.Equal(CommandResults.Error, factory.Delete(unit.UnitID + 100).Result);
                Assert.Equal(CommandResults.Success, factory.Delete(read).Result);
                Assert.Equal(0, factory.GetCount());
            }
            finally
            {
                Database.Current.Disconnect();
                File.Delete(file);
            }
        }
    }
}

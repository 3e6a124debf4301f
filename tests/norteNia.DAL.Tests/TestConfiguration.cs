using System.Reflection;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Tests
{
    [Table("Units", IsDebugable = false)]
    public class Unit : DBBusinessObject<Unit>
    {
        [PrimaryKey, Column]
        public int? UnitID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int? Position { get; set; }
    }

    /// <summary>
    /// The test host's own config file is read under Mono, so the configuration container is set
    /// directly: a database section with the SQL Server stand-in as factory, no joins
    /// optimisation and no performance log.
    /// </summary>
    public static class TestConfiguration
    {
        static TestConfiguration()
        {
            DatabaseConfiguration database = new DatabaseConfiguration(new DatabaseXmlNode());
            database.DatabaseFactoryType = typeof(SqlServer.SqliteDbFactory);
            typeof(ConfigurationContainer)
                .GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, database, null, null, null, null));
        }

        public static void Use()
        {
        }
    }
}

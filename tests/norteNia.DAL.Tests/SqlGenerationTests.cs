/*
 * Checks the SQL text that SelectQuery, DeleteQuery and criteria produce through one shared
 * DefaultSqlAdapter against the Unit and Shelf mappings, comparing whole strings, along with how
 * DataBaseFormatProvider escapes and writes literal values. The static constructor calls
 * TestConfiguration.Use once for the class, so the configuration the tests read is set up before
 * any test runs. One test swaps the process-wide ConfigurationContainer through reflection for a
 * container with joins optimized, and restores it in a finally block so other tests see the
 * earlier configuration again.
 */
using System.Collections.Generic;
using System.Reflection;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.DAL.Adapters;
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Xunit;

namespace norteNia.DAL.Tests
{
    public class SqlGenerationTests
    {
        /// <summary>
        /// One adapter is shared by every test; its FormatProvider decides how values are escaped
        /// and written into the generated SQL.
        /// </summary>
        private static readonly DefaultSqlAdapter adapter = new DefaultSqlAdapter { FormatProvider = DataBaseFormatProvider.Current };

        static SqlGenerationTests()
        {
            TestConfiguration.Use();
        }

        /// <summary>
        /// The Unit mapping passed to most generation calls; it supplies the [Units] table and the
        /// UnitID key seen in the expected SQL.
        /// </summary>
        private static IPropertyMapping Mapping
        {
            get { return EntityInfo<Unit>.Current; }
        }

        [Fact]
        public void SelectWithFilterOrderTopAndStartIndex()
        {
            // Paging skips the first StartIndex keys through a TOP subquery with the same filter
            // and order; string values are escaped and written as N'..'.
            SelectQuery query = new SelectQuery();
            // The quote in O'Neil is doubled and the value is written as N'O''Neil', both in the
            // outer filter and in the key subquery.
            query.AddWhereClause(Expression.Equal("Name", "O'Neil"));
            query.AddOrder(Order.Asc("Position"));
            query.MaxCount = 10;
            // With MaxCount 10 and StartIndex 20, the outer query takes top 10 and the subquery
            // excludes the first 20 keys, so rows 21 to 30 of the ordered set come back.
            query.StartIndex = 20;

            Assert.Equal(
                "select  top 10 [Units].[UnitID] as UnitID, [Units].[Name] as Name, [Units].[Position] as Position from [Units]" +
                " where (([Units].[Name] = N'O''Neil') and ([Units].[UnitID] not in" +
                " (select  top 20 [Units].[UnitID] as UnitID from [Units] where ([Units].[Name] = N'O''Neil') order by [Units].[Position] asc)))" +
                " order by [Units].[Position] asc",
                query.GenrateSql(adapter, Mapping));
        }

        [Fact]
        public void OrderAddedToAQueryComesAfterTheOrderItAlreadyHas()
        {
            // As a grouped grid puts its group column before the sort list it already has.
            SelectQuery query = new SelectQuery();
            query.AddOrder(Order.Asc("Position"));
            // The two orders of the OrderExpression join the list after Position, giving Position
            // asc, Name desc, UnitID asc.
            query.AddOrder(new OrderExpression(Order.Desc("Name")).Add(Order.Asc("UnitID")));

            Assert.Equal(
                "select [Units].[UnitID] as UnitID, [Units].[Name] as Name, [Units].[Position] as Position from [Units]" +
                " order by [Units].[Position] asc, [Units].[Name] desc, [Units].[UnitID] asc",
                query.GenrateSql(adapter, Mapping));
        }

        [Fact]
        public void OptimizedJoinsKeepTheJoinThatTheOrderNeeds()
        {
            // As a grid's later page sorted by a joined column that it does not select: the query
            // and its key subquery order by the joined table, so both keep the join.
            ConfigurationContainer current = ConfigurationContainer.Current;
            // Reads the private static field behind ConfigurationContainer.Current, so the test
            // can put in a container with OptimizeJoins on and later restore the original.
            System.Reflection.FieldInfo field = typeof(ConfigurationContainer).GetField("current", BindingFlags.Static | BindingFlags.NonPublic);
            DatabaseConfiguration database = new DatabaseConfiguration(new DatabaseXmlNode { OptimizeJoins = true });
            database.DatabaseFactoryType = typeof(SqlServer.SqliteDbFactory);
            // Only the database section is given; every other section of the container is null.
            field.SetValue(null, new ConfigurationContainer(null, database, null, null, null, null));
            try
            {
                SelectQuery query = new SelectQuery();
                query.AddColumn("ShelfID");
                // Unit.Name is a path through the Shelf's Unit reference, which brings in the left
                // join on UnitID; only ShelfID is selected, so the join is kept for the order
                // alone.
                query.AddOrder(Order.Asc("Unit.Name"));
                query.MaxCount = 10;
                query.StartIndex = 20;

                Assert.Equal(
                    "select  top 10 [Shelves].[ShelfID] as ShelfID from [Shelves] left join [Units] on [Units].[UnitID] = [Shelves].[UnitID]" +
                    " where ([Shelves].[ShelfID] not in (select  top 20 [Shelves].[ShelfID] as ShelfID from [Shelves]" +
                    " left join [Units] on [Units].[UnitID] = [Shelves].[UnitID] order by [Units].[Name] asc))" +
                    " order by [Units].[Name] asc",
                    query.GenrateSql(adapter, EntityInfo<Shelf>.Current));
            }
            finally
            {
                // Restoring in finally keeps the swapped configuration from reaching other tests
                // even when the assertion fails.
                field.SetValue(null, current);
            }
        }

        [Fact]
        public void SubQueryWithoutTopHasNoOrderAndNullComparesWithIs()
        {
            // A query built with true takes the subquery form: with no MaxCount set, its Name desc
            // order is left out of the SQL.
            SelectQuery subQuery = new SelectQuery(true);
            subQuery.AddColumn("UnitID");
            // Equal with a null value is written as is null rather than = null.
            subQuery.AddWhereClause(Expression.Equal("Position", null));
            subQuery.AddOrder(Order.Desc("Name"));

            Assert.Equal(
                "select [Units].[UnitID] as UnitID from [Units] where ([Units].[Position] is null)",
                subQuery.GenrateSql(adapter, Mapping));
        }

        [Fact]
        public void OrderingWithNullMatchesNoRowAndNotEqualToNullIsIsNotNull()
        {
            // A less-than against null stays as < null, which matches no row, while NotEqual with
            // an Expression.Add carrying a null value is written as is not null.
            Assert.Equal("([Units].[Position] < null)", Expression.LessThen("Position", null).BuildExpression(adapter, Mapping));
            Assert.Equal("([Units].[Position] is not null)",
                Expression.NotEqual("Position", Expression.Add("UnitID", (object)null)).BuildExpression(adapter, Mapping));
        }

        [Fact]
        public void NotInListChecksItemsInMemoryAsItsSqlDoes()
        {
            // As an encrypted base filters the rows it read.
            ICriterion notIn = Expression.NotIn("Position", new List<int> { 1, 2 });
            // List values are written as quoted strings, and CheckItem gives the same answer in
            // memory: false for Position 2, true for 3.
            Assert.Equal("[Units].[Position] not in ('1', '2')", notIn.BuildExpression(adapter, Mapping));
            Assert.False(notIn.CheckItem(new Unit { Position = 2 }));
            Assert.True(notIn.CheckItem(new Unit { Position = 3 }));
        }

        [Fact]
        public void DeleteWrapsFilterInPrimaryKeySubQuery()
        {
            // The delete filters through a subquery on the primary key instead of putting the
            // Position test straight into its where clause; the number is written quoted.
            DeleteQuery query = new DeleteQuery(Expression.Equal("Position", 3));

            Assert.Equal(
                "delete from [Units] where ([Units].[UnitID] in (select [Units].[UnitID] as UnitID from [Units] where ([Units].[Position] = '3')))",
                query.GenrateSql(adapter, Mapping));
        }

        [Fact]
        public void FormatProviderEscapesValuesAndLikePatterns()
        {
            DataBaseFormatProvider provider = DataBaseFormatProvider.Current;

            Assert.Equal("O''Neil", provider.Escape("O'Neil"));
            // Escape gives the empty string for null.
            Assert.Equal(string.Empty, provider.Escape(null));
            // LikeEscape wraps [, % and _ in brackets and doubles the quote, while ] is left as it
            // is.
            Assert.Equal("[[]a] 50[%] a[_]b ''", provider.LikeEscape("[a] 50% a_b '"));
            // The second argument does not appear in the result; the column is lowered and
            // trimmed, spaces become hyphens and & becomes and.
            Assert.Equal(
                "replace(replace(rtrim(ltrim(lower(Name))),' ','-'),'&','and')",
                provider.CreateUrlEscapedEqualityCondition("Name", "ignored"));
        }

        [Fact]
        public void FormatProviderWritesSqlLiterals()
        {
            DataBaseFormatProvider provider = DataBaseFormatProvider.Current;

            Assert.Equal("1", provider.FormatBool(true));
            Assert.Equal("0", provider.FormatBool(false));
            // Date and time are written year-month-day with a 24-hour clock and seconds.
            Assert.Equal("2024-01-31 14:05:00", provider.FormatDateTime(new System.DateTime(2024, 1, 31, 14, 5, 0)));
            // An enum is written as its underlying number, Tuesday giving 2.
            Assert.Equal("2", provider.FormatObject(System.DayOfWeek.Tuesday));
            Assert.Equal(string.Empty, provider.FormatObject(null));
            // FormatObject gives an empty string for null, whereas the adapter's GenerateValue
            // writes the SQL keyword null for a null string value.
            Assert.Equal("null", adapter.GenerateValue(null, typeof(string), "Name", Mapping));
        }
    }
}

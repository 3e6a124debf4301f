using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls.Collections;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Controls.Collections.TreeColumns;
using norteNia.Controls.Filters;
using norteNia.Controls.Messages;
using norteNia.Controls.Renderers;
using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.Currency;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.Core.Model;
using norteNia.Core.Security;
using norteNia.DAL.Adapters;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Xunit;

namespace norteNia.Controls.Tests
{
    [Table("Units", IsDebugable = false)]
    public class Unit : DBBusinessObject<Unit>
    {
        [PrimaryKey, Column]
        public int? UnitID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Code { get; set; }
    }

    /// <summary>
    /// Answers a fixed row count and keeps the last page query the grid sent.
    /// </summary>
    public class RecordingDataSource : IDataSource<Unit>
    {
        public int Count;
        public SelectQuery LastQuery;

        public List<Unit> GetItems(SelectQuery query)
        {
            LastQuery = query;
            return new List<Unit>();
        }

        public int GetCount(ICriterion condition) { return Count; }

        public List<Unit> GetItems(ICriterion condition, IOrderExpression order, int startRowIndex, int maximumRowsCount) { throw new System.NotSupportedException(); }

        public CommandResultInfo Delete(ICriterion condition) { throw new System.NotSupportedException(); }

        public CommandResultInfo Delete(ICollection<Unit> items) { throw new System.NotSupportedException(); }
    }

    public class SortableGrid : GridView<Unit>
    {
        public void ClickHeader(string header)
        {
            ChangeSortHandler(new Dictionary<string, string> { { Config.ChangeSortActionColumnKey, header } });
        }

        public void InitializeSort()
        {
            InitializeColumnsSortDirections();
        }
    }

    /// <summary>
    /// Keeps its text in the control only; the text box's fallback to the session needs a request.
    /// </summary>
    public class PlainFilterTextBox : FilterTextBox
    {
        public override string Text { get; set; }
    }

    public class PreRenderedCheckBox : norteNia.Controls.Inputs.CheckBox
    {
        public void PreRender()
        {
            OnPreRender(EventArgs.Empty);
        }
    }

    [Table("Rates", IsDebugable = false)]
    public class Rate : DBBusinessObject<Rate>, IPercentable
    {
        [PrimaryKey, Column]
        public int? RateID { get; set; }

        [Column]
        public decimal? Amount { get; set; }

        public bool IsPercent { get; set; }
    }

    public class Leaf : IEntity<int>
    {
        public int ID { get; set; }
        public string EntityTitle { get { return "Leaf"; } }
    }

    public class LeafTree : AbstractTree<Leaf>
    {
        public override void BuildTree(object criteria) { }
    }

    public class LeafTreeView : AbstractTreeView<Leaf>
    {
        public override AbstractTree<Leaf> CreateModel() { return new LeafTree(); }
    }

    /// <summary>
    /// Applies to odd IDs and is enabled below 5; keeps the IDs it ran on.
    /// </summary>
    public class CountingAction : TreeAction<Leaf>
    {
        public List<int> Done = new List<int>();
        public override bool Applicatable(Leaf item) { return item.ID % 2 == 1; }
        public override bool Enabled(Leaf item) { return item.ID < 5; }
        public override CommandResultInfo DoAction(Leaf item) { Done.Add(item.ID); return new CommandResultInfo(CommandResults.Success); }
    }

    public class OpenGroupRenderer : GroupGridViewRenderer<Unit>
    {
        public string Header() { return Write(RenderHeader); }

        public string Row() { return Write(w => { RenderPaddingColumn(w); RenderNumberColumn(w, 1); }); }

        private static string Write(Action<HtmlTextWriter> render)
        {
            StringWriter output = new StringWriter();
            render(new HtmlTextWriter(output));
            return output.ToString();
        }
    }

    public class ControlsTests
    {
        private static readonly DefaultSqlAdapter adapter = new DefaultSqlAdapter { FormatProvider = DataBaseFormatProvider.Current };

        static ControlsTests()
        {
            // The test host's config file is not the site's, so the container gets an empty database section.
            ConfigurationContainer container = new ConfigurationContainer(
                null, new DatabaseConfiguration(new DatabaseXmlNode()), null, null, null, null);
            typeof(ConfigurationContainer)
                .GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, container);
        }

        private static string Where(ICriterion criterion)
        {
            return new SelectQuery { Where = criterion }.GenrateSql(adapter, EntityInfo<Unit>.Current);
        }

        [Fact]
        public void GridPagesAndSortsTheQueryItSends()
        {
            RecordingDataSource source = new RecordingDataSource { Count = 41 };
            SortableGrid grid = new SortableGrid { DataSource = source, DefaultSortColumn = "Name" };
            grid.Columns = new List<GridColumn> { new GridColumn { Header = "Name", PropertyName = "Name" } };
            grid.InitializeSort();
            grid.CurrentPage = 5;

            grid.RetrieveData();

            // 41 rows of 20 make 3 pages; a page past the end is clamped to the last one.
            Assert.Equal(3, grid.PageCount);
            Assert.Equal(2, grid.CurrentPage);
            Assert.Equal(40, source.LastQuery.StartIndex);
            Assert.Equal(20, source.LastQuery.MaxCount);
            Order order = (Order)source.LastQuery.Order;
            Assert.Equal("Name", order.Property.PropertyName);
            Assert.True(order.IsAscending);

            // Clicking the active column's header again reverses its direction and reloads.
            grid.ClickHeader("Name");
            Assert.False(((Order)source.LastQuery.Order).IsAscending);
        }

        [Fact]
        public void FiltersBuildTheirCriterionFromTheEnteredValue()
        {
            // Text is LIKE-escaped and searched in every column, joined with or; blank text gives no filter.
            FilterTextBox text = new PlainFilterTextBox { ID = "search", SearchColumns = new[] { "Name", "Code" }, Text = "50%" };
            Assert.Contains("(([Units].[Name] like N'%50[%]%') or ([Units].[Code] like N'%50[%]%'))", Where(text.FilterExpression));
            text.Text = "   ";
            Assert.Null(text.FilterExpression);

            // A numeric selection filters by equality; the empty default item gives no filter.
            FilterDropDownList list = new FilterDropDownList { ID = "unit", PropertyName = "UnitID" };
            list.Items.Add(new ListItem("All", ""));
            list.Items.Add(new ListItem("Kg", "7"));
            list.SelectedValue = "7";
            Assert.Contains("([Units].[UnitID] = '7')", Where(list.FilterExpression));
            list.SelectedValue = "";
            Assert.Null(list.FilterExpression);
        }

        [Fact]
        public void ActionResultRendersOneMessageStyledByItsResult()
        {
            SimpleActionResultSource source = new SimpleActionResultSource();
            ActionResultView view = new ActionResultView { ActionResultSource = source, SuccessCssClass = "ok", ErrorCssClass = "bad" };
            ActionResultDivRenderer renderer = new ActionResultDivRenderer { ResultView = view };

            Assert.Equal("", Render(renderer));

            source.ActionResult = new ActionResultDescriptor(ActionResults.Success, "Saved <b>1</b>", true);
            Assert.Equal("<div class=\"ok\">\n\tSaved &lt;b&gt;1&lt;/b&gt;\n</div>", Render(renderer));

            // Any other result is styled as an error; a description not to be encoded is written as it is.
            source.ActionResult = new ActionResultDescriptor(ActionResults.Warning, "Check <b>1</b>", false);
            Assert.Equal("<div class=\"bad\">\n\tCheck <b>1</b>\n</div>", Render(renderer));
        }

        [Fact]
        public void CheckBoxWithoutWritePermissionKeepsItsValueOnPostBack()
        {
            // The browser posts nothing for a disabled input, which must not read as "unticked".
            PreRenderedCheckBox box = new PreRenderedCheckBox { ID = "enabled", Checked = true, ControlPermission = PermissionTypes.Read };
            box.PreRender();
            ((IPostBackDataHandler)box).LoadPostData(box.UniqueID, new NameValueCollection());
            Assert.Equal(true, box.PropertyValue);

            // With permission, a box the user unticked saves false.
            PreRenderedCheckBox editable = new PreRenderedCheckBox { ID = "enabled", Checked = true };
            editable.PreRender();
            ((IPostBackDataHandler)editable).LoadPostData(editable.UniqueID, new NameValueCollection());
            Assert.Equal(false, editable.PropertyValue);
        }

        [Fact]
        public void DeleteColumnIsHiddenFromViewOnlyUsers()
        {
            Assert.False(new DeleteActionColumn { ControlPermission = PermissionTypes.Read }.Visible);
            Assert.True(new DeleteActionColumn { ControlPermission = PermissionTypes.Write }.Visible);
        }

        [Fact]
        public void TreeActionRunsOnlyOnItemsItAppliesToAndIsEnabledFor()
        {
            LeafTree model = new LeafTree();
            foreach (int id in new[] { 1, 2, 5 })
            {
                model.Root.Childs.Add(new TreeNode<Leaf>(new Leaf { ID = id }));
            }
            LeafTreeView tree = new LeafTreeView();
            tree.SaveItem<AbstractTree<Leaf>>(tree.Config.TreeModelSessionKey, model);
            CountingAction action = new CountingAction();
            TreeActionHandler<Leaf> handler = new TreeActionHandler<Leaf> { Tree = tree, Action = action };

            foreach (string id in new[] { "1", "2", "5" })
            {
                handler.ActionHandler(new Dictionary<string, string> { { tree.Config.IDActionParam, id } });
            }

            // 2 is not applicable and 5 is not enabled, so neither has an action link to post.
            Assert.Equal(new List<int> { 1 }, action.Done);
        }

        [Fact]
        public void PercentColumnShowsPercentItemsAsPercentages()
        {
            IoC.Inject<ICurrencyProvider>(null);
            PercentableGridColumn column = new PercentableGridColumn { PropertyName = "Amount", FormatProvider = new DefaultFormatProvider("en-GB") };
            StringWriter output = new StringWriter();
            column.RenderValue(new Rate { Amount = 12.5m, IsPercent = true }, new HtmlTextWriter(output), false);
            Assert.Equal("<div style=\"text-align:right;\">12.50%</div>", output.ToString());
        }

        [Fact]
        public void GroupGridHeaderHasACellForEachBodyCell()
        {
            foreach (bool numbers in new[] { true, false })
            {
                OpenGroupRenderer renderer = new OpenGroupRenderer();
                new GroupGridView<Unit> { ShowCheckBoxColumn = false, ShowNumbersColumn = numbers, Renderer = renderer };
                Assert.Equal(Regex.Matches(renderer.Row(), "<td").Count, Regex.Matches(renderer.Header(), "<th\\b").Count);
            }
        }

        private static string Render(IControlRenderer renderer)
        {
            StringWriter output = new StringWriter { NewLine = "\n" };
            renderer.RenderControl(new HtmlTextWriter(output));
            return output.ToString();
        }
    }
}

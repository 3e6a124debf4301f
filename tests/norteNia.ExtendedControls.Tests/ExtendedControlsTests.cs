using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using norteNia.Core;
using norteNia.Core.Ajax;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.ExtendedControls.Handlers;
using norteNia.ExtendedControls.Tree.Service;
using Xunit;

namespace norteNia.ExtendedControls.Tests
{
    [Table("Units", IsDebugable = false)]
    public class Unit : DBBusinessObject<Unit>
    {
        [PrimaryKey, Column]
        public int? UnitID { get; set; }

        [Column]
        public string Name { get; set; }

        public override string ToString() { return "Unit " + UnitID; }
    }

    /// <summary>
    /// The application the handlers find through HttpContext.ApplicationInstance.
    /// </summary>
    public class TestApplication : HttpApplication, NorteNiaHttpApplication
    {
        private readonly IAutoCompleteProvider autoCompleteProvider = new DictionaryAutoCompleteProvider();
        private readonly ITreeServiceProvider treeServiceProvider = new DictionaryTreeServiceProvider();

        public SimpleActionResultSource SessionActionResult { get; set; }
        public SimpleActionResultSource RequestActionResult { get; set; }
        public string ApplicationPath { get { return "/"; } }
        public IToolTipProvider ToolTipProvider { get { return null; } }
        public string FullRawUrl { get { return "http://localhost/"; } }
        public IAutoCompleteProvider AutoCompleteProvider { get { return autoCompleteProvider; } }
        public ITreeServiceProvider TreeServiceProvider { get { return treeServiceProvider; } }
        public int SiteID { get { return 1; } }
    }

    /// <summary>
    /// A request to the site with the given query string and, when given, a posted form.
    /// </summary>
    public class TestWorkerRequest : SimpleWorkerRequest
    {
        private readonly byte[] form;

        public TestWorkerRequest(string query, string form, TextWriter output)
            : base("/", AppDomain.CurrentDomain.BaseDirectory, "Handler.aspx", query, output)
        {
            this.form = form == null ? null : Encoding.UTF8.GetBytes(form);
        }

        public override string GetHttpVerbName() { return form == null ? "GET" : "POST"; }

        public override string GetKnownRequestHeader(int index)
        {
            if (form == null) return base.GetKnownRequestHeader(index);
            if (index == HeaderContentType) return "application/x-www-form-urlencoded";
            if (index == HeaderContentLength) return form.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }

        public override byte[] GetPreloadedEntityBody() { return form; }

        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override string MapPath(string path)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/'));
        }
    }

    /// <summary>
    /// Answers every token with the items it was given and keeps what it was asked.
    /// </summary>
    public class RecordingService : IAutoCompleteService
    {
        public IList Items = new List<object>();
        public string Token;
        public object Criterion;

        public IList GetItems(string query) { return GetItems(query, null); }

        public IList GetItems(string query, object criterion)
        {
            Token = query;
            Criterion = criterion;
            return Items;
        }
    }

    public class ExtendedControlsTests
    {
        private readonly TestApplication application = new TestApplication();

        /// <summary>
        /// Under Mono, configuration read while a request is current is looked up through the
        /// site's virtual and physical roots, which a test host lacks: they are set to the test
        /// folder. The mappings need only a database section, set directly as the DAL tests do.
        /// </summary>
        static ExtendedControlsTests()
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            typeof(ConfigurationContainer)
                .GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, new DatabaseConfiguration(new DatabaseXmlNode()), null, null, null, null));
        }

        private HttpContext Context(string query, string form, StringWriter output)
        {
            HttpContext context = new HttpContext(new TestWorkerRequest(query, form, output));
            context.ApplicationInstance = application;
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                "session", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return context;
        }

        private string AutoComplete(string query, out HttpContext context, Action<HttpContext> prepare = null)
        {
            StringWriter output = new StringWriter();
            context = Context(query, null, output);
            if (prepare != null) prepare(context);
            new AutoCompleteHandler().ProcessRequest(context);
            context.Response.Flush();
            return output.ToString();
        }

        [Fact]
        public void AutoCompleteHandlerWritesOneLinePerItemOfTheServiceAndKeepsThemInTheSession()
        {
            RecordingService service = new RecordingService();
            service.Items = new List<object> { new Unit { UnitID = 1, Name = "Kilogram" }, new Unit { UnitID = 2, Name = "Kilometre" } };
            application.AutoCompleteProvider.RegisterService("units", service);
            HttpContext context;

            // The service gets the typed prefix and the condition the control left in the session;
            // each item is written as its named property.
            string answer = AutoComplete("service=units&q=Kil&item=found&condition=cond&propertyName=Name", out context,
                c => c.Session["cond"] = "only-enabled");
            Assert.Equal("Kilogram" + Environment.NewLine + "Kilometre" + Environment.NewLine, answer);
            Assert.Equal("Kil", service.Token);
            Assert.Equal("only-enabled", service.Criterion);
            Assert.Same(service.Items, context.Session["found"]);

            // Without a property name the item's own text is written.
            answer = AutoComplete("service=units&q=Kil", out context);
            Assert.Equal("Unit 1" + Environment.NewLine + "Unit 2" + Environment.NewLine, answer);

            // An unknown service or an empty prefix answers nothing and stores an empty list.
            service.Token = null;
            Assert.Equal(string.Empty, AutoComplete("service=none&q=Kil&item=found", out context));
            Assert.Empty((IList)context.Session["found"]);
            Assert.Equal(string.Empty, AutoComplete("service=units&q=&item=found", out context));
            Assert.Null(service.Token);
        }

        private string Tree(string form)
        {
            StringWriter output = new StringWriter();
            HttpContext context = Context(string.Empty, form, output);
            new AjaxTreeHandler().ProcessRequest(context);
            return output.ToString();
        }

        [Fact]
        public void AjaxTreeHandlerAnswersLevelAndReorderRequestsOfTheNamedService()
        {
            // The handler registers the "Test" service itself; a level request lists its nodes.
            string level = Tree("serviceName=Test&request=level&id=34");
            Assert.Contains("\"Title\":\"Book\"", level);
            Assert.Contains("\"Title\":\"Electronic\"", level);
            Assert.Contains("\"HasChildren\":true", level);

            // A reorder request answers the service's command result.
            Assert.Contains("\"IsSuccess\":true", Tree("serviceName=Test&request=reorder&sequence=2,x,1"));

            // An unknown service or request answers nothing.
            Assert.Equal(string.Empty, Tree("serviceName=Other&request=level"));
            Assert.Equal(string.Empty, Tree("serviceName=Test&request=move"));
        }
    }
}

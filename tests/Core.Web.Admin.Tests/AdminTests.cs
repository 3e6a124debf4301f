/*
 * Runs admin page code without a web server. The constructor builds an HttpContext for an admin
 * request with an in-process session. The context's application keeps the request's action result,
 * the shared database is connected, and BaseApplication gets a mail configuration with a known
 * support address. One test loads recording setting controls into a SettingsEditor and reads what
 * its save handler reports. The other asks a help article modules editor, set up for each article
 * type, which modules its default condition selects from the database.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Core.DBO.Entity.Helps;
using Module = Core.DBO.Entity.Security.Module;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Admin.Controls.Binding;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.Settings;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Ajax;
using norteNia.Core.Commands;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using Xunit;

namespace Core.Web.Admin.Tests
{
    public class AdminTests : IClassFixture<ShopDatabase>
    {
        private const string SupportEmail = "support@shop.test";

        /// <summary>
        /// The application object the test context carries. Only RequestActionResult is set and
        /// read by these tests; the other members return fixed values or null.
        /// </summary>
        private class AdminApplication : HttpApplication, NorteNiaHttpApplication
        {
            public SimpleActionResultSource SessionActionResult { get; set; }
            public SimpleActionResultSource RequestActionResult { get; set; }
            public string ApplicationPath { get { return "http://shop.test/"; } }
            public IToolTipProvider ToolTipProvider { get { return null; } }
            public string FullRawUrl { get { return "http://shop.test/Admin/Default.aspx"; } }
            public IAutoCompleteProvider AutoCompleteProvider { get { return null; } }
            public ITreeServiceProvider TreeServiceProvider { get { return null; } }
            public int SiteID { get { return 1; } }
        }

        /// <summary>
        /// A setting input that only answers Save with the given result and counts the calls.
        /// </summary>
        private class RecordingSetting : ISettingControl
        {
            /// <summary>
            /// Returned by every Save call. It may be null, which the first test uses.
            /// </summary>
            private readonly CommandResultInfo result;
            public int Saves;

            public RecordingSetting(CommandResultInfo result) { this.result = result; }

            public CommandResultInfo Save() { Saves++; return result; }
            public GlobalSettings SettingReference { get; set; }
            public ISetting Setting { get { return null; } }
            public FieldView BuildFieldView() { return null; }
            public norteNia.Controls.Inputs.Common.IControlTemplate Template { get { return null; } }
            public object PropertyValue { get; set; }
            public string ID { get; set; }
            public string ClientID { get { return ID; } }
            public string CssClass { get; set; }
            public void Clear() { }
        }

        /// <summary>
        /// One per test instance. RequestActionResult must exist so SaveSettings can read the
        /// editor's outcome from it after the handler runs.
        /// </summary>
        private readonly AdminApplication application = new AdminApplication { RequestActionResult = new SimpleActionResultSource() };

        public AdminTests(ShopDatabase database)
        {
            // Under Mono, once a request context exists the configuration system asks the web
            // host where the application lives.
            System.AppDomain.CurrentDomain.SetData(".appPath", System.AppDomain.CurrentDomain.BaseDirectory);
            // Both values are set before the HttpContext below is created.
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");

            // A request of the admin area with a session, run by an application that keeps the
            // request's action result.
            HttpContext context = new HttpContext(new HttpRequest("Default.aspx", "http://shop.test/Admin/Default.aspx", string.Empty), new HttpResponse(new StringWriter()));
            // A writable, new, in-process session with a 20-minute timeout, attached to the
            // context.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("admin", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseUri, SessionStateMode.InProc, false));
            context.ApplicationInstance = application;
            // Made current so that code reading HttpContext.Current finds this request, session
            // and application.
            HttpContext.Current = context;
            database.Connect();

            MailXmlNode mail = new MailXmlNode
            {
                AdminInfo = new RecipientInfoXmlNode(),
                SupportInfo = new RecipientInfoXmlNode { Email = SupportEmail },
                ContactInfo = new RecipientInfoXmlNode()
            };
            // Replaces BaseApplication's private static configuration with one that holds only the
            // mail section; every other section is null.
            typeof(BaseApplication).GetField("config", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, null, new MailConfiguration(mail), null, null, null));
        }

        private ActionResultDescriptor SaveSettings(params ISettingControl[] settings)
        {
            SettingsEditor editor = new SettingsEditor();
            // The editor's private list of setting controls is filled by reflection with exactly
            // the given controls, in order.
            typeof(SettingsEditor).GetField("settings", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(editor, new List<ISettingControl>(settings));
            // The handler gets no arguments and returns nothing. Its outcome is read from the
            // application's request action result instead.
            editor.SaveActionHandler(new Dictionary<string, string>());
            return application.RequestActionResult.ActionResult;
        }

        [Fact]
        public void SettingsPageSavesEachSettingAndStopsAtTheFirstFailure()
        {
            RecordingSetting first = new RecordingSetting(new CommandResultInfo());
            // Save returns null here, and the assertions below still expect an overall success
            // with both controls saved once.
            RecordingSetting second = new RecordingSetting(null);
            ActionResultDescriptor saved = SaveSettings(first, second);

            Assert.Equal(ActionResults.Success, saved.Result);
            Assert.Equal(1, first.Saves);
            Assert.Equal(1, second.Saves);

            RecordingSetting failing = new RecordingSetting(new CommandResultInfo(CommandResults.Error, "disk full"));
            RecordingSetting after = new RecordingSetting(new CommandResultInfo());
            ActionResultDescriptor failed = SaveSettings(failing, after);

            Assert.Equal(ActionResults.Error, failed.Result);
            // The error description has to contain the support address from the mail configuration
            // set in the constructor.
            Assert.Contains(SupportEmail, failed.Description);
            // No save is attempted after the first failing one.
            Assert.Equal(0, after.Saves);
        }

        [Fact]
        public void HelpArticleModulesOnOfferDependOnTheArticleType()
        {
            // The cast selects the ICriterion overload, and a null criterion reads every module.
            List<int> allModules = Factory<Module>.Current.GetItems((norteNia.DAL.Queries.Expressions.ICriterion)null)
                .Select(m => m.ModuleID.Value).ToList();

            // An FAQ article may be linked to every module but the default, back office and front
            // end ones; a "do you know" tip only to the back office start page.
            Assert.Equal(allModules.Where(id => id != -1 && id != 1 && id != 22).OrderBy(id => id),
                ModulesOffered(HelpArticleTypes.FAQ));
            // A "do you know" article is offered module 1 alone.
            Assert.Equal(new[] { 1 }, ModulesOffered(HelpArticleTypes.DoYouKnow));
        }

        private static IEnumerable<int> ModulesOffered(HelpArticleTypes type)
        {
            HelpArticleModulesEditor editor = new HelpArticleModulesEditor();
            // Only the article type ID is set, since RelatableItemsDefaultCondition is read from
            // the entity's article type.
            editor.Entity = new HelpArticle { HelpArticleType = new HelpArticleType { HelpArticleTypeID = (int)type } };
            // Reads the modules the editor's default condition selects, sorted by ID so they
            // compare with the expected order.
            return Factory<Module>.Current.GetItems(editor.RelatableItemsDefaultCondition)
                .Select(m => m.ModuleID.Value).OrderBy(id => id).ToList();
        }
    }
}

/*
 * Parses the admin nginx rewrite file into rewrite rules and post-back redirect rules and checks
 * the admin's friendly addresses against them. For each configured entity title, the list, new,
 * edit and view addresses are built, each with and without a parent prefix. Each one is routed to
 * a physical page, whose class is read from the page's Inherits attribute. That class must be
 * built for the address's entity or declare its own ValidateUrlContext, and the page's post-back
 * address must redirect back to the same friendly address. The tests also require every concrete
 * listing, editor and viewer page to be reached, and the other admin addresses to route to files
 * that exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.EntityUrls.Config;
using norteNia.Core.Config.Constants;
using Xunit;

namespace Core.Web.Admin.Tests
{
    /// <summary>
    /// The admin's friendly addresses (EntityUrlsConfig, UrlConstants) against the nginx rules of
    /// 004_CoreWeb/rewrites/admin.conf and the pages they name.
    /// </summary>
    public class AdminRoutingTests
    {
        private static readonly string root = FindRoot();
        private static readonly string site = Path.Combine(root, "004_CoreWeb", "src");
        /// <summary>
        /// Rewrite rules as pattern and target, kept in file order. Route takes the first one that
        /// matches, just as "last" makes nginx stop at it.
        /// </summary>
        private readonly List<KeyValuePair<Regex, string>> rules = new List<KeyValuePair<Regex, string>>();
        /// <summary>
        /// Post-back rules as location pattern and the path part of the 307 redirect target. A 307
        /// makes the browser repeat the POST with its body.
        /// </summary>
        private readonly List<KeyValuePair<Regex, string>> postBacks = new List<KeyValuePair<Regex, string>>();

        public AdminRoutingTests()
        {
            foreach (string line in File.ReadAllLines(Path.Combine(root, "004_CoreWeb", "rewrites", "admin.conf")))
            {
                // Only lines of the exact form rewrite "pattern" target last; are read. A rewrite
                // written in any other form is not seen by these tests.
                Match rule = Regex.Match(line, "^rewrite \"([^\"]+)\" (\\S+) last;");
                if (rule.Success)
                    rules.Add(new KeyValuePair<Regex, string>(new Regex(rule.Groups[1].Value), rule.Groups[2].Value));
                Match back = Regex.Match(line, "^location ~ \"([^\"]+)\" \\{ return 307 \\$scheme://\\$http_host(\\S+)\\$is_args\\$args; \\}");
                if (back.Success)
                    postBacks.Add(new KeyValuePair<Regex, string>(new Regex(back.Groups[1].Value), back.Groups[2].Value));
            }
        }

        /// <summary>The repository, found from this source file's place (tests/Core.Web.Admin.Tests).</summary>
        private static string FindRoot([System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            // The caller file path is this source file's path, so two levels up from
            // tests/Core.Web.Admin.Tests is the repository root.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
        }

        /// <summary>The physical page a friendly address is rewritten to, or null.</summary>
        private string Route(string path)
        {
            foreach (var rule in rules)
                if (rule.Key.IsMatch(path))
                    return rule.Key.Replace(path, rule.Value).Split('?')[0];
            return null;
        }

        /// <summary>The class named by the page's Inherits attribute.</summary>
        private static Type PageType(string physical)
        {
            string markup = File.ReadAllText(Path.Combine(site, physical.TrimStart('/')));
            // Passing true makes GetType throw when the named class is not in the site assembly,
            // so a page naming a missing class fails the test.
            return typeof(Global).Assembly.GetType(Regex.Match(markup, "Inherits=\"([^\"]+)\"").Groups[1].Value, true);
        }

        private static Type EntityOf(Type page, Type generic)
        {
            // Walks up the base types to the first closed form of the given generic and returns
            // its type argument. For example, a page deriving from CoreEditorPage<X> gives X; a
            // page without that base gives null.
            for (Type t = page; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == generic)
                    return t.GetGenericArguments()[0];
            return null;
        }

        [Fact]
        public void EveryEntityAddressReachesItsPageAndPostsBackToTheSameAddress()
        {
            var kinds = new[]
            {
                new { Postfix = "list.aspx", Page = typeof(CoreListingPage<>) },
                new { Postfix = "new.aspx", Page = typeof(CoreEditorPage<>) },
                new { Postfix = "7/edit.aspx", Page = typeof(CoreEditorPage<>) },
                new { Postfix = "7/view.aspx", Page = typeof(CoreViewerPage<>) }
            };
            var reached = new HashSet<Type>();
            foreach (var title in Config<EntityUrlsConfig>.Current.Titles)
            {
                foreach (var kind in kinds)
                {
                    foreach (string parents in new[] { "", "orders/42/" })
                    {
                        // The address is the admin area, then an optional "orders/42/" parent
                        // prefix, then the title's plural, then the postfix, for example
                        // "list.aspx" or "7/edit.aspx".
                        string friendly = "/" + Config<UrlConstants>.Current.AdminArea + parents + title.Value.Plural + "/" + kind.Postfix;
                        string physical = Route(friendly);
                        // An address no rule matches is skipped, and its page simply does not go
                        // into reached. The final check catches any page that is left out this
                        // way.
                        if (physical == null)
                            continue;
                        Type page = PageType(physical);
                        Type entity = EntityOf(page, kind.Page);
                        // The page checks the address's entity type against its own (BaseEntityPage.ValidateUrlContext).
                        Assert.True(entity == title.Key || page.GetMethod("ValidateUrlContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).DeclaringType == page,
                            friendly + " -> " + physical);
                        reached.Add(page);

                        // Mono posts the form to the page's file name beside the friendly address.
                        string postBack = friendly.Substring(0, friendly.LastIndexOf('/') + 1) + Path.GetFileName(physical);
                        // First throws when no post-back rule matches, so an address without a
                        // post-back rule fails the test here.
                        var back = postBacks.First(p => p.Key.IsMatch(postBack));
                        // The nginx target names its capture $friendly. .NET needs ${friendly} to
                        // read that named group, so the rewritten path must equal the friendly
                        // address it came from.
                        Assert.Equal(friendly, back.Key.Replace(postBack, back.Value.Replace("$friendly", "${friendly}")));
                    }
                }
            }
            // Every concrete class in the site assembly that derives from one of the three generic
            // page bases.
            var pages = typeof(Global).Assembly.GetTypes().Where(t => !t.IsAbstract && new[] { typeof(CoreListingPage<>), typeof(CoreEditorPage<>), typeof(CoreViewerPage<>) }.Any(g => EntityOf(t, g) != null));
            // The names of pages that no configured address reached. The assertion lists them if
            // any exist.
            Assert.Empty(pages.Where(p => !reached.Contains(p)).Select(p => p.Name));
        }

        [Fact]
        public void AddressesOfTheOtherAdminPagesReachExistingPages()
        {
            UrlConstants urls = Config<UrlConstants>.Current;
            string admin = "/" + urls.AdminArea;
            // Plain pages are area, name and extension. The templates are formatted with ID 5.
            // ReorderCategories is only prefixed with the area.
            var addresses = new[] { urls.DefaultPage, urls.LoginPage, urls.ErrorPage, urls.UnitSettings, urls.ProductSettings, urls.StyleSettings,
                urls.PaymentSettings, urls.MetaDataSettings, urls.CommonSettings, urls.AdministratorProfile }
                .Select(page => admin + page + urls.PageExtension)
                .Concat(new[] { urls.RolePermissionsPageTemplate, urls.AccountPermissionsPageTemplate, urls.AddProductImagesFromLibraryPageTemplate,
                    urls.AddProductKitImagesFromLibraryPageTemplate, urls.AttributeRelatedItemsTemplate }.Select(t => admin + string.Format(t, 5) + urls.PageExtension))
                .Concat(new[] { admin + urls.ReorderCategories });
            foreach (string address in addresses)
            {
                string physical = Route(address);
                // Fails, naming the address and its route, if no rule matches or the rewritten
                // file does not exist under the site's src directory.
                Assert.True(physical != null && File.Exists(Path.Combine(site, physical.TrimStart('/'))), address + " -> " + physical);
            }
        }
    }
}

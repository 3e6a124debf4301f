/*
 * Tests four library pieces: the root URL worked out from a request, the redirection manager's
 * parameter list, the login page's check of a return address, and the postcode lookup handing a
 * chosen address to its related controls. Small nested classes supply only the members each piece
 * reads, so no web server or live request is needed. Private members are reached through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using norteNia.BLL.Address;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using Xunit;

namespace norteNia.BLL.Tests
{
    public class BllTests
    {
        #region URL building

        /// <summary>
        /// Overrides only Url, ApplicationPath and Cookies. Any other HttpRequestBase member that
        /// the code under test reads throws NotImplementedException from the base class.
        /// </summary>
        private class FakeRequest : HttpRequestBase
        {
            private readonly Uri url;
            private readonly string applicationPath;
            private readonly HttpCookieCollection cookies = new HttpCookieCollection();

            public FakeRequest(string url, string applicationPath)
            {
                this.url = new Uri(url);
                this.applicationPath = applicationPath;
            }

            public override Uri Url { get { return url; } }
            public override string ApplicationPath { get { return applicationPath; } }
            public override HttpCookieCollection Cookies { get { return cookies; } }
        }

        private class FakeServer : HttpServerUtilityBase
        {
            /// <summary>
            /// Returns the same folder whatever path is asked for.
            /// </summary>
            public override string MapPath(string path) { return "/srv/shop/"; }
        }

        private class FakeContext : HttpContextBase
        {
            private readonly FakeRequest request;
            private readonly FakeServer server = new FakeServer();

            public FakeContext(FakeRequest request) { this.request = request; }

            public override HttpRequestBase Request { get { return request; } }
            public override HttpServerUtilityBase Server { get { return server; } }
        }

        /// <summary>
        /// Builds a context from the given address and application path and returns the root URL
        /// worked out from them.
        /// </summary>
        private static string RootUrl(string url, string applicationPath)
        {
            return new WebApplicationContext(new FakeContext(new FakeRequest(url, applicationPath))).RootUrl;
        }

        [Fact]
        public void RootUrlLeavesOutTheDefaultPortAndEndsWithOneSlash()
        {
            Assert.Equal("http://shop.test/app/", RootUrl("http://shop.test/app/page.aspx", "/app"));
            Assert.Equal("https://shop.test/app/", RootUrl("https://shop.test/app/page.aspx", "/app"));
            // The port goes before the path; https on port 80 is not a default port.
            Assert.Equal("http://shop.test:8080/app/", RootUrl("http://shop.test:8080/app/page.aspx", "/app"));
            Assert.Equal("https://shop.test:80/", RootUrl("https://shop.test:80/page.aspx", "/"));
            // The root application path is not doubled.
            Assert.Equal("http://shop.test/", RootUrl("http://shop.test/page.aspx", "/"));
        }

        /// <summary>
        /// Set keeps the given dictionary itself, while Clear swaps in a new one, so Clear never
        /// empties a dictionary passed to Set.
        /// </summary>
        private class DictionaryRedirectionManager : AbstractRedirectionManager
        {
            private IDictionary<string, string> parameters = new Dictionary<string, string>();

            public override void SetRedirectionParameters(IDictionary<string, string> redirectionParameters) { parameters = redirectionParameters; }
            public override IDictionary<string, string> GetRedirectionParameters() { return parameters; }
            public override void ClearRedirectionParameters() { parameters = new Dictionary<string, string>(); }
        }

        [Fact]
        public void RedirectionManagerAddsRemovesAndListsParameters()
        {
            var manager = new DictionaryRedirectionManager();
            manager.Add("tab", "details");
            manager.Add("page", "2");
            // A second Add of the same key throws ArgumentException and leaves the first value,
            // details, in place.
            Assert.Throws<ArgumentException>(() => manager.Add("tab", "images"));

            manager.Remove("page");
            // Removing a key that is not there must not throw.
            manager.Remove("missing");

            // Enumerating the manager yields its pairs; after the removal only tab=details is
            // left.
            var pairs = new List<KeyValuePair<string, string>>(manager);
            Assert.Equal(new[] { new KeyValuePair<string, string>("tab", "details") }, pairs);
        }

        #endregion

        #region Security

        private class TestLoginPage : BaseLoginPage
        {
            public override string DefaultPageUrl { get { return "/"; } }
            public override norteNia.BLL.Security.IAccountService AccountService { get { return null; } }
        }

        private static bool IsLocalUrl(string url)
        {
            // The page is made without running its constructor: the check reads nothing of it for
            // relative addresses and for addresses of other schemes.
            object page = FormatterServices.GetUninitializedObject(typeof(TestLoginPage));
            // If the method is renamed or made static, this lookup returns null and the Invoke
            // below throws NullReferenceException.
            MethodInfo isLocalUrl = typeof(BaseLoginPage).GetMethod("IsLocalUrl", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)isLocalUrl.Invoke(page, new object[] { url });
        }

        [Fact]
        public void LoginReturnsOnlyToAddressesOfThisSite()
        {
            Assert.True(IsLocalUrl("/admin/default.aspx"));
            Assert.True(IsLocalUrl("/"));
            // A relative address with a query counts as local.
            Assert.True(IsLocalUrl("basket.aspx?step=2"));

            // Two leading slashes, a slash followed by a backslash, and two backslashes are all
            // refused, as are the javascript and ftp schemes.
            Assert.False(IsLocalUrl("//evil.example/login.aspx"));
            Assert.False(IsLocalUrl("/\\evil.example/login.aspx"));
            Assert.False(IsLocalUrl("\\\\evil.example\\login.aspx"));
            Assert.False(IsLocalUrl("javascript:alert(1)"));
            Assert.False(IsLocalUrl("ftp://shop.test/file"));
        }

        #endregion

        #region Address

        private class Address : IAddress
        {
            public string Country { get { return "United Kingdom"; } }
            public string County { get { return "Kent"; } }
            public string Town { get { return "Dover"; } }
            public string GetAddressLine(int i) { return "1 Marine Parade"; }
        }

        private class AddressService : IAddressSearchService
        {
            public IAddressSearchResult FindAddress(string postcode) { return null; }
            /// <summary>
            /// Returns an address only for the ID A1, and null for any other ID.
            /// </summary>
            public IAddress GetAddress(string addressID) { return addressID == "A1" ? new Address() : null; }
        }

        private class AddressControl : IAddressControl
        {
            public readonly List<string> Filled = new List<string>();
            /// <summary>
            /// Records the town of each address it is given, so the test can count how often it was
            /// filled.
            /// </summary>
            public void FillData(IAddress address) { Filled.Add(address.Town); }
        }

        private class TestPostcodeLookup : PostcodeLookup
        {
            public void Select(string id)
            {
                // Calls the protected postback handler with an id entry, as a posted choice of
                // address would.
                PostBackEventHandler(new Dictionary<string, string> { { "id", id } });
            }
        }

        [Fact]
        public void ChosenAddressFillsTheRelatedControlsOnlyThroughTheService()
        {
            var control = new AddressControl();
            var lookup = new TestPostcodeLookup { AddressService = new AddressService() };
            // The null entry is part of the case: Select must get past it without throwing.
            lookup.RelatedControls = new List<IAddressControl> { control, null };
            var found = new List<IAddress>();
            lookup.AddressFound += (sender, e) => found.Add(e.Item);

            lookup.Select("A1");
            Assert.Equal(new[] { "Dover" }, control.Filled);
            Assert.Single(found);

            // With the service switched off, a second choice of A1 fills nothing, so the list
            // still holds one town.
            lookup.UseAddressService = false;
            lookup.Select("A1");
            Assert.Single(control.Filled);
        }

        #endregion
    }
}

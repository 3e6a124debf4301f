/*
 * Runs FindAddress and GetAddress of PostcodeService against a listener that returns canned SOAP
 * envelopes, and checks both the request posted and how result or error answers turn into
 * IAddressSearchResult and IAddress. Answer wraps the given content in an envelope with
 * OperationResponse and OperationResult elements in the PostcodeAnywhere2 namespace. WithEndpoint
 * finds a free port, starts an HttpListener with a thread that answers exactly one request, points
 * the proxy's URL setting at it through reflection and then runs the call. Each test call
 * therefore needs its own WithEndpoint, since a listener serves one request only.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using norteNia.BLL.Address;
using norteNia.PostcodeAWIntegration;
using Xunit;

namespace norteNia.PostcodeAWIntegration.Tests
{
    /// <summary>
    /// Runs PostcodeService through the real LookupUK proxy against a SOAP endpoint on the
    /// loopback address, reached through the proxy's URL setting.
    /// </summary>
    public class PostcodeServiceTests
    {
        /// <summary>
        /// Name of the application setting holding the LookupUK proxy URL; WithEndpoint overwrites
        /// it before each call.
        /// </summary>
        private const string UrlSetting = "norteNia_PostcodeAWIntegration_uk_co_postcodeanywhere_services_LookupUK";

        [Fact]
        public void FindAddress_TurnsResultsOrErrorIntoAddressSearchResult()
        {
            string found = Answer("ByPostcode",
                "<IsError>false</IsError><Results>" +
                "<InterimResult><Id>101</Id><Description>1 High Street</Description></InterimResult>" +
                "<InterimResult><Id>102</Id><Description>2 High Street</Description></InterimResult>" +
                "</Results>");
            string failed = Answer("ByPostcode", "<IsError>true</IsError><ErrorMessage>Postcode not found</ErrorMessage>");

            string request = null;
            // The callback keeps the SOAPAction header followed by the request body, so the
            // asserts below can check both the action and the posted fields.
            IAddressSearchResult result = WithEndpoint(found, r => request = r,
                () => new PostcodeService("ACC", "KEY").FindAddress("AB12CD"));

            Assert.StartsWith("\"PostcodeAnywhere2/ByPostcode\"", request);
            Assert.Contains("<Postcode>AB12CD</Postcode>", request);
            Assert.Contains("<AccountCode>ACC</AccountCode>", request);
            Assert.Equal(AddressRequestResult.Success, result.RequestResult);
            // On success Description stays null and each InterimResult becomes one entry, its Id
            // used as AddressID.
            Assert.Null(result.Description);
            Assert.Equal(new[] { "101:1 High Street", "102:2 High Street" },
                result.Entries.Select(e => e.AddressID + ":" + e.Description).ToArray());

            IAddressSearchResult error = WithEndpoint(failed, r => { },
                () => new PostcodeService("ACC", "KEY").FindAddress("ZZ99ZZ"));

            // An answer with IsError true gives Error, the ErrorMessage as Description and no
            // entries.
            Assert.Equal(AddressRequestResult.Error, error.RequestResult);
            Assert.Equal("Postcode not found", error.Description);
            Assert.Empty(error.Entries);
        }

        [Fact]
        public void GetAddress_UsesFirstAddressAndFillsGaps()
        {
            string answer = Answer("FetchAddress",
                "<Results><Address><Line1>1 High Street</Line1><PostTown>Leeds</PostTown></Address>" +
                "<Address><Line1>2 High Street</Line1><PostTown>York</PostTown><County>Yorks</County></Address></Results>");

            IAddress address = WithEndpoint(answer, r => { },
                () => new PostcodeService("ACC", "KEY").GetAddress("101"));

            // Only the first Address in Results is used, so line and town come from the Leeds
            // entry, not the York one; line index 4 has no value and returns the empty string.
            Assert.Equal("1 High Street", address.GetAddressLine(0));
            Assert.Equal(string.Empty, address.GetAddressLine(4));
            Assert.Equal("Leeds", address.Town);
            // The first address has no County or Country element, yet both come back non-empty.
            Assert.False(string.IsNullOrEmpty(address.County));
            Assert.False(string.IsNullOrEmpty(address.Country));
        }

        [Fact]
        public void GetAddress_OfAnExpiredId_GivesNoAddress()
        {
            string answer = Answer("FetchAddress", "<IsError>true</IsError><ErrorMessage>Address not found.</ErrorMessage><Results />");

            // An error answer with empty Results makes GetAddress return null.
            Assert.Null(WithEndpoint(answer, r => { }, () => new PostcodeService("ACC", "KEY").GetAddress("101")));
        }

        private static string Answer(string operation, string content)
        {
            // Builds the whole envelope as one string, with the operation name used in both the
            // response element and the result element.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<" + operation + "Response xmlns=\"PostcodeAnywhere2\"><" + operation + "Result>" + content +
                "</" + operation + "Result></" + operation + "Response></soap:Body></soap:Envelope>";
        }

        /// <summary>
        /// Serves the answer to one request on a free loopback port while the call runs.
        /// </summary>
        private static T WithEndpoint<T>(string answer, Action<string> onRequest, Func<T> call)
        {
            // Binding port 0 lets the system pick a free port; the probe is stopped at once so the
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // HttpListener prefixes must end in a slash; the same string is then used as the
            // service URL.
            string url = "http://127.0.0.1:" + port + "/LookupUK.asmx/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Thread server = new Thread(() =>
            {
                // GetContext blocks until the one request arrives; after answering it the thread
                // ends.
                HttpListenerContext context = listener.GetContext();
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                {
                    // The SOAPAction header comes first, which is why the test checks that the
                    // captured text starts with the quoted action.
                    onRequest(context.Request.Headers["SOAPAction"] + reader.ReadToEnd());
                }
                // The answer is sent as UTF-8 bytes to match the charset in the content type.
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            server.Start();

            // Reaches the Settings.Default instance of the service's assembly through reflection
            // to change the URL the proxy reads.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(PostcodeService).Assembly
                .GetType("norteNia.PostcodeAWIntegration.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings[UrlSetting] = url;
            try
            {
                return call();
            }
            finally
            {
                // Waits up to five seconds for the server thread, then closes the listener whether
                // the call returned or threw.
                server.Join(5000);
                listener.Close();
            }
        }
    }
}

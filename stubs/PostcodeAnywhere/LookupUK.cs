// Stand-in for the Postcode Anywhere LookupUK web service (SOAP, XML namespace "PostcodeAnywhere2"),
// which the LookupUK proxy of norteNia.PostcodeAWIntegration calls. The site hosts it as
// ~/PostcodeAnywhere/LookupUK.asmx; only the operations PostcodeService calls (ByPostcode,
// FetchAddress) are answered, from the made-up addresses in postcodes.xml in the site's bin folder.
// Account code and licence key are not checked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace PostcodeAnywhere.Stub
{
    [WebService(Namespace = "PostcodeAnywhere2")]
    [WebServiceBinding(Name = "LookupUKSoap", Namespace = "PostcodeAnywhere2")]
    public class LookupUK : WebService
    {
        private const string DataFile = "postcodes.xml";

        /// <summary>
        /// Lists the addresses at a postcode (spaces and case ignored); an unknown postcode gives an empty list.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod("PostcodeAnywhere2/ByPostcode", RequestNamespace = "PostcodeAnywhere2", ResponseNamespace = "PostcodeAnywhere2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public InterimResults ByPostcode(string Postcode, string AccountCode, string LicenseKey, string MachineId)
        {
            string wanted = Normalise(Postcode);
            if (wanted.Length == 0)
                return new InterimResults { IsError = true, ErrorMessage = "Please enter a postcode.", Results = new InterimResult[0] };
            return new InterimResults
            {
                Results = Addresses().Where(a => Normalise((string)a.Attribute("postcode")) == wanted)
                    .Select(a => new InterimResult { Id = (string)a.Attribute("id"), Description = Describe(a) })
                    .ToArray()
            };
        }

        /// <summary>
        /// Gives the address with the id that ByPostcode listed.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod("PostcodeAnywhere2/FetchAddress", RequestNamespace = "PostcodeAnywhere2", ResponseNamespace = "PostcodeAnywhere2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AddressResults FetchAddress(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId)
        {
            XElement found = Addresses().FirstOrDefault(a => (string)a.Attribute("id") == Id);
            if (found == null)
                return new AddressResults { IsError = true, ErrorMessage = "Address not found.", Results = new Address[0] };
            return new AddressResults
            {
                Results = new[]
                {
                    new Address
                    {
                        Line1 = (string)found.Attribute("line1"),
                        Line2 = (string)found.Attribute("line2"),
                        Line3 = (string)found.Attribute("line3"),
                        Line4 = (string)found.Attribute("line4"),
                        Line5 = (string)found.Attribute("line5"),
                        PostTown = (string)found.Attribute("postTown"),
                        County = (string)found.Attribute("county")
                    }
                }
            };
        }

        private static IEnumerable<XElement> Addresses()
        {
            return XDocument.Load(Path.Combine(HttpRuntime.BinDirectory, DataFile)).Root.Elements("address");
        }

        private static string Normalise(string postcode)
        {
            return new string((postcode ?? string.Empty).Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();
        }

        private static string Describe(XElement address)
        {
            return string.Join(", ", new[] { "line1", "line2", "line3", "line4", "line5", "postTown" }
                .Select(n => (string)address.Attribute(n)).Where(v => !string.IsNullOrEmpty(v)).ToArray());
        }
    }

    [XmlType(Namespace = "PostcodeAnywhere2")]
    public class InterimResults
    {
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
        public InterimResult[] Results { get; set; }
    }

    [XmlType(Namespace = "PostcodeAnywhere2")]
    public class InterimResult
    {
        public string Id { get; set; }
        public string Description { get; set; }
    }

    [XmlType(Namespace = "PostcodeAnywhere2")]
    public class AddressResults
    {
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
        public Address[] Results { get; set; }
    }

    [XmlType(Namespace = "PostcodeAnywhere2")]
    public class Address
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string Line3 { get; set; }
        public string Line4 { get; set; }
        public string Line5 { get; set; }
        public string PostTown { get; set; }
        public string County { get; set; }
    }

    [XmlType(Namespace = "PostcodeAnywhere2")]
    public enum enLanguage
    {
        enLanguageEnglish
    }

    [XmlType(Namespace = "PostcodeAnywhere2")]
    public enum enContentType
    {
        enContentStandardAddress
    }
}

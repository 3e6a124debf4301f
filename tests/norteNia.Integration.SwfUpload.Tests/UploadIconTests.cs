/*
 * Runs FileCollection's upload path inside a fake web request whose files live in a temporary site
 * folder. The test builds the collection as the upload control does, with a FormatIconsGenerator
 * that maps ".xml" to an icon address and has a default address. It then adds a small file and
 * checks two things: that the thumbnail URL is the matching icon address, and that the file URL
 * joins the virtual folder to the name the file was saved under.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using norteNia.Integration.SwfUpload.Model;
using Xunit;

namespace norteNia.Integration.SwfUpload.Tests
{
    public class UploadIconTests : IDisposable
    {
        /// <summary>
        /// The field is static so that SiteRequest's base-constructor call can reach it. The folder
        /// is created once, when the class is first used.
        /// </summary>
        private static readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid())).FullName;

        /// <summary>
        /// A request of the site whose files lie in the test's folder.
        /// </summary>
        private class SiteRequest : SimpleWorkerRequest
        {
            public SiteRequest() : base("/", folder, "import.aspx", string.Empty, new StringWriter()) { }

            /// <summary>
            /// Trimming both '~' and '/' lets an app-relative path such as "~/UserFiles/Import/"
            /// resolve inside the test folder.
            /// </summary>
            public override string MapPath(string path) { return Path.Combine(folder, path.TrimStart('~', '/')); }
        }

        public void Dispose()
        {
            // Clearing the current context keeps this fake request from leaking into later tests
            // on the same thread.
            HttpContext.Current = null;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ChosenFileShowsItsFormatIconFromTheIconsAddress()
        {
            // Under Mono the configuration system asks the web host where the application lives.
            AppDomain.CurrentDomain.SetData(".appPath", folder);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new SiteRequest());
            // As the upload control builds it: format icons given by their addresses.
            FileCollection files = new FileCollection("~/UserFiles/Import/", "UploadThumbnails");
            files.ThumbnailGenerators.Add(new FormatIconsGenerator(
                new[] { new FileFormatIcon { Extension = ".xml", IconPath = "http://shop.test/admin/files/swfupload/formats/officce/spreadsheet.png" } },
                "http://shop.test/admin/files/swfupload/formats/default.png"));

            // The few content bytes are incidental; the name "items.xml" supplies the extension
            // that selects the icon.
            Model.File file = files.AddFile(new MemoryStream(new byte[] { 60, 97, 47, 62 }), "items.xml", "items", HttpContext.Current);

            Assert.Equal("http://shop.test/admin/files/swfupload/formats/officce/spreadsheet.png", file.Thumbnail.Url);
            // The saved name is read back from file.Path, because the stored file need not keep
            // the name it was uploaded with.
            Assert.Equal("/UserFiles/Import/" + Path.GetFileName(file.Path), file.Url);
        }
    }
}

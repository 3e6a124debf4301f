/*
 * Checks the XML provider that Config<T>.Current uses for classes marked with ConfigProvider. The
 * public field initializers are the defaults, and the file path is resolved under the application
 * base directory. A missing file is written out with the defaults, while a file that fails to read
 * leaves the defaults in place and is not rewritten. Each test uses its own config class and file,
 * so the two tests share no file.
 */
using System;
using System.IO;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using Xunit;

namespace norteNia.Core.Tests
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Tests/ShopTestConfig.xml")]
    public class ShopTestConfig : Config<ShopTestConfig>
    {
        public string ShopName = "Default shop";

        public int PageSize = 10;
    }

    [ConfigProvider(typeof(XmlConfigProvider), "Config/Tests/ShopTestEditedConfig.xml")]
    public class ShopTestEditedConfig : Config<ShopTestEditedConfig>
    {
        public string ShopName = "Default shop";

        public int PageSize = 10;
    }

    public class ConfigProviderTests
    {
        [Fact]
        public void MissingFile_GetsTheDefaults_ThenEditedValuesAreRead()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Tests", "ShopTestConfig.xml");
            // The file is deleted so that the first access always starts without one, even after
            // an earlier run.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // First access: no file yet, so the defaults are used and written out.
            Assert.Equal("Default shop", Config<ShopTestConfig>.Current.ShopName);
            Assert.True(File.Exists(path));
            string written = File.ReadAllText(path);
            Assert.Contains("<ShopName>Default shop</ShopName>", written);

            // Editing the written file changes what the next access returns.
            File.WriteAllText(path, written.Replace("Default shop", "Edited shop").Replace("<PageSize>10</PageSize>", "<PageSize>25</PageSize>"));

            // The assertions below require this second access to read the edited file rather than
            // return the values loaded first.
            ShopTestConfig current = Config<ShopTestConfig>.Current;
            Assert.Equal("Edited shop", current.ShopName);
            Assert.Equal(25, current.PageSize);
        }

        [Fact]
        public void FileThatDoesNotRead_GivesTheDefaults_AndIsNotOverwritten()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Tests", "ShopTestEditedConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // PageSize holds text that is not an int. The whole read then falls back to defaults,
            // so even the valid ShopName comes back as the default.
            string edited = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ShopTestEditedConfig><ShopName>Edited shop</ShopName><PageSize>ten</PageSize></ShopTestEditedConfig>";
            File.WriteAllText(path, edited);

            Assert.Equal("Default shop", Config<ShopTestEditedConfig>.Current.ShopName);
            // The file must stay byte for byte as written; the defaults are not saved over it.
            Assert.Equal(edited, File.ReadAllText(path));
        }
    }
}

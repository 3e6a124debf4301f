using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.DAL.Constants
{
    /// <summary>
    /// Encryption settings.
    /// </summary>
    /// <remarks>
    /// Can be overriden using Config/EncryptionConfig.xml.
    /// </remarks>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/EncryptionConfig.xml")]
    public class EncryptionConfig : Config<EncryptionConfig>
    {
        #region Public string constants
        /// <summary>
        /// EncryptionUtility compares this on every encrypt and decrypt call. A changed value,
        /// including one from the XML override, regenerates the cipher key and IV.
        /// </summary>
        public string Key = "ENCRYPTION_KEY_PLACEHOLDER"; 
        #endregion
    }
}

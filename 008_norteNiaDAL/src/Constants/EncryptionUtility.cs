/*
 * Encrypts and decrypts string values with Rijndael, whose key and IV are derived from a
 * configured secret phrase, and shares one process-wide instance through Current. On each call,
 * Encrypt and Decrypt run EnsureKey under syncRoot, which rebuilds key and IV only when the
 * configured phrase changed. They then create a transform and do the work outside the lock.
 * NeedToEncrypt combines the IsEncrypted switch with the EncryptedTypes list so callers can decide
 * per value type. Decrypt returns its input unchanged when it cannot decode it.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.Core.Utilities;
using log4net.Core;

namespace norteNia.DAL.Constants
{
    /// <summary>
    /// Encrypts and decrypts stored values.
    /// </summary>
    /// <remarks>
    /// The secret phrase is taken from <see cref="EncryptionConfig"/>.
    /// </remarks>
    public class EncryptionUtility
    {
        #region Constants
        /// <summary>
        /// Public mirrors of the private sizes used by GenerateKey: a 24-byte key is 192 bits, and
        /// a 16-byte IV matches Rijndael's default 128-bit block.
        /// </summary>
        public const Int32 InitializationVectorSize = 16;
        public const Int32 KeySize = 24; 
        #endregion

        #region Private constants
        private const Int32 keySize = 24;
        private const Int32 ivSize = 16; 
        #endregion

        #region Private Fields
        private String secretPhrase = String.Empty;
        /// <summary>
        /// One provider instance is shared by all calls; its Key and IV are only changed inside
        /// syncRoot locks.
        /// </summary>
        private readonly SymmetricAlgorithm cryptoAlgorithmProvider = new RijndaelManaged(); 
        /// <summary>
        /// Nullable forms are listed separately because typeof(int?) is a different Type from
        /// typeof(int).
        /// </summary>
        private Type[] encryptedTypes = new Type[]{typeof(string), typeof(DateTime), typeof(DateTime?), typeof(Int32), typeof(int?), typeof(decimal), typeof(decimal?)};
        /// <summary>
        /// Off by default, so NeedToEncrypt returns false until IsEncrypted is set to true.
        /// </summary>
        private Boolean isEncrypted = false;
        #endregion

        #region Static
        /// <summary>
        /// Singleton thread-safety object.
        /// </summary>
        private static readonly object syncRoot = new object();

        private static readonly EncryptionUtility current = new EncryptionUtility();

        public static EncryptionUtility Current
        {
            get { return EncryptionUtility.current; }
        }
        #endregion

        #region Properties

        public Boolean IsEncrypted
        {
            get
            {
                lock (syncRoot)
                {
                    return isEncrypted;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    isEncrypted = value;
                }
            }
        }

        public Type[] EncryptedTypes
        {
            get
            {
                lock (syncRoot)
                {
                    // Returns the stored array itself, not a copy, so its elements can still be
                    // changed outside the lock.
                    return encryptedTypes;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    encryptedTypes = value;
                }
            }
        } 
        #endregion

        #region Public ovverided methods
        public static Boolean NeedToEncrypt(Type type)
        {
            // Both the global switch and the type's presence in EncryptedTypes are required.
            return EncryptionUtility.Current.IsEncrypted && ArrayUtility.Contain(EncryptionUtility.Current.EncryptedTypes, type);
        }

        public String Encrypt(String inputData)
        {
            // Null and empty input are returned unchanged rather than encrypted.
            if (!String.IsNullOrEmpty(inputData))
            {                
                ICryptoTransform transformator;
                // Checking the key and creating the encryptor under one lock keeps another thread
                // from swapping Key and IV in between; the transform is then used outside the
                // lock.
                lock (syncRoot)
                {
                    EnsureKey();
                    transformator = cryptoAlgorithmProvider.CreateEncryptor();
                }
                // UTF-8 bytes are encrypted and the result is Base64-encoded so the ciphertext can
                // be stored as text; Decrypt undoes these steps in reverse order.
                Byte[] inputBytes = Encoding.UTF8.GetBytes(inputData);
                Byte[] outputBytes = transformator.TransformFinalBlock(inputBytes, 0, inputBytes.Length);
                return Convert.ToBase64String(outputBytes);
            }
            else
            {
                return inputData;
            }
        }

        public String Decrypt(String encryptedData)
        {
            if (!String.IsNullOrEmpty(encryptedData))
            {
                ICryptoTransform transformator;
                lock (syncRoot)
                {
                    EnsureKey();
                    transformator = cryptoAlgorithmProvider.CreateDecryptor();
                }
                try
                {
                    Byte[] inputBytes = Convert.FromBase64String(encryptedData);
                    Byte[] outputBytes = transformator.TransformFinalBlock(inputBytes, 0, inputBytes.Length);
                    return Encoding.UTF8.GetString(outputBytes);
                }
                catch (Exception ex)
                {
                    // Invalid Base64 or a failed decryption is logged as a warning, and the
                    // original text is returned so the read does not fail.
                    Logger.LogFormat(Level.Warn, "Some data decryption throw exception (encryptedData - {0}, message - {1}).", encryptedData, ex.Message);
                    return encryptedData;
                }
            }
            else
            {
                return encryptedData; 
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Ensures the current cryptoAlgorithmProvider has the appropirate IV and Key values.
        /// </summary>
        private void EnsureKey()
        {
            // A key change in configuration takes effect on the next Encrypt or Decrypt call,
            // since the phrase is compared on every call.
            if (!norteNia.Core.Config.Constants.Config<EncryptionConfig>.Current.Key.Equals(secretPhrase))
            {
                secretPhrase = norteNia.Core.Config.Constants.Config<EncryptionConfig>.Current.Key;
                GenerateKey();
            }
        }

        /// <summary>
        /// Generates the key from the secret phrase.
        /// </summary>
        private void GenerateKey()
        {
            // SHA-384 yields 48 bytes: bytes 0–23 become the key, bytes 24–39 the IV, and the last
            // 8 are unused.
            Byte[] inputBytes = Encoding.UTF8.GetBytes(secretPhrase);
            SHA384Managed hashProvider = new SHA384Managed();
            // The return value is ignored and the same digest is read back from the Hash property
            // below.
            hashProvider.ComputeHash(inputBytes);
            Byte[] hash = hashProvider.Hash;
            Byte[] key = new Byte[keySize];
            Byte[] iv = new Byte[ivSize];
            for (Int32 i = 0; i < keySize; i++)
            {
                key[i] = hash[i];
            }
            for (Int32 i = 0; i < ivSize; i++)
            {
                iv[i] = hash[keySize + i];
            }
            // The same phrase always produces the same key and IV, so values encrypted in an
            // earlier run still decrypt while the phrase stays unchanged.
            cryptoAlgorithmProvider.Key = key;
            cryptoAlgorithmProvider.IV = iv;
        } 
        #endregion
    }
}

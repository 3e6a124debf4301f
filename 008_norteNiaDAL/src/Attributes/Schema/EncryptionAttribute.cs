/*
 * Marks a property or class for encryption. A bare [Encryption] leaves Encrypt true, so it
 * switches encryption on, and false must be given explicitly to turn it off.
 */
using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Purpose: Mark property that should be encrypted in database
    /// </summary>

    [AttributeUsage (AttributeTargets.Property | AttributeTargets.Class)]
    public class EncryptionAttribute : Attribute
    {
        private bool encrypt = true;

        public bool Encrypt {
            get {
                return encrypt;
            }
            set {
                encrypt = value;
            }
        }

        public EncryptionAttribute ()
        {
        }

        public EncryptionAttribute (bool encrypt)
        {
            this.encrypt = encrypt;
        }
    }
}

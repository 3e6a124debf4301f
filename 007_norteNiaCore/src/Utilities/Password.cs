/*
 * Stores a salted password hash and checks passwords against it. GenerateHash(string) draws a new
 * random 32-byte salt, merges it with the password's bytes and hashes the result with
 * HashAlgorithm, which is SHA-256 by default. VerifyPassword repeats that with the stored salt and
 * compares the Base64 text. Salt and hash must therefore be set first, by the constructor, the
 * setters or GenerateHash, and the same algorithm must be in place.
 */
using System;
using System.Security.Cryptography;

namespace norteNia.Core.Utilities {
    public class Password {
        public string Salt {
            get {
                return Convert.ToBase64String(salt);
            }
            set {
                this.salt = Convert.FromBase64String(value);
            }
        }

        public string Hash {
            get {
                return Convert.ToBase64String(hash);
            }
            set {
                this.hash = Convert.FromBase64String(value);
            }
        }

        /// <summary>
        /// Replacing this after hashing changes every later result, so stored hashes verify only
        /// under the algorithm that produced them.
        /// </summary>
        public HashAlgorithm HashAlgorithm
        {
            get
            {
                return hashAlgorithm;
            }
            set
            {
                this.hashAlgorithm = value;
            }
        }

        private HashAlgorithm hashAlgorithm = SHA256.Create();
        private byte[] salt;
        private byte[] hash;


        public Password() { }


        public Password(string hash, string salt) {
            this.Hash = hash;
            this.Salt = salt;
        }

        private static byte[] GenerateSalt()
        {
            var salt = new byte[32];
            var rng = RandomNumberGenerator.Create();
            rng.GetBytes(salt);
            return salt;
        }

        private byte[] GenerateHash(byte[] salt, string inputPassword)
        {
            var saltedPassword = ArrayUtility.MergeArrays(TextUtility.ToByteArray(inputPassword), salt);

            return hashAlgorithm.ComputeHash(saltedPassword);
        }

        public void GenerateHash(string inputPassword)
        {
            this.salt = GenerateSalt();
            this.hash = GenerateHash(salt, inputPassword);
        }

        public bool VerifyPassword(string inputPassword)
        {
            var hash = GenerateHash(salt, inputPassword);
            return Convert.ToBase64String(hash).Equals(this.Hash);
        }

        public static bool VerifyPassword(string inputPassword, string hash, string salt)
        {
            var password = new Password(hash, salt);
            return password.VerifyPassword(inputPassword);
        }

        /// <summary>
        /// Hashes against a given Base64 salt and returns Base64 text, leaving this instance's salt
        /// and hash unchanged.
        /// </summary>
        public string GenerateHash(string salt, string inputPassword)
        {
            return Convert.ToBase64String(GenerateHash(Convert.FromBase64String(salt), inputPassword));
        }
    }
}

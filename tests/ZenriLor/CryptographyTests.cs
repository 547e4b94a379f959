/*
 * Round-trips data through the cipher, signature and hash wrappers and checks how they fail on
 * wrong keys. The symmetric tests decrypt with a fresh instance built from the same password,
 * which shows the key and IV are derived from the password strings. The RSA and DSA tests pair a
 * key-owning instance with one built from only its public key. Encryption and verification use the
 * public side, while decryption and signing use the owner.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    public class CryptographyTests
    {
        /// <summary>
        /// 32 ASCII characters give 32 bytes, the 256-bit key these AES calls take. The "short" key
        /// below fails for that reason.
        /// </summary>
        private const string Key32 = "0123456789abcdef0123456789abcdef";

        [Fact]
        public void AES256_RoundTrip_IsDeterministicBase64()
        {
            string strEncrypted = AES256Manager.Encrypt("2027-12-31", Key32);

            // The same text and key give the same ciphertext, so encryption here has no random
            // per-call IV.
            Assert.Equal(strEncrypted, AES256Manager.Encrypt("2027-12-31", Key32));
            Assert.NotEqual("2027-12-31", strEncrypted);
            Assert.Equal("2027-12-31", AES256Manager.Decrypt(strEncrypted, Key32));
        }

        [Fact]
        public void TripleDES_SecurityManager_RoundTripsStringsAndBytes()
        {
            // Hangul text comes back intact, so the string overloads keep non-ASCII characters.
            string strEncrypted = SecurityManager.Encrypt("밝은매장 비밀", "pw");

            Assert.Equal("밝은매장 비밀", SecurityManager.Decrypt(strEncrypted, "pw"));
            Assert.Equal(new byte[] { 1, 2, 3 }, SecurityManager.Decrypt(SecurityManager.Encrypt(new byte[] { 1, 2, 3 }, "pw"), "pw"));
        }

        [Fact]
        public void RC2_And_Rijndael_DeriveTheSameKeyFromTheSamePassword()
        {
            byte[] abySource = Encoding.UTF8.GetBytes("block cipher data");

            byte[] abyRC2 = new RC2Manager("password", "iv").Encrypt(abySource);
            Assert.Equal(abySource, new RC2Manager("password", "iv").Decrypt(abyRC2));
            // Both classes derive their keys from the same "password" text: 16 bytes (128 bits)
            // for RC2 and 32 bytes (256 bits) for Rijndael.
            Assert.Equal(16, new RC2Manager("password", "iv").Provider.Key.Length);

            byte[] abyRijndael = new RijndaelManager("password", "iv").Encrypt(abySource);
            Assert.Equal(abySource, new RijndaelManager("password", "iv").Decrypt(abyRijndael));
            Assert.Equal(32, new RijndaelManager("password", "iv").Provider.Key.Length);
        }

        [Fact]
        public void RSA_PublicKeyEncrypts_PrivateKeyDecrypts_AndSignaturesVerify()
        {
            RSAManager pOwner = new RSAManager();
            RSAManager pPublic = new RSAManager();
            pPublic.LoadKey(pOwner.XMLPublicKey);
            byte[] abyData = Encoding.UTF8.GetBytes("licence");

            // The public-only instance encrypts, and only the owner's private key can decrypt the
            // result.
            Assert.Equal(abyData, pOwner.Decrypt(pPublic.Encrypt(abyData)));

            // SignData hashes the bytes with the given SHA-1 object before signing. Changing one
            // letter's case makes verification fail.
            byte[] abySignature = pOwner.SignData(abyData, new SHA1CryptoServiceProvider());
            Assert.True(pPublic.VerifyData(abyData, new SHA1CryptoServiceProvider(), abySignature));
            Assert.False(pPublic.VerifyData(Encoding.UTF8.GetBytes("licencE"), new SHA1CryptoServiceProvider(), abySignature));

            byte[] abyHash = new SHA1Managed().ComputeHash(abyData);
            // SignHash and VerifyHash take an already computed hash plus the algorithm's name
            // instead of a hash object.
            Assert.True(pPublic.VerifyHash(abyHash, "SHA1", pOwner.SignHash(abyHash, "SHA1")));
        }

        [Fact]
        public void DSA_SignatureVerifiesOnlyForTheSignedData()
        {
            DSAManager pSigner = new DSAManager();
            // The verifier gets only the signer's public key in binary form, so it can check
            // signatures but not make them.
            DSAManager pVerifier = new DSAManager(pSigner.BinaryPublicKey);
            byte[] abyData = Encoding.UTF8.GetBytes("document");

            byte[] abySignature = pSigner.SignData(abyData);

            Assert.True(pVerifier.VerifyData(abyData, abySignature));
            Assert.False(pVerifier.VerifyData(Encoding.UTF8.GetBytes("documenT"), abySignature));

            byte[] abyHash = new SHA1Managed().ComputeHash(abyData);
            byte[] abyHashSignature = pSigner.SignHash(abyHash, "SHA1");
            Assert.True(pVerifier.VerifyHash(abyHash, "SHA1", abyHashSignature));
            Assert.False(pVerifier.VerifyHash(new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes("documenT")), "SHA1", abyHashSignature));
        }

        [Fact]
        public void MD5_HashesKnownVector()
        {
            byte[] abyHash = new MD5Manager().GetHash(Encoding.ASCII.GetBytes("abc"));

            // The digest is turned into lowercase hex without dashes to compare with the known MD5
            // of "abc".
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", BitConverter.ToString(abyHash).Replace("-", "").ToLower());
        }

        [Fact]
        public void ErrorPaths_WrongKeysFail()
        {
            string strEncrypted = AES256Manager.Encrypt("2027-12-31", Key32);

            // A wrong password fails to decrypt, wrapped with the class and method.
            ExceptionManager pException = Assert.Throws<ExceptionManager>(() => AES256Manager.Decrypt(strEncrypted, "ffffffffffffffffffffffffffffffff"));
            Assert.Equal("AES256Manager", pException.Class);
            Assert.Equal("Decrypt(strSource, strPassword)", pException.Method);
            Assert.IsAssignableFrom<CryptographicException>(pException.Exception);

            // A key that is not 256 bits cannot encrypt.
            Assert.Throws<ExceptionManager>(() => AES256Manager.Encrypt("x", "short"));

            // TryDecrypt gives the source back when the password is wrong.
            string strTripleDES = SecurityManager.Encrypt("secret", "pw");
            // TryDecrypt swallows the failure and returns its input unchanged, so a caller cannot
            // tell wrong-key text from text that was never encrypted.
            Assert.Equal(strTripleDES, SecurityManager.TryDecrypt(strTripleDES, "other"));

            byte[] abyRC2 = new RC2Manager("password", "iv").Encrypt(new byte[] { 1, 2, 3, 4 });
            // ThrowsAny accepts any subclass of CryptographicException, since a wrong RC2 key
            // usually shows up as a padding error.
            Assert.ThrowsAny<CryptographicException>(() => new RC2Manager("another", "iv").Decrypt(abyRC2));

            // An empty password or initial value gives nothing to lengthen into a key or IV.
            Assert.Throws<ArgumentException>(() => new RC2Manager(string.Empty, "iv"));
            Assert.Throws<ArgumentException>(() => new RijndaelManager("password", string.Empty));
        }
    }
}

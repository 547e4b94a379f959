/*
 * Wraps one DSACryptoServiceProvider that holds either a DSA key pair or a public key alone, and
 * uses it to sign and verify. The parameterless constructor keeps the provider's own key. The
 * other constructor and both LoadKey overloads import a key into that same provider and replace
 * what it held. The key can be exported as a DSAParameters structure or as an XML string, with or
 * without the private part. Signing needs the private key; verifying works with either key.
 */
using System.Security.Cryptography;
namespace ZenriLor
{
    /// <summary>
    /// 数字签名类－用公钥和密钥产生签名并验证的类，类支持DSA 的计方式。
    /// </summary>
    public class DSAManager
    {
        /// <summary>
        /// 加密方法名称
        /// </summary>
        public static string AlgorithmName
        {
            get
            {
                return "DSA";
            }
        }

        /// <summary>
        /// 加密方法类
        /// </summary>
        private DSACryptoServiceProvider _pDSACryptoServiceProvider;
        public DSACryptoServiceProvider Provider
        {
            get
            {
                return _pDSACryptoServiceProvider;
            }
        }

        /// <summary>
        /// 公钥结构
        /// </summary>
        public DSAParameters BinaryPublicKey
        {
            get
            {
                // Passing false exports only the public values, so this works even when only a
                // public key has been loaded.
                return _pDSACryptoServiceProvider.ExportParameters(false);
            }
        }

        /// <summary>
        /// 密钥结构
        /// </summary>
        public DSAParameters BinaryPrivateKey
        {
            get
            {
                // Passing true also exports the private value, so this throws
                // CryptographicException when the provider holds only a public key.
                return _pDSACryptoServiceProvider.ExportParameters(true);
            }
        }

        /// <summary>
        /// 公钥XML字符串
        /// </summary>
        public string XMLPublicKey
        {
            get
            {
                return _pDSACryptoServiceProvider.ToXmlString(false);
            }
        }

        /// <summary>
        /// 密钥XML字符串
        /// </summary>
        public string XMLPrivateKey
        {
            get
            {
                // The XML includes the private part, so passing it to LoadKey(string) rebuilds an
                // instance that can sign.
                return _pDSACryptoServiceProvider.ToXmlString(true);
            }
        }
        /// <summary>
        /// 构造方法，创建一个新的DSA 密钥对
        /// </summary>
        public DSAManager()
        {
            _pDSACryptoServiceProvider = new DSACryptoServiceProvider();
        }


        /// <summary>
        /// 构造方法，根据密钥创建一个DSAManager
        /// </summary>
        /// <param name="pDSAParameters">公钥或私钥(签名须用私钥)</param>
        public DSAManager(DSAParameters pDSAParameters)
        {
            _pDSACryptoServiceProvider = new DSACryptoServiceProvider();
            // Importing replaces the key the new provider would otherwise use, so a public-only
            // structure gives an instance that can verify but not sign.
            _pDSACryptoServiceProvider.ImportParameters(pDSAParameters);
        }

        /// <summary>
        /// 加载密钥
        /// </summary>
        /// <param name="pDSAParameters">公钥或私钥(签名须用私钥)</param>
        public void LoadKey(DSAParameters pDSAParameters)
        {
            _pDSACryptoServiceProvider.ImportParameters(pDSAParameters);
        }

        /// <summary>
        /// 加载密钥
        /// </summary>
        /// <param name="strXMLKey">公钥或私钥(签名须用私钥)的XML字符串</param>
        public void LoadKey(string strXMLKey)
        {
            // Accepts the XML from XMLPublicKey or XMLPrivateKey, and the imported key is used by
            // every later call on this instance.
            _pDSACryptoServiceProvider.FromXmlString(strXMLKey);
        }

        /// <summary>
        /// 用私钥和HASH计算的生成签名
        /// </summary>
        /// <param name="pBytes">欲签名的HASH</param>
        /// <returns>签名</returns>
        public byte[] CreateSignature(byte[] pBytes)
        {
            // Signs the bytes as given without hashing them, so the caller must pass a hash of the
            // size this provider expects (SHA-1's 20 bytes).
            return _pDSACryptoServiceProvider.CreateSignature(pBytes);
        }

        /// <summary>
        /// 计算HASH, 并用私钥和HASH计算的生成签名
        /// </summary>
        /// <param name="pBytes">欲签名的原数据</param>
        /// <returns>签名</returns>
        public byte[] SignData(byte[] pBytes)
        {
            // Hashes the data with SHA-1 before signing, so VerifyData must be given the same
            // original bytes to check the result.
            return _pDSACryptoServiceProvider.SignData(pBytes);
        }
        /// <summary>
        /// 计算HASH, 并用公钥和HASH校验签名
        /// </summary>
        /// <param name="pBytes">要校验的原数据</param>
        /// <param name="pSignatureBytes">签名</param>
        /// <returns>校验成功、失败</returns>
        public bool VerifyData(byte[] pBytes, byte[] pSignatureBytes)
        {
            // A signature that does not match returns false rather than throwing; the data is
            // hashed the same way SignData did.
            return _pDSACryptoServiceProvider.VerifyData(pBytes, pSignatureBytes);
        }

        /// <summary>
        /// 用私钥和已计算的HASH生成签名。
        /// </summary>
        /// <param name="pBytes">欲签名的HASH</param>
        /// <param name="strAlgorithmName">HASH算法定义字符串</param>
        /// <returns>签名</returns>
        public byte[] SignHash(byte[] pBytes, string strAlgorithmName)
        {
            // Unlike CreateSignature, this names the hash algorithm explicitly, and the name must
            // match the one later passed to VerifyHash.
            return _pDSACryptoServiceProvider.SignHash(pBytes, strAlgorithmName);
        }
        /// <summary>
        /// 用公钥和已计算的HASH校验签名。
        /// </summary>
        /// <param name="pBytes">要校验的HASH</param>
        /// <param name="strAlgorithmName">HASH算法定义字符串</param>
        /// <param name="pSignatureBytes">签名</param>
        /// <returns>校验成功、失败</returns>
        public bool VerifyHash(byte[] pBytes, string strAlgorithmName, byte[] pSignatureBytes)
        {
            return _pDSACryptoServiceProvider.VerifyHash(pBytes, strAlgorithmName, pSignatureBytes);
        }
    }
}

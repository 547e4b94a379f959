using System.Security.Cryptography;

namespace	ZenriLor
{
	/// <summary>
	/// RSA类
	/// </summary>
	public class RSAManager
	{
		/// <summary>
		/// 加密方法名称
		/// </summary>
		public static string AlgorithmName
		{
			get
			{
				return "RSA";
			}
		}

		/// <summary>
		/// 加密方法类
		/// </summary>
		private RSACryptoServiceProvider _pRSACryptoServiceProvider;
		/// <summary>
		/// Returns the wrapped provider itself, so a key loaded through it is the key every method
		/// here uses.
		/// </summary>
		public RSACryptoServiceProvider Provider
		{
			get
			{
				return _pRSACryptoServiceProvider;
			}
		}

		/// <summary>
		/// 公钥结构
		/// </summary>
		public RSAParameters BinaryPublicKey
		{
			get
			{
				// Only modulus and exponent are filled in; the private fields are left null.
				return _pRSACryptoServiceProvider.ExportParameters(false);
			}
		}

		/// <summary>
		/// 密钥结构
		/// </summary>
		public RSAParameters BinaryPrivateKey
		{
			get
			{
				// Throws CryptographicException when only a public key is loaded.
				return _pRSACryptoServiceProvider.ExportParameters(true);
			}
		}

		/// <summary>
		/// 公钥XML字符串
		/// </summary>
		public string XMLPublicKey
		{
			get
			{
				return _pRSACryptoServiceProvider.ToXmlString(false);
			}
		}

		/// <summary>
		/// 密钥XML字符串
		/// </summary>
		public string XMLPrivateKey
		{
			get
			{
				// Throws as BinaryPrivateKey does when no private key is loaded.
				return _pRSACryptoServiceProvider.ToXmlString(true);
			}
		}

		/// <summary>
		/// 构造方法，创建一个新的RSA 密钥对
		/// </summary>
		public RSAManager()
		{
			_pRSACryptoServiceProvider = new RSACryptoServiceProvider();
		}

		/// <summary>
		/// 构造方法，根据密钥创建一个RSAManager
		/// </summary>
		/// <param name="pRSAParameters">公钥或私钥(都可以用来加密，用来解密的最好用私钥)</param>
		public RSAManager(RSAParameters pRSAParameters)
		{
			_pRSACryptoServiceProvider = new RSACryptoServiceProvider();
			// With public-only parameters, Encrypt and the verify methods work, but Decrypt and
			// signing do not.
			_pRSACryptoServiceProvider.ImportParameters(pRSAParameters);
		}

		/// <summary>
		/// 加载密钥
		/// </summary>
		/// <param name="pRSAParameters">公钥或私钥(都可以用来加密，用来解密的最好用私钥)</param>
		public void LoadKey(RSAParameters pRSAParameters)
		{
			_pRSACryptoServiceProvider.ImportParameters(pRSAParameters);
		}

		/// <summary>
		/// 加载密钥
		/// </summary>
		/// <param name="strXMLKey">公钥或私钥(都可以用来加密，用来解密的最好用私钥)的XML字符串</param>
		public void LoadKey(string strXMLKey)
		{
			// Expects XML in the form produced by XMLPublicKey or XMLPrivateKey.
			_pRSACryptoServiceProvider.FromXmlString(strXMLKey);
		}

		/// <summary>
		/// 加密byte[] 
		/// </summary>
		/// <param name="pBytes">要加密的byte[]原文</param>
		/// <returns>加密后的byte[]</returns>
		public byte[] Encrypt(byte[] pBytes)
		{
			// false selects PKCS#1 v1.5 padding. Input may be at most the key size in bytes minus
			// 11. For a 1024-bit key that is 128 − 11 = 117 bytes, and longer input throws.
			return _pRSACryptoServiceProvider.Encrypt(pBytes, false);
		}

		/// <summary>
		/// 解密byte[] 
		/// </summary>
		/// <param name="pBytes">要解密的byte[]密文</param>
		/// <returns>解密后的byte[]</returns>
		public byte[] Decrypt(byte[] pBytes)
		{
			// The padding flag must match Encrypt's. A private key is required.
			return _pRSACryptoServiceProvider.Decrypt(pBytes, false);
		}

		/// <summary>
		/// 计算HASH, 并用私钥和HASH计算的生成签名
		/// </summary>
		/// <param name="pBytes">欲签名的原文</param>
		/// <param name="pHashAlgorithm">指定HASH计算的方法 范例：MD5CryptoServiceProvider.Create()</param>
		/// <returns>签名</returns>
		public byte[] SignData(byte[] pBytes, object pHashAlgorithm)
		{
			// The whole array is signed, starting at offset 0. pHashAlgorithm may be a name, a
			// HashAlgorithm instance or a Type; the provider resolves it.
			return _pRSACryptoServiceProvider.SignData(pBytes, 0, pBytes.Length, pHashAlgorithm);
		}

		/// <summary>
		/// 用私钥和已计算的HASH生成签名。
		/// </summary>
		/// <param name="pBytes">欲签名的HASH</param>
		/// <param name="strAlgorithmName">指定HASH计算的方法 范例：MD5</param>
		/// <returns>签名</returns>
		public byte[] SignHash(byte[] pBytes, string strAlgorithmName)
		{
			// The provider needs an OID here, so the name is mapped first. pBytes must have that
			// hash's length, for example 16 bytes for MD5.
			return _pRSACryptoServiceProvider.SignHash(pBytes, CryptoConfig.MapNameToOID(strAlgorithmName));
		}

		/// <summary>
		/// 计算HASH, 并用公钥和HASH校验签名
		/// </summary>
		/// <param name="pBytes">要校验的原文</param>
		/// <param name="pHashAlgorithm">指定HASH计算的方法 范例：MD5CryptoServiceProvider.Create()</param>
		/// <param name="pSignatureBytes">签名</param>
		/// <returns>校验成功、失败</returns>
		public bool VerifyData(byte[] pBytes, object pHashAlgorithm, byte[] pSignatureBytes)
		{
			// Use the same hash algorithm as SignData. A mismatch returns false.
			return _pRSACryptoServiceProvider.VerifyData(pBytes, pHashAlgorithm, pSignatureBytes);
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
			// Mapped the same way as in SignHash, so the same name must be used on both sides.
			return _pRSACryptoServiceProvider.VerifyHash(pBytes, CryptoConfig.MapNameToOID(strAlgorithmName), pSignatureBytes);
		}
	}
}

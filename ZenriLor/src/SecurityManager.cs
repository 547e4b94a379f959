/*
 * Encrypts and decrypts bytes or strings with TripleDES, using a key and IV both taken from an MD5
 * hash of the password, so only the same password reverses the operation. The string overloads
 * wrap the byte versions: text is encoded as UTF-8 and ciphertext as Base64. Each call builds
 * fresh providers, and all calls pass through Transform, which runs the data through a
 * CryptoStream into memory.
 */
using System;

using System.Security.Cryptography;
using System.IO; 

using	System.Drawing.Imaging;	

namespace ZenriLor
{
	/// <summary>
	/// 提供了一个使用 DES, MD5 加密和解密任意类型数据的类。
	/// </summary> 
	public class SecurityManager
	{
		/// <summary> 
		/// 构造函数。
		/// </summary> 
		public SecurityManager()
		{
		}

		/// <summary> 
		/// 加密任意集合类型数据。 
		/// </summary> 
		/// <param name="arbySource">准备加密的数据。</param> 
		/// <param name="strPassword">密码。</param> 
		/// <returns>加密后的数据。</returns> 
		public static byte[] Encrypt(byte[] arbySource, string strPassword)
		{
			TripleDESCryptoServiceProvider pDES = new TripleDESCryptoServiceProvider();
			MD5CryptoServiceProvider pMD5 = new MD5CryptoServiceProvider();
			// The password is read as ASCII, so characters outside that range become '?' before
			// hashing; the 16-byte MD5 result serves as the TripleDES key.
			byte[] arbyPassword = pMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strPassword));
			byte[] arbyInit = pMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strPassword));
			// Transform disposes the encryptor it receives, so it is created inline for that
			// single use.
			return Transform(arbySource, pDES.CreateEncryptor(arbyPassword, arbyInit));
		}

		/// <summary> 
		/// 加密字符串。
		/// </summary> 
		/// <param name="strSource">准备加密的字符串。</param> 
		/// <param name="strPassword">密码。</param> 
		/// <returns>加密后的BASE64字符串。</returns> 
		public static string Encrypt(string strSource, string strPassword)
		{
			// Even an empty string gives one padded 8-byte block, which becomes a 12-character
			// Base64 string.
			return Convert.ToBase64String(Encrypt(System.Text.Encoding.UTF8.GetBytes(strSource), strPassword));
		}

		/// <summary> 
		/// 解密任意集合类型数据。 
		/// </summary> 
		/// <param name="arbySource">准备解密的数据。</param> 
		/// <param name="strPassword">密码。</param> 
		/// <returns>解密后的数据。</returns> 
		public static byte[] Decrypt(byte[] arbySource, string strPassword)
		{
			TripleDESCryptoServiceProvider pDES = new TripleDESCryptoServiceProvider();
			MD5CryptoServiceProvider pMD5 = new MD5CryptoServiceProvider();
			byte[] arbyPassword = pMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strPassword));
			byte[] arbyInit = pMD5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strPassword));
			// Decrypt must repeat Encrypt's key and IV derivation exactly, or the final block's
			// padding check in Transform fails.
			return Transform(arbySource, pDES.CreateDecryptor(arbyPassword, arbyInit));
		}

		/// <summary> 
		/// 解密字符串。 
		/// </summary> 
		/// <param name="strSource">准备解密的字符串数据。</param> 
		/// <param name="strPassword">密码。</param> 
		/// <returns>解密后的字符串。</returns> 
		public static string Decrypt(string strSource, string strPassword)
		{
			// Text that is not Base64 throws FormatException, and a wrong password normally ends
			// in a CryptographicException from the padding check.
			return System.Text.Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(strSource), strPassword));
		}

		/// <summary> 
		/// 尝试解密字符串,如果失败返回原字符串。 
		/// </summary> 
		/// <param name="strSource">准备解密的字符串数据。</param> 
		/// <param name="strPassword">密码。</param> 
		/// <returns>解密后的字符串。</returns> 
		public static string TryDecrypt(string strSource, string strPassword)
		{
			try
			{
				return Decrypt(strSource, strPassword);
			}
			catch
			{
				// Any exception returns the input unchanged, so a value that was never encrypted
				// passes through as is.
				return strSource;
			}
		}

		/// <summary> 
		/// 加密算法转换。 
		/// </summary> 
		/// <param name="arbySource">源数据。</param> 
		/// <param name="pCryptoTransform">转换方式。</param> 
		/// <returns>转换后的数据。</returns> 
		private static byte[] Transform(byte[] arbySource, ICryptoTransform pCryptoTransform)
		{
			using (pCryptoTransform)
			using (MemoryStream ms = new MemoryStream())
			using (CryptoStream pCryptoStream = new CryptoStream(ms, pCryptoTransform, CryptoStreamMode.Write))
			{
				pCryptoStream.Write(arbySource, 0, arbySource.Length);
				// Writes the last block with its padding; without this the final block would be
				// missing from the memory stream.
				pCryptoStream.FlushFinalBlock();
				// Rewinds the memory stream so the whole output is read from its first byte.
				ms.Position = 0;
				byte[] arbyResult = new byte[Convert.ToInt32(ms.Length)];
				ms.Read(arbyResult, 0, arbyResult.Length);
				ms.Close();
				pCryptoStream.Close();
				return arbyResult;
			}
		}
	}
}

/*
 * Encrypts and decrypts byte arrays with RC2, using a key and initialization vector derived from
 * two caller strings rather than random values. The constructor takes each string's bytes from
 * StringEncodingManager and their text form from Base64StringManager. GetValidString then
 * stretches or cuts that text to the character count the provider needs, and the text is encoded
 * back to bytes for Key and IV. Because this derivation is fixed, instances built from the same
 * two strings decrypt each other's output.
 */
using System;
using System.Security.Cryptography;

namespace ZenriLor
{
	public class RC2Manager
	{
		/// <summary>
		/// 加密方法名称
		/// </summary>
		public static string AlgorithmName
		{
			get
			{
				return "RC2";
			}
		}

		/// <summary>
		/// 加密方法类
		/// </summary>
		private RC2CryptoServiceProvider _pRC2CryptoServiceProvider;

		public RC2CryptoServiceProvider Provider
		{
			get
			{
				return _pRC2CryptoServiceProvider;
			}
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="strPassword">密码</param>
		/// <param name="strInitialValue">初始向量</param>
		public RC2Manager(string strPassword, string strInitialValue)
		{
			_pRC2CryptoServiceProvider = new RC2CryptoServiceProvider();

			// Set the secret key for the RC2 provider.
			StringEncodingManager pPassword = new StringEncodingManager(StringEncodingManager.Unicode, strPassword);
			Base64StringManager pBase64String = new Base64StringManager(pPassword.Bytes);
			// KeySize is in bits and the division assumes two bytes per character, so the 128-bit
			// default asks for 8 characters, which encode to 16 key bytes.
			string strPasswordValid = GetValidString(pBase64String.String, _pRC2CryptoServiceProvider.KeySize/16);
			StringEncodingManager pPasswordValid = new StringEncodingManager(StringEncodingManager.Unicode, strPasswordValid);
			_pRC2CryptoServiceProvider.Key = pPasswordValid.Bytes;

			// Set the initialization vector for the RC2 provider.
			StringEncodingManager pInitialValue = new StringEncodingManager(StringEncodingManager.Unicode, strInitialValue);
			Base64StringManager pInitialBase64String = new Base64StringManager(pInitialValue.Bytes);
			// IV.Length is already in bytes, so halving it gives characters: the 8-byte RC2 block
			// needs 4 characters.
			string strInitialValueValid = GetValidString(pInitialBase64String.String, _pRC2CryptoServiceProvider.IV.Length / 2);
			StringEncodingManager pInitialValueValid = new StringEncodingManager(StringEncodingManager.Unicode, strInitialValueValid);
			_pRC2CryptoServiceProvider.IV = pInitialValueValid.Bytes;
		}

		/// <summary>
		/// 加密byte[]
		/// </summary>
		/// <param name="pBytes">要加密的byte[]</param>
		/// <returns>加密后的byte[]</returns>
		public byte[] Encrypt(byte[] pBytes)
		{
			using (ICryptoTransform pCryptoTransform = _pRC2CryptoServiceProvider.CreateEncryptor())
			{
				// A new transform per call starts again from the stored IV, so each Encrypt is
				// independent and pads its output to whole blocks.
				return pCryptoTransform.TransformFinalBlock(pBytes, 0, pBytes.Length);
			}
		}

		/// <summary>
		/// 解密byte[]
		/// </summary>
		/// <param name="pBytes">要解密的byte[]</param>
		/// <returns>解密后的byte[]</returns>
		public byte[] Decrypt(byte[] pBytes)
		{
			using (ICryptoTransform pCryptoTransform = _pRC2CryptoServiceProvider.CreateDecryptor())
			{
				// The input must be the output of Encrypt from an instance with the same key and
				// IV, or the padding check fails and this throws.
				return pCryptoTransform.TransformFinalBlock(pBytes, 0, pBytes.Length);
			}
		}

		/// <summary>
		/// 延长Key或IV的长度，使长度合乎要求；如果超过需要的长度，则截取子字符串
		/// </summary>
		/// <param name="pString">原始的Key或IV</param>
		/// <param name="nLength">要求的Key或IV的长度</param>
		/// <returns>延长后的Key或IV</returns>
		private string GetValidString(string pString, int nLength)
		{
			// 空字符串加倍后仍为空，无法延长
			if (pString.Length == 0) throw new ArgumentException("密码或初始向量不能为空。");
			// Doubling repeats the text: "abc" with length 8 grows to "abcabc", then
			// "abcabcabcabc", and is cut to "abcabcab".
			while (pString.Length < nLength)
			{
				pString += pString;
			}
			// Longer text is cut here, so only its first nLength characters affect the key or IV.
			return pString.Substring(0, nLength);
		}
	}
}

/*
 * Encrypts and decrypts strings with Rijndael in CBC mode with PKCS7 padding, turning text into
 * UTF-8 bytes and ciphertext into Base64. Both methods build the cipher the same way from the
 * password, so Decrypt reverses Encrypt only when given the same password, and any failure leaves
 * as an ExceptionManager.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZenriLor
{
	public class AES256Manager
	{
	//\f25 정적 메소드\f0 : Encrypt\par
	//\f25 인수\f0   : strSource : 원본 문자열\par
	//\f25 \f0       : strPassword : 암호\par
	//\f25 반환값\f0 : System.String - None-Null : *Encrypt된 문자열*\par
	//\f25 설명\f0   : 문자열을 암호화 처리한다.\par
		public static string Encrypt(string strSource, string strPassword)
		{
			try
			{
				RijndaelManaged pRijndaelManaged = new RijndaelManaged();

				pRijndaelManaged.KeySize = 256;
				pRijndaelManaged.BlockSize = 128;
				pRijndaelManaged.Mode = CipherMode.CBC;
				pRijndaelManaged.Padding = PaddingMode.PKCS7;
				// The key is the password's UTF-8 bytes as they stand; a byte count the algorithm
				// does not accept makes this setter throw, and the catch below wraps that.
				pRijndaelManaged.Key = Encoding.UTF8.GetBytes(strPassword);
				// Decrypt sets the same fixed IV, and a round trip depends on the two matching.
				pRijndaelManaged.IV = new byte[16];

				ICryptoTransform pCryptoTransform = pRijndaelManaged.CreateEncryptor(pRijndaelManaged.Key, pRijndaelManaged.IV);

				byte[] ayDataResult = null;

				using(MemoryStream pMemoryStream = new MemoryStream())
				{
					using(CryptoStream pCryptoStream = new CryptoStream(pMemoryStream, pCryptoTransform, CryptoStreamMode.Write))
					{
						byte[] ayDataSource = Encoding.UTF8.GetBytes(strSource);
						pCryptoStream.Write(ayDataSource, 0, ayDataSource.Length);
					}

					// ToArray runs only after the CryptoStream is disposed, because disposal
					// writes the final padded block; reading earlier would lose it.
					ayDataResult = pMemoryStream.ToArray();
				}

				// Example: a 5-byte UTF-8 input pads to one 16-byte block, which encodes as 24
				// Base64 characters.
				return Convert.ToBase64String(ayDataResult);
			}
			catch(ExceptionManager pExceptionManager)
			{
				// An ExceptionManager passes on unchanged so it is not wrapped twice.
				throw pExceptionManager;
			}
			catch(Exception pException)
			{
				throw new ExceptionManager(typeof(AES256Manager), "Encrypt(strSource, strPassword)", pException);
			}
		}

	//\f25 정적 메소드\f0 : Decrypt\par
	//\f25 인수\f0   : strSource : 암호화된 문자열\par
	//\f25 \f0       : strPassword : 암호\par
	//\f25 반환값\f0 : System.String - None-Null : *Decrypt된 문자열*\par
	//\f25 설명\f0   : 암호화된 문자열을 복호화 처리한다.\par
		public static string Decrypt(string strSource, string strPassword)
		{
			try
			{
				RijndaelManaged pRijndaelManaged = new RijndaelManaged();

				pRijndaelManaged.KeySize = 256;
				pRijndaelManaged.BlockSize = 128;
				pRijndaelManaged.Mode = CipherMode.CBC;
				pRijndaelManaged.Padding = PaddingMode.PKCS7;
				pRijndaelManaged.Key = Encoding.UTF8.GetBytes(strPassword);
				pRijndaelManaged.IV = new byte[16];

				ICryptoTransform pCryptoTransform = pRijndaelManaged.CreateDecryptor();

				byte[] ayDataResult = null;

				using(MemoryStream pMemoryStream = new MemoryStream())
				{
					using(CryptoStream pCryptoStream = new CryptoStream(pMemoryStream, pCryptoTransform, CryptoStreamMode.Write))
					{
						// Invalid Base64 throws FormatException here, and a wrong password can
						// fail the padding check when the CryptoStream is disposed; both are
						// wrapped below.
						byte[] ayDataSource = Convert.FromBase64String(strSource);
						pCryptoStream.Write(ayDataSource, 0, ayDataSource.Length);
					}

					ayDataResult = pMemoryStream.ToArray();
				}

				return Encoding.UTF8.GetString(ayDataResult);
			}
			catch(ExceptionManager pExceptionManager)
			{
				throw pExceptionManager;
			}
			catch(Exception pException)
			{
				throw new ExceptionManager(typeof(AES256Manager), "Decrypt(strSource, strPassword)", pException);
			}
		}
	}
}

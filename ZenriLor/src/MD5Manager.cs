/*
 * Computes MD5 hashes of byte arrays through one MD5CryptoServiceProvider, which the constructor
 * creates and every GetHash call reuses.
 */
using System.Security.Cryptography;
namespace ZenriLor
{
    /// <summary>
    /// MD5类　用来计算Hash的MD5加密方法
    /// </summary>
    public class MD5Manager
    {
        /// <summary>
        /// 加密方法名称
        /// </summary>
        public static string AlgorithmName
        {
            get
            {
                return "MD5";
            }
        }

        /// <summary>
        /// 加密方法类
        /// </summary>
        private MD5CryptoServiceProvider _pMD5CryptoServiceProvider;
        public MD5CryptoServiceProvider Provider
        {
            get
            {
                return _pMD5CryptoServiceProvider;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public MD5Manager()
        {
            _pMD5CryptoServiceProvider = new MD5CryptoServiceProvider();
        }

        /// <summary>
        /// 用MD5方法获取HASH数据
        /// </summary>
        /// <param name="pBytes">要HASH的byte[]</param>
        /// <returns>HASH的byte[]</returns>
        public byte[] GetHash(byte[] pBytes)
        {
            // The result is always 16 bytes whatever the input length, so an empty array still
            // gives a 16-byte hash.
            return _pMD5CryptoServiceProvider.ComputeHash(pBytes);
        }
    }
}

using System;
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace ZenriLor
{
    /// <summary>
    /// 압축 및 압축해제 매니저 클래스
    /// </summary>
    public static class CompressionManager
    {
        /// <summary>
        /// 압축
        /// </summary>
        /// <param name="pSourceStream">원본 스트림</param>
        /// <param name="pTargetStream">대상 스트림</param>
        /// <returns>쓰여진 바이트 수, -1:실패</returns>
        public static Int64 Compress(Stream pSourceStream, Stream pTargetStream)
        {
            try
            {
                // Disposing the DeflateStream writes the final compressed block and also closes
                // pTargetStream. The caller cannot write to that stream afterwards.
                using (var pDeflateStream = new DeflateStream(pTargetStream, CompressionMode.Compress))
                {
                    // The return value comes straight from StreamManager.Write. An exception
                    // thrown here or during disposal is still inside the try, so it becomes -1.
                    return StreamManager.Write(pSourceStream, pDeflateStream);
                }
            }
            catch
            {
                // Every exception is swallowed, so callers see only -1 and the cause is lost.
                return -1;
            }
        }

        /// <summary>
        /// 압축
        /// </summary>
        /// <param name="strSourceFilePath">원본 파일 경로</param>
        /// <param name="strTargetFilePath">대상 파일 경로</param>
        /// <returns>쓰여진 바이트 수, -1:실패</returns>
        public static Int64 Compress(String strSourceFilePath, String strTargetFilePath)
        {
            try
            {
                // The source is opened first, so an unreadable source leaves the target untouched.
                // FileMode.Create overwrites an existing target file.
                using (var pSourceStream = new FileStream(strSourceFilePath, FileMode.Open, FileAccess.Read))
                using (var pTargetStream = new FileStream(strTargetFilePath, FileMode.Create, FileAccess.Write))
                {
                    return CompressionManager.Compress(pSourceStream, pTargetStream);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 압축
        /// </summary>
        /// <param name="abySource">원본 바이트 배열</param>
        /// <returns>압축된 바이트 배열, null:실패</returns>
        public static Byte[] Compress(Byte[] abySource)
        {
            try
            {
                // A null array makes the MemoryStream constructor throw, which ends in a null
                // return.
                using (var pMemoryStream = new MemoryStream(abySource))
                using (var pCompressedStream = new MemoryStream())
                {
                    if (CompressionManager.Compress(pMemoryStream, pCompressedStream) == -1)
                    {
                        return null;
                    }

                    // ToArray still works here even though disposing the DeflateStream closed this
                    // stream.
                    return pCompressedStream.ToArray();
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 압축해제
        /// </summary>
        /// <param name="pSourceStream">원본 스트림</param>
        /// <param name="pTargetStream">대상 스트림</param>
        /// <returns>쓰여진 바이트 수, -1:실패</returns>
        public static Int64 Decompress(Stream pSourceStream, Stream pTargetStream)
        {
            try
            {
                // Disposing the DeflateStream closes pSourceStream as well. Input that is not
                // valid deflate data throws, and that is reported as -1.
                using (var pDeflateStream = new DeflateStream(pSourceStream, CompressionMode.Decompress))
                {
                    return StreamManager.Write(pDeflateStream, pTargetStream);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 압축해제
        /// </summary>
        /// <param name="strSourceFilePath">원본 파일 경로</param>
        /// <param name="strTargetFilePath">대상 파일 경로</param>
        /// <returns>쓰여진 바이트 수, -1:실패</returns>
        public static Int64 Decompress(String strSourceFilePath, String strTargetFilePath)
        {
            try
            {
                // As with compression, the target is created or truncated only after the source
                // opens.
                using (var pSourceStream = new FileStream(strSourceFilePath, FileMode.Open, FileAccess.Read))
                using (var pTargetStream = new FileStream(strTargetFilePath, FileMode.Create, FileAccess.Write))
                {
                    return CompressionManager.Decompress(pSourceStream, pTargetStream);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 압축해제
        /// </summary>
        /// <param name="abySource">원본 바이트 배열</param>
        /// <returns>압축이 해제된 바이트 배열, null:실패</returns>
        public static Byte[] Decompress(Byte[] abySource)
        {
            try
            {
                using (var pMemoryStream = new MemoryStream(abySource))
                using (var pDecompressedStream = new MemoryStream())
                {
                    if (CompressionManager.Decompress(pMemoryStream, pDecompressedStream) == -1)
                    {
                        return null;
                    }

                    // ToArray is valid on the MemoryStream even though the inner call closed it.
                    return pDecompressedStream.ToArray();
                }
            }
            catch
            {
                return null;
            }
        }
    }
}

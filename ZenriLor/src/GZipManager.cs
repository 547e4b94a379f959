using System;
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace ZenriLor
{
    /// <summary>
    /// GZip 압축 매니저 클래스
    /// </summary>
    public static class GZipManager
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
                // GZipStream wraps the deflate data in a gzip header and CRC. Its output therefore
                // cannot be read by CompressionManager.Decompress, and the reverse is also true.
                // Disposal writes the trailer and closes pTargetStream.
                using (var pGZipStream = new GZipStream(pTargetStream, CompressionMode.Compress))
                {
                    return StreamManager.Write(pSourceStream, pGZipStream);
                }
            }
            catch
            {
                // Any exception, including one thrown during disposal, is reported as -1 with no
                // cause.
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
                // The source opens first, so a missing source never creates or truncates the
                // target. An existing target file is overwritten.
                using (var pSourceStream = new FileStream(strSourceFilePath, FileMode.Open, FileAccess.Read))
                using (var pTargetStream = new FileStream(strTargetFilePath, FileMode.Create, FileAccess.Write))
                {
                    return GZipManager.Compress(pSourceStream, pTargetStream);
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
                // A null array throws in the MemoryStream constructor and leads to a null return.
                using (var pMemoryStream = new MemoryStream(abySource))
                using (var pCompressedStream = new MemoryStream())
                {
                    if (GZipManager.Compress(pMemoryStream, pCompressedStream) == -1)
                    {
                        return null;
                    }

                    // ToArray is valid after the GZipStream closed this MemoryStream.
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
                // Data without a valid gzip header or CRC throws while reading and is returned as
                // -1. Disposal also closes pSourceStream.
                using (var pGZipStream = new GZipStream(pSourceStream, CompressionMode.Decompress))
                {
                    return StreamManager.Write(pGZipStream, pTargetStream);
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
                using (var pSourceStream = new FileStream(strSourceFilePath, FileMode.Open, FileAccess.Read))
                using (var pTargetStream = new FileStream(strTargetFilePath, FileMode.Create, FileAccess.Write))
                {
                    return GZipManager.Decompress(pSourceStream, pTargetStream);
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
                    if (GZipManager.Decompress(pMemoryStream, pDecompressedStream) == -1)
                    {
                        return null;
                    }

                    // ToArray still returns the written bytes after the stream was closed by the
                    // inner call.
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

using System;
using System.IO;

namespace ZenriLor
{
    /// <summary>
    /// 스트림 매니저 클래스
    /// </summary>
    public static class StreamManager
    {
        /// <summary>
        /// 원본 스트림을 끝까지 읽어 대상 스트림에 쓴다.
        /// </summary>
        /// <param name="pSourceStream">원본 스트림</param>
        /// <param name="pTargetStream">대상 스트림</param>
        /// <returns>쓰여진 바이트 수, -1:실패</returns>
        public static Int64 Write(Stream pSourceStream, Stream pTargetStream)
        {
            try
            {
                byte[] abyBuffer = new byte[81920];
                Int64 lTotal = 0;
                int nRead;

                while ((nRead = pSourceStream.Read(abyBuffer, 0, abyBuffer.Length)) > 0)
                {
                    pTargetStream.Write(abyBuffer, 0, nRead);
                    lTotal += nRead;
                }

                return lTotal;
            }
            catch
            {
                return -1;
            }
        }
    }
}

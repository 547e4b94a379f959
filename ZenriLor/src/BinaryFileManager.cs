using System;
using System.IO;

namespace ZenriLor
{
	public class BinaryFileManager : IDisposable
	{
		private FileStream _pFileStream;

		/// <summary>
		/// 파일 길이 (바이트)
		/// </summary>
		public long FileLength
		{
			get { return _pFileStream.Length; }
		}

	//\f25 생성자\f0 : BinaryFileManager(string strFilePath)\par
	//\f25 인수\f0   : strFilePath : 파일 경로\par
	//\f25 설명\f0   : 파일을 읽기용으로 연다.\par
		public BinaryFileManager(string strFilePath)
		{
			_pFileStream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
		}

	//\f25 메소드\f0 : Read(byte[] pBuffers)\par
	//\f25 인수\f0   : pBuffers : 채울 버퍼\par
	//\f25 반환값\f0 : System.Int32 : 읽은 바이트 수\par
	//\f25 설명\f0   : 파일의 처음부터 버퍼를 채운다.\par
		public int Read(byte[] pBuffers)
		{
			int nTotal = 0;
			int nRead;

			_pFileStream.Position = 0;

			while(nTotal < pBuffers.Length && (nRead = _pFileStream.Read(pBuffers, nTotal, pBuffers.Length - nTotal)) > 0)
			{
				nTotal += nRead;
			}

			return nTotal;
		}

		public void Dispose()
		{
			if(_pFileStream != null)
			{
				_pFileStream.Close();
				_pFileStream = null;
			}
		}
	}
}

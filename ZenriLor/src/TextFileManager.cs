using System;
using System.IO;
using System.Text;

namespace ZenriLor
{
	public class TextFileManager
	{
		private StreamWriter _pStreamWriter;

	//\f25 생성자\f0 : TextFileManager(TextFileManagerType pTextFileManagerType, string strFilePath, FileMode pFileMode)\par
	//\f25 인수\f0   : pTextFileManagerType : 텍스트 파일 관리자 종류 (StreamWriter 만 지원)\par
	//\f25 \f0       : strFilePath : 파일 경로\par
	//\f25 \f0       : pFileMode : 파일 모드\par
	//\f25 설명\f0   : 파일을 UTF-8 쓰기용으로 연다.\par
		public TextFileManager(TextFileManagerType pTextFileManagerType, string strFilePath, FileMode pFileMode)
		{
			if(pTextFileManagerType != TextFileManagerType.StreamWriter)
			{
				throw new NotSupportedException(pTextFileManagerType.ToString());
			}

			_pStreamWriter = new StreamWriter(new FileStream(strFilePath, pFileMode, FileAccess.Write), new UTF8Encoding(false));
		}

	//\f25 메소드\f0 : WriteLine(string strLine)\par
	//\f25 설명\f0   : 한 줄을 쓴다.\par
		public void WriteLine(string strLine)
		{
			_pStreamWriter.WriteLine(strLine);
		}

	//\f25 메소드\f0 : WriteLine()\par
	//\f25 설명\f0   : 빈 줄을 쓴다.\par
		public void WriteLine()
		{
			_pStreamWriter.WriteLine();
		}

	//\f25 메소드\f0 : Close()\par
	//\f25 설명\f0   : 파일을 닫는다.\par
		public void Close()
		{
			if(_pStreamWriter != null)
			{
				_pStreamWriter.Close();
				_pStreamWriter = null;
			}
		}
	}
}

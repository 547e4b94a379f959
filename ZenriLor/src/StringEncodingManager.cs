using System.Text;

namespace ZenriLor
{
	public class StringEncodingManager
	{
		private Encoding _pEncoding;
		private string _strSource;

		/// <summary>
		/// UTF-16 (리틀 엔디안) 인코딩
		/// </summary>
		public static Encoding Unicode
		{
			get { return Encoding.Unicode; }
		}

		/// <summary>
		/// 인코딩된 바이트 배열
		/// </summary>
		public byte[] Bytes
		{
			get { return _pEncoding.GetBytes(_strSource); }
		}

		public StringEncodingManager(Encoding pEncoding, string strSource)
		{
			_pEncoding = pEncoding;
			_strSource = strSource;
		}
	}
}

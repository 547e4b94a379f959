using System;

namespace ZenriLor
{
	public class Base64StringManager
	{
		private byte[] _pBytes;

		/// <summary>
		/// Base64 문자열
		/// </summary>
		public string String
		{
			// Encodes on every read; a null array makes Convert throw here.
			get { return Convert.ToBase64String(_pBytes); }
		}

		public Base64StringManager(byte[] pBytes)
		{
			_pBytes = pBytes;
		}
	}
}

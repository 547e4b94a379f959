/*
 * Carries objects, a DataSet and raw bytes together as one value.
 */
using System.Data;

namespace ZenriLor
{
	public sealed class DataExchange
	{
		public object[] Objects;
		public DataSet DataSet;
		public byte[] BinaryDatas;

		public DataExchange(object[] pObjects, DataSet pDataSet, byte[] byBinaryDatas)
		{
			Objects = pObjects;
			DataSet = pDataSet;
			BinaryDatas = byBinaryDatas;
		}

		/// <summary>
		/// Leaves all three fields null.
		/// </summary>
		public DataExchange() : this(null, null, null)
		{
		}
	}
}

/*
 * Wraps one object and copies it through BinaryFormatter: Clone returns a deep copy, GetBytes
 * serialises it, and SetBytes replaces it with an object read back from bytes, so the whole object
 * graph must be serialisable.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZenriLor
{
	public class ObjectManager
	{
		private object _pObject;

		public object Object
		{ 
			get { return _pObject; }
			set { _pObject = value; } 
		}

		public ObjectManager(object pObject)
		{
			_pObject = pObject;
		}

		public object Clone()
		{
			MemoryStream ms = new MemoryStream();
			BinaryFormatter bfm = new BinaryFormatter();

			bfm.Context = new StreamingContext(StreamingContextStates.Clone);
			bfm.Serialize(ms, _pObject);

			// Rewinding is needed, otherwise Deserialize would start at the end of the written
			// stream and fail.
			ms.Position = 0;

			return bfm.Deserialize(ms);
		}

		public byte[] GetBytes()
		{
			BinaryFormatter bfm = new BinaryFormatter();
			MemoryStream ms = new MemoryStream();

			bfm.Context = new StreamingContext(StreamingContextStates.Clone);
			bfm.Serialize(ms, _pObject);

			return ms.ToArray();
		}

		public void SetBytes(byte[] pBytes)
		{
			MemoryStream ms = new MemoryStream(pBytes);
			BinaryFormatter bfm = new BinaryFormatter();

			bfm.Context = new StreamingContext(StreamingContextStates.Clone);
			_pObject = bfm.Deserialize(ms);
		}
	}
}

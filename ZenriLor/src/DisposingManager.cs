using System;
using System.Collections.Generic;

namespace ZenriLor
{
	/// <summary>
	/// Collects disposables and disposes them in registration order when it is itself disposed.
	/// </summary>
	public class DisposingManager : IDisposable
	{
		private bool _bDisposed;
		private List<IDisposable> _pDisposableList = new List<IDisposable>();

		public DisposingManager()
		{
		}

		#region 다른 개체를 등록/소거/소멸하는 메소드들.

	//\f25 메소드\f0 : Add\par
	//\f25 인수\f0   : pDisposable : 일회용 개체\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 일회용 개체를 등록한다.\par
		public void Add(IDisposable pDisposable)
		{
			// After disposal, added objects are ignored and are never disposed by this manager.
			if(!_bDisposed)
			{
				_pDisposableList.Add(pDisposable);
			}
		}

		#endregion

		#region IDisposable 인터페이스로서 구현되는 메소드들.

	//\f25 메소드\f0 : Dispose\par
	//\f25 인수\f0   : 없음\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 등록된 모든 일회용 개체를 소멸시킨다.\par
		public void Dispose()
		{
			if(!_bDisposed)
			{
				foreach(IDisposable pDisposable in _pDisposableList)
				{
					// If one Dispose throws, the remaining objects are skipped and the flag stays
					// false, so a later call starts over from the first object.
					pDisposable.Dispose();
				}

				_pDisposableList.Clear();

				_bDisposed = true;
			}
		}

		#endregion
	}
}

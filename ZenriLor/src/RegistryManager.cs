using System;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace ZenriLor
{
	/// <summary>
	/// Static helpers read and write string values under HKEY_CURRENT_USER at ApplicationPath.
	/// Instances wrap a given RegistryKey, which Close or the finalizer closes.
	/// </summary>
	public class RegistryManager
	{
		public static string ApplicationPath 
		{
			// A path relative to HKEY_CURRENT_USER that must be set before any static helper is
			// used.
			set { _strApplicationPath = value; }
			get { return _strApplicationPath; }
		}

		public RegistryKey RegistryKey
		{ 
			get { return _pRegistryKey; }
		}

		/// <summary>
		/// The same key the RegistryKey property returns. After Close it is null, and instance
		/// methods then throw NullReferenceException.
		/// </summary>
		public RegistryKey _pRegistryKey;

	//\f25 생성자\f0 : RegistryManager(RegistryKey pRegistryKey)\par
	//\f25 인수\f0   : pRegistryKey : 실제 레지스트리 개체\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 실제 레지스트리 개체로부터 클래스의 인스턴스를 생성한다.\par
		public RegistryManager(RegistryKey pRegistryKey)
		{
			_pRegistryKey = pRegistryKey;
		}

		/// <summary>
		/// Keeps outside code from creating an instance without a key.
		/// </summary>
		private RegistryManager()
		{
		}

		/// <summary>
		/// Closes the key when Close was not called explicitly.
		/// </summary>
		~RegistryManager()
		{
			Close();
		}

		#region 정적 메소드들 - 값 지정, 찾기

	//\f25 메소드\f0 : SetKey(string strKey, string strValue)\par
	//\f25 인수\f0   : strKey : 키(변수명)\par
	//\f25 \f0       : strValue : 값(변수값)\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : HKEY_CURRENT_USER\\Software\{회사명}\{프로그램명}\ 아래에 지정한 키로 지정한 값을 저장한다.\par
		public static void SetKey(string strKey, string strValue)
		{
			string strPath = _strApplicationPath;
			// Opened writable because the value is written immediately; a missing key is created
			// below.
			RegistryKey pRegistryKey = Registry.CurrentUser.OpenSubKey(strPath, true);

			try
			{
				// HKEY_CURRENT_USER\Software\{회사명}\{프로그램명} 키가 없는 경우 생성시켜준다.
				if(pRegistryKey == null)
				{
					pRegistryKey = Registry.CurrentUser.CreateSubKey(strPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
				}

				// 지정한 키로 지정한 값을 저장한다.
				pRegistryKey.SetValue(strKey, strValue);
			}
			finally
			{
				// 반드시 레지스트리를 닫아야 변경된 값이 적용된다.
				if(pRegistryKey != null)
				{
					pRegistryKey.Close();
				}
			}
		}

	//\f25 메소드\f0 : SetKey(string strPath, string strKey, string strValue)\par
	//\f25 인수\f0   : strPath : 경로\par
	//\f25 \f0       : strKey : 키(변수명)\par
	//\f25 \f0       : strValue : 값(변수값)\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : HKEY_CURRENT_USER\\Software\{회사명}\{프로그램명}\ 아래에 지정한 경로에 지정한 키로 지정한 값을 저장한다.\par
		public static void SetKey(string strPath, string strKey, string strValue)
		{
			// Joined without a separator, so strPath must start with a backslash unless
			// ApplicationPath ends with one. For example, "Software\A" + "\Sub" gives
			// "Software\A\Sub".
			strPath = _strApplicationPath + strPath;
			RegistryKey pRegistryKey = Registry.CurrentUser.OpenSubKey(strPath, true);

			try
			{
				// HKEY_CURRENT_USER\{회사명}\{프로그램명}\{하위 경로} 키가 없는 경우 생성시켜준다.
				if(pRegistryKey == null)
				{
					pRegistryKey = Registry.CurrentUser.CreateSubKey(strPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
				}

				// 지정한 키로 지정한 값을 저장한다.
				pRegistryKey.SetValue(strKey, strValue);
			}
			finally
			{
				// 반드시 레지스트리를 닫아야 변경된 값이 적용된다.
				if(pRegistryKey != null)
				{
					pRegistryKey.Close();
				}
			}
		}

	//\f25 메소드\f0 : GetKeyValue(string strKey)\par
	//\f25 인수\f0   : strKey : 키(변수명)\par
	//\f25 반환값\f0 : string : 값(변수값)\par
	//\f25 설명\f0   : HKEY_CURRENT_USER\\Software\{회사명}\{프로그램명}\ 아래에 지정한 키로 지정한 값을 가져온다.\par
		public static string GetKeyValue(string strKey)
		{
			string strPath = _strApplicationPath;
			string strValue = String.Empty;
			RegistryKey pRegistryKey = null;

			try
			{
				// 레지스트리 키를 연다.
				pRegistryKey = Registry.CurrentUser.OpenSubKey(strPath);

				// 키가 없을 때 생성해준다.
				if(pRegistryKey == null)
				{
					// A read creates the key when it is missing, leaving an empty key behind.
					pRegistryKey = Registry.CurrentUser.CreateSubKey(strPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
				}

				// 값을 가져온다.
				strValue = pRegistryKey.GetValue(strKey) as string;
			}
			finally
			{
				// 반드시 레지스트리를 닫아야 변경된 값이 적용된다.
				if(pRegistryKey != null)
				{
					pRegistryKey.Close();
				}
			}

			// The String.Empty start value is always replaced before this return, so a missing
			// value, or one that is not a string, yields null.
			return strValue;
		}

	//\f25 메소드\f0 : GetKeyValue(string strPath, string strKey)\par
	//\f25 인수\f0   : strPath : 경로\par
	//\f25 \f0       : strKey : 키(변수명)\par
	//\f25 반환값\f0 : string : 값(변수값)\par
	//\f25 설명\f0   : HKEY_CURRENT_USER\\Software\{회사명}\{프로그램명}\ 아래에 지정한 경로에 있는 지정한 키로 지정한 값을 가져온다.\par
		public static string GetKeyValue(string strPath, string strKey)
		{
			strPath = _strApplicationPath + strPath;
			string strValue = String.Empty;
			RegistryKey pRegistryKey = null;

			try
			{
				// 레지스트리 키를 연다.
				pRegistryKey = Registry.CurrentUser.OpenSubKey(strPath);

				// 키가 없을 때 생성해준다.
				if(pRegistryKey == null)
				{
					pRegistryKey = Registry.CurrentUser.CreateSubKey(strPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
				}

				// 값을 가져온다.
				strValue = (string)pRegistryKey.GetValue(strKey);
			}
			finally
			{
				// 반드시 레지스트리를 닫아야 변경된 값이 적용된다.
				if(pRegistryKey != null)
				{
					pRegistryKey.Close();
				}
			}

			return strValue;
		}

		#endregion
		#region 멤버 메소드들 - 키, 값 지정, 찾기, 제거---------------------------------

	//\f25 메소드\f0 : CreateChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck)\par
	//\f25 인수\f0   : strChildRegistryKey : 문자열\par
	//\f25 \f0       : pRegistryKeyPermissionCheck : pRegistryKeyPermissionCheck\par
	//\f25 반환값\f0 : None-null : *Microsoft.Win32의 RegistryKey*\par
	//\f25 설명\f0   : 레지스트리 키에 자식 레지스트리 키를 전달된 문자열과 권한으로 지정해 생성하고 돌려준다.\par
		public RegistryKey CreateChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck)
		{
			// An existing child key is opened rather than replaced.
			return _pRegistryKey.CreateSubKey(strChildRegistryKey, pRegistryKeyPermissionCheck);
		}

	//\f25 메소드\f0 : CreateChildRegistryKey(string strChildRegistryKey)
	//\f25 인수\f0   : strChildRegistryKey : 문자열
	//\f25 반환값\f0 : None-null : *Microsoft.Win32의 RegistryKey*
	//\f25 설명\f0   : 레지스트리 키에 자식 레지스트리 키를 전달된 문자열로 지정해 생성하고 돌려준다.
		public RegistryKey CreateChildRegistryKey(string strChildRegistryKey)
		{
			// Default inherits the permission check mode of this key.
			return CreateChildRegistryKey(strChildRegistryKey, RegistryKeyPermissionCheck.Default);
		}

	//\f25 메소드\f0 : CreateChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck, RegistrySecurity pRegistrySecurity)\par
	//\f25 인수\f0   : strChildRegistryKey : 문자열\par
	//\f25 \f0       : pRegistryKeyPermissionCheck : pRegistryKeyPermissionCheck\par
	//\f25 \f0       : pRegistrySecurity : RegistrySecurity\par
	//\f25 반환값\f0 : None-null : *Microsoft.Win32의 RegistryKey*\par
	//\f25 설명\f0   : 레지스트리 키에 자식 레지스트리 키를 전달된 문자열과 권한 및 레지스트리 보안으로 지정해 생성하고 돌려준다.\par
		public RegistryKey CreateChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck, RegistrySecurity pRegistrySecurity)
		{
			return _pRegistryKey.CreateSubKey(strChildRegistryKey, pRegistryKeyPermissionCheck, pRegistrySecurity);
		}

	//\f25 메소드\f0 : OpenChildRegistryKey(string strChildRegistryKey, bool bWritable)\par
	//\f25 인수\f0   : strChildRegistryKey : 문자열\par
	//\f25 \f0       : bWritable : bWritable\par
	//\f25 반환값\f0 : None-null : *Microsoft.Win32의 RegistryKey*\par
	//\f25 설명\f0   : 레지스트리 키에 자식 레지스트리 키를 전달된 문자열과 쓰기 가능 여부로 지정해 열어서 돌려준다.\par
		public RegistryKey OpenChildRegistryKey(string strChildRegistryKey, bool bWritable)
		{
			// Returns null when the child key does not exist.
			return _pRegistryKey.OpenSubKey(strChildRegistryKey, bWritable);
		}

	//\f25 메소드\f0 : OpenChildRegistryKey(string strChildRegistryKey)\par
	//\f25 인수\f0   : strChildRegistryKey : 문자열\par
	//\f25 반환값\f0 : None-null : *Microsoft.Win32의 RegistryKey*\par
	//\f25 설명\f0   : 레지스트리 키에 자식 레지스트리 키를 전달된 문자열로 지정해 쓰기 가능한 상태로 열어서 돌려준다.\par
		public RegistryKey OpenChildRegistryKey(string strChildRegistryKey)
		{
			// Opens writable, unlike RegistryKey.OpenSubKey with one argument, which opens
			// read-only.
			return OpenChildRegistryKey(strChildRegistryKey, true);
		}

	//\f25 메소드\f0 : OpenChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck)\par
	//\f25 인수\f0   : strChildRegistryKey : 문자열\par
	//\f25 \f0       : pRegistryKeyPermissionCheck : pRegistryKeyPermissionCheck\par
	//\f25 반환값\f0 : None-null : *Microsoft.Win32의 RegistryKey*\par
	//\f25 설명\f0   : 레지스트리 키에 자식 레지스트리 키를 전달된 문자열과 권한으로 지정해 열어서 돌려준다.\par
		public RegistryKey OpenChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck)
		{
			return _pRegistryKey.OpenSubKey(strChildRegistryKey, pRegistryKeyPermissionCheck);
		}

	//\f25 메소드\f0 : OpenChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck, RegistryRights pRegistryRights)\par
	//\f25 인수\f0   : strChildRegistryKey : 문자열\par
	//\f25 \f0       : pRegistryKeyPermissionCheck : pRegistryKeyPermissionCheck\par
	//\f25 \f0       : pRegistryRights : 레지스트리의 권한\par
	//\f25 반환값\f0 : None-null : *Microsoft.Win32의 RegistryKey*\par
	//\f25 설명\f0   : 레지스트리 키에 자식 레지스트리 키를 전달된 문자열과 권한 및 레지스트리의 권한으로 지정해 열어서 돌려준다.\par
		public RegistryKey OpenChildRegistryKey(string strChildRegistryKey, RegistryKeyPermissionCheck pRegistryKeyPermissionCheck, RegistryRights pRegistryRights)
		{
			return _pRegistryKey.OpenSubKey(strChildRegistryKey, pRegistryKeyPermissionCheck, pRegistryRights);
		}

	//\f25 메소드\f0 : GetChildRegistryKeyNames()\par
	//\f25 인수\f0   : 없음\par
	//\f25 반환값\f0 : string[] : None-null : *string[]*\par
	//\f25 설명\f0   : 레지스트리 키에 관련된 자식 레지스트리 키의 이름을 문자열 배열로 돌려준다.\par
		public string[] GetChildRegistryKeyNames()
		{
			return _pRegistryKey.GetSubKeyNames();
		}

	//\f25 메소드\f0 : GetValueNames()\par
	//\f25 인수\f0   : 없음\par
	//\f25 반환값\f0 : string[] : None-null : *string[]*\par
	//\f25 설명\f0   : 레지스트리 키에 관련된 값의 이름을 문자열 배열로 돌려준다.\par
		public string[] GetValueNames()
		{
			return _pRegistryKey.GetValueNames();
		}

	//\f25 메소드\f0 : SetValue(string strValueName, object pValue)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 \f0       : pValue : 값\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 레지스트리 키에 문자열의 값을 전달된 문자열과 값으로 지정한다.\par
		public void SetValue(string strValueName, object pValue)
		{
			// The value kind is inferred from the object type, for example string as REG_SZ and
			// int as REG_DWORD.
			_pRegistryKey.SetValue(strValueName, pValue);
		}

	//\f25 메소드\f0 : SetValue(string strValueName, object pValue, RegistryValueKind pRegistryValueKind)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 \f0       : pValue : 값\par
	//\f25 \f0       : pRegistryValueKind : pRegistryValueKind\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 레지스트리 키에 문자열의 값을 전달된 문자열과 값 및 레지스트리의 값 종류로 지정한다.\par
		public void SetValue(string strValueName, object pValue, RegistryValueKind pRegistryValueKind)
		{
			_pRegistryKey.SetValue(strValueName, pValue, pRegistryValueKind);
		}

	//\f25 메소드\f0 : GetValueKind(string strValueName)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 반환값\f0 : Microsoft.Win32의 RegistryValueKind : None-null : *RegistryValueKind*\par
	//\f25 설명\f0   : 레지스트리 키에 문자열의 값의 종류를 돌려준다.\par
		public RegistryValueKind GetValueKind(string strValueName)
		{
			return _pRegistryKey.GetValueKind(strValueName);
		}

	//\f25 메소드\f0 : GetValue(string strValueName)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 반환값\f0 : System.Object : None-null : *Object*\par
	//\f25 설명\f0   : 레지스트리 키에 문자열의 값을 돌려준다.\par
		public object GetValue(string strValueName)
		{
			// Returns null when the value does not exist.
			return _pRegistryKey.GetValue(strValueName);
		}

	//\f25 메소드\f0 : GetValue(string strValueName, object pDefaultValue)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 \f0       : pDefaultValue : 기본값\par
	//\f25 반환값\f0 : System.Object : None-null : *Object*\par
	//\f25 설명\f0   : 레지스트리 키에 전달된 문자열에 대응하는 기본값(오류인 경우에 지정한 기본값)을 돌려준다.\par
		public object GetValue(string strValueName, object pDefaultValue)
		{
			return _pRegistryKey.GetValue(strValueName, pDefaultValue);
		}

	//\f25 메소드\f0 : GetValue(string strValueName, object pDefaultValue, RegistryValueOptions pRegistryValueOptions)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 \f0       : pDefaultValue : 기본값\par
	//\f25 \f0       : pRegistryValueOptions : pRegistryValueOptions\par
	//\f25 반환값\f0 : System.Object : None-null : *Object*\par
	//\f25 설명\f0   : 레지스트리 키에 전달된 문자열에 대응하는 기본값(오류인 경우에 지정한 기본값, 인수 지정에 의해)을 돌려준다.\par
		public object GetValue(string strValueName, object pDefaultValue, RegistryValueOptions pRegistryValueOptions)
		{
			return _pRegistryKey.GetValue(strValueName, pDefaultValue, pRegistryValueOptions);
		}

	//\f25 메소드\f0 : DeleteValue(string strValueName, bool bThrowException)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 \f0       : bThrowException : 예외 발생 여부\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 레지스트리 키에 지정된 문자열에 대응하는 값을 찾아서 전달된 예외 발생 여부에 따라 제거한다.\par
		public void DeleteValue(string strValueName, bool bThrowException)
		{
			_pRegistryKey.DeleteValue(strValueName, bThrowException);
		}

	//\f25 메소드\f0 : DeleteValue(string strValueName)\par
	//\f25 인수\f0   : strValueName : 문자열\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 레지스트리 키에 지정된 문자열에 대응하는 값을 찾아서 제거한다.\par
		public void DeleteValue(string strValueName)
		{
			// Throws ArgumentException when the value does not exist.
			DeleteValue(strValueName, true);
		}

	//\f25 메소드\f0 : DeleteChildRegistryKey(string strRegistryKey, bool bThrowException)\par
	//\f25 인수\f0   : strRegistryKey : 문자열\par
	//\f25 \f0       : bThrowException : 예외 발생 여부\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 레지스트리 키에 지정된 문자열에 대응하는 자식 레지스트리 키를 찾아서 전달된 예외 발생 여부에 따라 제거한다.\par
		public void DeleteChildRegistryKey(string strRegistryKey, bool bThrowException)
		{
			// DeleteSubKey throws InvalidOperationException when the child has subkeys of its own;
			// use DeleteChildRegistryKeyTree for those.
			_pRegistryKey.DeleteSubKey(strRegistryKey, bThrowException);
		}

	//\f25 메소드\f0 : DeleteChildRegistryKey(string strRegistryKey)\par
	//\f25 인수\f0   : strRegistryKey : 문자열\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 레지스트리 키에 지정된 문자열에 대응하는 자식 레지스트리 키를 찾아서 제거한다.\par
		public void DeleteChildRegistryKey(string strRegistryKey)
		{
			DeleteChildRegistryKey(strRegistryKey, true);
		}

	//\f25 메소드\f0 : DeleteChildRegistryKeyTree(string strRegistryKey)\par
	//\f25 인수\f0   : strRegistryKey : 문자열\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 레지스트리 키에 지정된 문자열에 대응하는 자식 레지스트리 키 트리를 찾아서 제거한다.\par
		public void DeleteChildRegistryKeyTree(string strRegistryKey)
		{
			// Removes the child together with all of its descendants.
			_pRegistryKey.DeleteSubKeyTree(strRegistryKey);
		}

	//\f25 메소드\f0 : ZenriLor.RegistryManager.Close\par
	//\f25 인수\f0   : 없음\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 실제 레지스트리 개체를 닫는다.\par
		public void Close()
		{
			// The null check makes Close repeatable, so the finalizer does nothing after an
			// explicit Close.
			if(_pRegistryKey != null)
			{
				_pRegistryKey.Close();
				_pRegistryKey = null;
			}
		}

		private static string _strApplicationPath = string.Empty;

		#endregion
	}
}

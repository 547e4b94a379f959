using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ZenriLor
{
	/// <summary>
	/// A loaded assembly with its path and a use counter, which AssemblyManager compares when
	/// choosing an entry to evict.
	/// </summary>
	public class AssemblyData
	{
		private string _strAssemblyFilePath;
		private System.Reflection.Assembly _pAssembly;
		private int _nReferenceCount;

		public string AssemblyFilePath
		{
			get { return _strAssemblyFilePath; }
		}

		public System.Reflection.Assembly Assembly 
		{ 
			get { return _pAssembly; } 
		}
 
		public int ReferenceCount 
		{ 
			get { return _nReferenceCount; } 
			set { _nReferenceCount = value; } 
		}

	//\f25 생성자\f0 : AssemblyData(string strAssemblyFilePath)\par
	//\f25 인수\f0   : strAssemblyFilePath : 어셈블리 파일 경로\par
	//\f25 \f0       : 없음\par
	//\f25 설명\f0   : 어셈블리 파일로부터 Assembly 개체를 생성한다.\par
		public AssemblyData(string strAssemblyFilePath)
		{
			_strAssemblyFilePath = strAssemblyFilePath;
			// LoadFrom throws when the file cannot be loaded, so no entry is created for that
			// path.
			_pAssembly = System.Reflection.Assembly.LoadFrom(_strAssemblyFilePath);
			_nReferenceCount = 0;
		}
	}

	/// <summary>
	/// Cache of loaded assemblies keyed by file path, holding at most MaxAssemblyCount entries; the
	/// least-used entry is evicted first. Eviction only drops the list entry.
	/// </summary>
	public class AssemblyManager
	{
		public int MaxAssemblyCount;
		public List<AssemblyData> AssemblyDataList;

	//\f25 생성자\f0 : ZenriLor.AssemblyManager\par
	//\f25 인수\f0   : nMaxAssemblyCount : 최대 어셈블리 개수\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 생성한다.\par
		public AssemblyManager(int nMaxAssemblyCount)
		{
			MaxAssemblyCount = nMaxAssemblyCount;
			AssemblyDataList = new List<AssemblyData>();
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.GetAssemblyPath\par
	//\f25 인수\f0   : pClassType : System.Type\par
	//\f25 반환값\f0 : System.String - None-Null : *어셈블리의 경로*\par
	//\f25 설명\f0   : 어셈블리의 경로를 돌려준다.\par
		public static string GetAssemblyPath(Type pClassType)
		{
			// CodeBase is a file URI; LocalPath turns it into a local path. The result is the
			// containing folder, not the file.
			return Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetAssembly(pClassType).CodeBase).LocalPath);
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.GetAssemblyTitle\par
	//\f25 인수\f0   : pSourceAssembly : System.Reflection.Assembly\par
	//\f25 반환값\f0 : System.String - None-Null : *어셈블리의 제목*\par
	//\f25 설명\f0   : 어셈블리의 제목을 돌려준다.\par
		public static string GetAssemblyTitle(System.Reflection.Assembly pSourceAssembly)
		{
			// false excludes inherited attributes, only the first match is used, and a missing
			// attribute yields String.Empty. The three getters below follow the same rule.
			object[] pAttributes = pSourceAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);

			if(pAttributes == null || pAttributes.Length == 0)
			{
				return String.Empty;
			}

			return ((AssemblyTitleAttribute)pAttributes[0]).Title;
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.GetAssemblyProduct\par
	//\f25 인수\f0   : pSourceAssembly : System.Reflection.Assembly\par
	//\f25 반환값\f0 : System.String - None-Null : *어셈블리의 상품명*\par
	//\f25 설명\f0   : 어셈블리의 상품명을 돌려준다.\par
		public static string GetAssemblyProduct(System.Reflection.Assembly pSourceAssembly)
		{
			object[] pAttributes = pSourceAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);

			if(pAttributes == null || pAttributes.Length == 0)
			{
				return String.Empty;
			}

			return ((AssemblyProductAttribute)pAttributes[0]).Product;
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.GetAssemblyFileVersion\par
	//\f25 인수\f0   : pSourceAssembly : System.Reflection.Assembly\par
	//\f25 반환값\f0 : System.String - None-Null : *어셈블리 파일의 버전*\par
	//\f25 설명\f0   : 어셈블리 파일의 버전을 돌려준다.\par
		public static string GetAssemblyFileVersion(System.Reflection.Assembly pSourceAssembly)
		{
			object[] pAttributes = pSourceAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);

			if(pAttributes == null || pAttributes.Length == 0)
			{
				return String.Empty;
			}

			return ((AssemblyFileVersionAttribute)pAttributes[0]).Version;
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.GetAssemblyCopyright\par
	//\f25 인수\f0   : pSourceAssembly : System.Reflection.Assembly\par
	//\f25 반환값\f0 : System.String - None-Null : *어셈블리의 저작권*\par
	//\f25 설명\f0   : 어셈블리의 저작권을 돌려준다.\par
		public static string GetAssemblyCopyright(System.Reflection.Assembly pSourceAssembly)
		{
			object[] pAttributes = pSourceAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);

			if(pAttributes == null || pAttributes.Length == 0)
			{
				return String.Empty;
			}

			return ((AssemblyCopyrightAttribute)pAttributes[0]).Copyright;
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.Find\par
	//\f25 인수\f0   : strFilePath : 경로 문자열\par
	//\f25 반환값\f0 : System.Int32 : 0 이상 : 인덱스\par
	//\f25 \f0       : System.Int32 : -1 : 없음\par
	//\f25 설명\f0   : 어셈블리 관리자에 등록된 어셈블리 데이타 개체에서 경로 문자열이 전달된 경로 문자열과 일치하는 것의 인덱스를 찾고 문자열이 없으면 -1을 돌려준다.\par
		public int Find(string strFilePath)
		{
			for(int i = 0; i < AssemblyDataList.Count; i++)
			{
				// Exact, case-sensitive comparison: two spellings of the same file become separate
				// entries.
				if(AssemblyDataList[i].AssemblyFilePath == strFilePath)
				{
					// A successful lookup counts as a use, which protects the entry from eviction
					// in Reduce.
					AssemblyDataList[i].ReferenceCount++;

					return i;
				}
			}

			return -1;
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.Remove\par
	//\f25 인수\f0   : nIndex : 인덱스\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 인덱스에 해당하는 어셈블리 데이타 개체를 제거한다.\par
		public void Remove(int nIndex)
		{
			// Out-of-range indexes are ignored without an error.
			if(nIndex < 0 || nIndex > AssemblyDataList.Count - 1)
			{
				return;
			}

			AssemblyDataList.RemoveAt(nIndex);
		}

	//\f25 메소드\f0 : ZenriLor.AssemblyManager.Add\par
	//\f25 인수\f0   : pAssemblyData : 어셈블리 데이타 개체\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 어셈블리 데이타 개체를 어셈블리 관리자에 등록한다.\par
		public void Add(AssemblyData pAssemblyData)
		{
			// 어셈블리 개체를 종합 관리자에 추가할 때 최대 처리 가능한 개수를 초과하면 참조 카운트(경로 문자열 당 사용된 횟수)가 가장 작은 어셈블리 개체를 제거한다.
			Reduce();

			AssemblyDataList.Add(pAssemblyData);
		}

		public System.Reflection.Assembly GetAssembly(string strFilePath)
		{
			int nIndex = Find(strFilePath);

			if(nIndex > -1)
			{
				return AssemblyDataList[nIndex].Assembly;
			}

			// A new entry starts at reference count 0, so it is among the first evicted until it
			// is looked up again.
			AssemblyData pAssemblyData = new AssemblyData(strFilePath);
			Add(pAssemblyData);

			return pAssemblyData.Assembly;
		}

		public void Reduce()
		{
			// Runs before each Add, so after the add the list holds at most MaxAssemblyCount
			// entries.
			while(AssemblyDataList.Count >= MaxAssemblyCount)
			{
				int nMinIndex = -1;
				int nMinReferenceCount = Int32.MaxValue;

				for(int i = 0; i < AssemblyDataList.Count; i++)
				{
					// Strict less-than means that among equal counts the earliest entry is
					// removed.
					if(AssemblyDataList[i].ReferenceCount < nMinReferenceCount)
					{
						nMinIndex = i;
						nMinReferenceCount = AssemblyDataList[i].ReferenceCount;
					}
				}

				if(nMinIndex > -1)
				{
					Remove(nMinIndex);
				}
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenriLor
{
	/// <summary>
	/// A pooled unmanaged block. Free marks it reusable while its handle stays allocated, and Size
	/// is the size it was allocated with.
	/// </summary>
	public class MemoryBlock
	{
		public IntPtr MemoryBlockHandle;
		public int Size;
		public bool Free;

	//\f25 생성자\f0 : ZenriLor.MemoryBlock\par
	//\f25 인수\f0   : pMemoryBlockHandle : 메모리 블록 핸들\par
	//\f25            \f0 : nSize : 메모리 블록 크기\par
	//\f25 설명\f0   : 생성한다.\par
		public MemoryBlock(IntPtr pMemoryBlockHandle, int nSize)
		{
			MemoryBlockHandle = pMemoryBlockHandle;
			Size = nSize;
			Free = false;
		}
	}

	/// <summary>
	/// A small pool of AllocHGlobal blocks guarded by a lock on the block list. Requests outside 10
	/// KB..20 MB, or made while the in-use count has reached the limit, bypass the pool. Every
	/// handle must go back through Free, which either returns it to the pool or releases it.
	/// </summary>
	public static class MemoryManager
	{
		public static int MaximumMemoryBlockCount
		{
			get { lock(_pMemoryBlockList) { return _nMaximumMemoryBlockCount; } }
			// Clamped to 0..10, so 25 gives 10 and -1 gives 0.
			set { lock(_pMemoryBlockList) { _nMaximumMemoryBlockCount = Math.Max(0, Math.Min(10, value)); } }
		}

		public static int CurrentMemoryBlockCount
		{
			get { lock(_pMemoryBlockList) { return _nCurrentMemoryBlockCount; } }
		}

		public static int MemoryBlockCountUsed
		{
			get { lock(_pMemoryBlockList) { return _nMemoryBlockCountUsed; } }
		}

		public static int FreeMemoryBlockCount
		{
			get { lock(_pMemoryBlockList) { return _nCurrentMemoryBlockCount - _nMemoryBlockCountUsed; } }
		}

		public static int TotalMemorySizeUsed
		{
			get { lock(_pMemoryBlockList) { return _nTotalMemorySizeUsed; } }
		}

		static MemoryManager()
		{
			// In bytes: 20,971,520 and 10,240.
			CacheMaximumSize = 20 * 1024 * 1024; // 20MB
			CacheMinimumSize = 10 * 1024; // 10KB

			_nMaximumMemoryBlockCount = 3;
			_nCurrentMemoryBlockCount = 0;
			_nMemoryBlockCountUsed = 0;
			_nTotalMemorySizeUsed = 0;

			_pMemoryBlockList = new List<MemoryBlock>();
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.Allocate\par
	//\f25 인수\f0   : nSize : 메모리 블록 크기\par
	//\f25 반환값\f0 : System.IntPtr : None-IntPtr.Zero : *메모리 블록 핸들*\par
	//\f25 설명\f0   : 가용 메모리를 할당받아 그 핸들을 돌려준다.\par
		public static IntPtr Allocate(int nSize)
		{
			lock(_pMemoryBlockList)
			{
				if(_nMemoryBlockCountUsed >= _nMaximumMemoryBlockCount || nSize > CacheMaximumSize || nSize < CacheMinimumSize)
				{
					// Bypassed blocks are not tracked; Free does not find them in the list and
					// releases them directly.
					return Marshal.AllocHGlobal(nSize);
				}

				// No pooled block is free, so a new block of exactly nSize joins the pool.
				if(_nCurrentMemoryBlockCount == _nMemoryBlockCountUsed)
				{
					IntPtr pMemoryBlockHandle = Marshal.AllocHGlobal(nSize);

					_pMemoryBlockList.Add(new MemoryBlock(pMemoryBlockHandle, nSize));

					_nMemoryBlockCountUsed++;
					_nCurrentMemoryBlockCount++;
					_nTotalMemorySizeUsed += nSize;

					return pMemoryBlockHandle;
				}

				// First fit: a free block at least as large is reused whole, so its Size can
				// exceed the request.
				for(int i = 0; i < _nCurrentMemoryBlockCount; i++)
				{
					MemoryBlock pMemoryBlock = _pMemoryBlockList[i];

					if(pMemoryBlock.Free && pMemoryBlock.Size >= nSize)
					{
						pMemoryBlock.Free = false;
						_nMemoryBlockCountUsed++;
                        return pMemoryBlock.MemoryBlockHandle;
					}
				}

				// Every free block is too small, so the first one is released and replaced by one
				// of nSize, appended at the end of the list.
				for(int i = 0; i < _nCurrentMemoryBlockCount; i++)
				{
					MemoryBlock pMemoryBlock = _pMemoryBlockList[i];

					if(pMemoryBlock.Free)
					{
						Marshal.FreeHGlobal(pMemoryBlock.MemoryBlockHandle);

						_pMemoryBlockList.RemoveAt(i);

						_nCurrentMemoryBlockCount--;
						_nTotalMemorySizeUsed -= pMemoryBlock.Size;

						IntPtr pMemoryBlockHandle = Marshal.AllocHGlobal(nSize);

						_pMemoryBlockList.Add(new MemoryBlock(pMemoryBlockHandle, nSize));

						_nMemoryBlockCountUsed++;
						_nCurrentMemoryBlockCount++;
						_nTotalMemorySizeUsed += nSize;

                        return pMemoryBlockHandle;
					}
				}

				// Callers must check for IntPtr.Zero here.
				return IntPtr.Zero;
			}
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.Free\par
	//\f25 인수\f0   : pMemoryBlockHandle : 메모리 블록 핸들\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 할당 받아 사용중인 메모리를 해제한다.\par
		public static void Free(IntPtr pMemoryBlockHandle)
		{
			lock(_pMemoryBlockList)
			{
				for(int i = 0; i < _nCurrentMemoryBlockCount; i++)
				{
					if(_pMemoryBlockList[i].MemoryBlockHandle == pMemoryBlockHandle)
					{
						_pMemoryBlockList[i].Free = true;
						_nMemoryBlockCountUsed--;

						return;
					}
				}

				// Handles not found in the pool are bypassed allocations and are released
				// directly.
				Marshal.FreeHGlobal(pMemoryBlockHandle);
			}
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.FreeUnusedMemory\par
	//\f25 인수\f0   : 없음\par
	//\f25 반환값\f0 : System.Int32 : 해제된 메모리 블록의 개수\par
	//\f25 설명\f0   : 해제되어 사용되지 않는 메모리 블록들을 해제시킨다.\par
		public static int FreeUnusedMemory()
		{
			lock(_pMemoryBlockList)
			{
				int nCount = 0;

				// Walks backwards so that RemoveAt does not shift entries still to be visited.
				for(int i = _nCurrentMemoryBlockCount - 1; i >= 0; i--)
				{
					if(_pMemoryBlockList[i].Free)
					{
						Marshal.FreeHGlobal(_pMemoryBlockList[i].MemoryBlockHandle);

						_nTotalMemorySizeUsed -= _pMemoryBlockList[i].Size;

						_pMemoryBlockList.RemoveAt(i);

						nCount++;
					}
				}

				// Adjusted after the loop, because the loop bound reads this field.
				_nCurrentMemoryBlockCount -= nCount;

				return nCount;
			}
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.GetLowWord\par
	//\f25 인수\f0   : nDoubleWord : 32비트 정수\par
	//\f25 반환값\f0 : System.Int16 : 16비트 정수\par
	//\f25 설명\f0   : 32비트 중 하위 16비트 데이타를 돌려준다.\par
		public static short GetLowWord(int nDoubleWord)
		{
			// For example, 0x12345678 gives 0x5678; 0xFFFF becomes -1 after the cast to short.
			return (short)(nDoubleWord & 0xFFFF);
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.GetHighWord\par
	//\f25 인수\f0   : nDoubleWord : 32비트 정수\par
	//\f25 반환값\f0 : System.Int16 : 16비트 정수\par
	//\f25 설명\f0   : 32비트 중 상위 16비트 데이타를 돌려준다.\par
		public static short GetHighWord(int nDoubleWord)
		{
			// For example, 0x12345678 gives 0x1234. The mask drops the sign bits copied in by the
			// arithmetic shift.
			return (short)((nDoubleWord >> 16) & 0xFFFF);
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.GetLowByte\par
	//\f25 인수\f0   : shWord : 16비트 정수\par
	//\f25 반환값\f0 : System.Byte : 8비트 정수\par
	//\f25 설명\f0   : 16비트 중 하위 8비트 데이타를 돌려준다.\par
		public static byte GetLowByte(short shWord)
		{
			return (byte)(shWord & 0xFF);
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.GetHighByte\par
	//\f25 인수\f0   : shWord : 16비트 정수\par
	//\f25 반환값\f0 : System.Byte : 8비트 정수\par
	//\f25 설명\f0   : 16비트 중 상위 8비트 데이타를 돌려준다.\par
		public static byte GetHighByte(short shWord)
		{
			// For example, 0x1234 gives 0x12; the mask removes sign extension for negative words.
			return (byte)((shWord >> 8) & 0xFF);
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.GetFullWord\par
	//\f25 인수\f0   : nLowWord : 16비트 정수 - 하위 16 비트\par
	//\f25 \f0       : nHighWord : 16비트 정수 - 상위 16 비트\par
	//\f25 반환값\f0 : System.Int32 : 32비트 정수 - 전체\par
	//\f25 설명\f0   : 2개의 16비트 정수에서 32비트 정수를 만들어 낸다.\par
		public static int GetFullWord(int nLowWord, int nHighWord)
		{
			// Only the low word is masked. For example, low 0x5678 and high 0x1234 give
			// 0x12345678, and a low word of -1 contributes 0xFFFF.
			return (nHighWord << 16) | (nLowWord & 0xFFFF);
		}

	//\f25 메소드\f0 : ZenriLor.MemoryManager.ConvertEndian\par
	//\f25 인수\f0   : nValue : 정수 (참조)\par
	//\f25 반환값\f0 : 없음\par
	//\f25 설명\f0   : 정수형 값의 엔디안을 바꾼다.\par
		public static void ConvertEndian(ref int nValue)
		{
			// Reverses byte order whatever the machine's endianness; 0x01020304 becomes
			// 0x04030201, and a second call restores the value.
			byte[] ayData = BitConverter.GetBytes(nValue);
			Array.Reverse(ayData);
			nValue = BitConverter.ToInt32(ayData, 0);
		}

		public static void ConvertEndian(ref uint unValue)
		{
			byte[] ayData = BitConverter.GetBytes(unValue);
			Array.Reverse(ayData);
			unValue = BitConverter.ToUInt32(ayData, 0);
		}

		public static void ConvertEndian(ref long lValue)
		{
			byte[] ayData = BitConverter.GetBytes(lValue);
			Array.Reverse(ayData);
			lValue = BitConverter.ToInt64(ayData, 0);
		}

		public static void ConvertEndian(ref ulong ulValue)
		{
			byte[] ayData = BitConverter.GetBytes(ulValue);
			Array.Reverse(ayData);
			ulValue = BitConverter.ToUInt64(ayData, 0);
		}

		#region 변수들

		public static int CacheMaximumSize;
		public static int CacheMinimumSize;

		private static int _nMaximumMemoryBlockCount;
		private static int _nCurrentMemoryBlockCount;
		private static int _nMemoryBlockCountUsed;
		private static int _nTotalMemorySizeUsed;

		private static List<MemoryBlock> _pMemoryBlockList;

		#endregion
	}
}

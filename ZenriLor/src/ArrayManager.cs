/*
 * Generic helpers over two-dimensional arrays: quarter-turn rotations that swap the dimensions,
 * and a column filter that keeps the leading label columns plus one range of value columns.
 */
using System;

namespace ZenriLor
{
	public static class ArrayManager
	{
		public static T[,] RotateRight<T>(T[,] pSourceArray)
		{
			int nRow = pSourceArray.GetLength(0);
			int nCol = pSourceArray.GetLength(1);
 
			T[,] pRotatedArray = new T[nCol, nRow];
 
			for(int r=0; r < nRow; r++)
				for(int c=0; c < nCol; c++)
				{
					// Clockwise turn: a 2x3 source with rows a b c and d e f becomes a 3x2 result
					// whose first row is d a.
					pRotatedArray[c, r] = pSourceArray[nRow-1-r, c];
                }
 
			return pRotatedArray;
		}

		public static T[,] RotateLeft<T>(T[,] pSourceArray)
		{ 
			int nRow = pSourceArray.GetLength(0);
			int nCol = pSourceArray.GetLength(1);
 
			T[,] pRotatedArray = new T[nCol, nRow];
 
			for(int r=0; r < nRow; r++)
				for(int c=0; c < nCol; c++)
				{
					// Counterclockwise turn: the same 2x3 source gives a 3x2 result whose first
					// row is c f.
					pRotatedArray[c, r] = pSourceArray[r, nCol-1-c];
                }
 
			return pRotatedArray;
		}

		public static T[,] GetPartialArray<T>(T[,] pSourceArray, int nLabelColumnCount, int nStartValueColumnIndex, int nEndValueColumnIndex)
		{
			if(pSourceArray == null)
			{
				throw new System.ArgumentException("pSourceArray는 null이 될 수 없습니다.");
			}

			if(pSourceArray.Rank != 2)
			{	
				throw new System.ArgumentException("pSourceArray는 2차원 배열이어야 합니다.");
			}

			if(nStartValueColumnIndex > nEndValueColumnIndex)
			{
				throw new System.ArgumentException("nStartValueColumnIndex는 nEndValueColumnIndex 보다 작거나 같아야 합니다.");
			}

			// Width is the label columns plus the inclusive range; with 1 label column and range
			// 2..3 it is 1+3-2+1=3, filled from source columns 0, 2 and 3.
			int nNewArrayColumnCount = nLabelColumnCount + nEndValueColumnIndex - nStartValueColumnIndex + 1;
			int nColumnIndex = 0;

			T[,] pNewArray = new T[pSourceArray.GetLength(0), nNewArrayColumnCount];

			for(int i = 0; i < pSourceArray.GetLength(0); i++)
			{
				nColumnIndex = 0;

				for(int j = 0; j < pSourceArray.GetLength(1); j++)
				{
					if(j < nLabelColumnCount)
					{
						pNewArray[i, nColumnIndex++] = pSourceArray[i, j];
					}
					else if(j >= nStartValueColumnIndex && j <= nEndValueColumnIndex)
					{
						pNewArray[i, nColumnIndex++] = pSourceArray[i, j];
					}
				}
			}

			return pNewArray;
		}
	}
}

/*
 * Exercises general helpers: rotating two-dimensional arrays and cutting columns from them, a
 * sorted dictionary that keeps several values per key, a one-shot list of objects to dispose, a
 * cache of unmanaged memory blocks, a capacity-bound assembly cache, and a merge of checked
 * DataTable rows. MemoryManager keeps static counters, so that test reads them relative to their
 * value at its start, and its later asserts depend on its earlier calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    public class CollectionTests
    {
        /// <summary>
        /// Counts Dispose calls so the test can see how many times the manager disposed each
        /// object.
        /// </summary>
        private sealed class Disposable : IDisposable
        {
            public int Count;
            public void Dispose() { Count++; }
        }

        [Fact]
        public void ArrayManager_RotatesAndCutsColumns()
        {
            int[,] pSource = { { 1, 2, 3 }, { 4, 5, 6 } };

            // Rotating right sends element [r, c] of the 2×3 source to [c, rows−1−r]. For example,
            // 4 at [1,0] lands at [0,0] and 1 at [0,0] lands at [0,1].
            Assert.Equal(new int[,] { { 4, 1 }, { 5, 2 }, { 6, 3 } }, ArrayManager.RotateRight(pSource));
            // Rotating left sends [r, c] to [cols−1−c, r]. For example, 1 at [0,0] lands at [2,0]
            // and 3 at [0,2] lands at [0,0].
            Assert.Equal(new int[,] { { 3, 6 }, { 2, 5 }, { 1, 4 } }, ArrayManager.RotateLeft(pSource));
            // With these arguments the first and third columns survive, which gives a 2×2 result.
            Assert.Equal(new int[,] { { 1, 3 }, { 4, 6 } }, ArrayManager.GetPartialArray(pSource, 1, 2, 2));

            Assert.Throws<ArgumentException>(() => ArrayManager.GetPartialArray<int>(null, 1, 1, 2));
            // Changing only the last argument from 2 to 1 is rejected with ArgumentException, as
            // the null source is above.
            Assert.Throws<ArgumentException>(() => ArrayManager.GetPartialArray(pSource, 1, 2, 1));
        }

        [Fact]
        public void MultiSortedDictionary_KeepsDuplicatesUnderSortedKeys()
        {
            // The comparer is reversed, so keys come out in descending order: 3 before 1.
            MultiSortedDictionary<int, string> pDictionary = new MultiSortedDictionary<int, string>(Comparer<int>.Create((a, b) => b.CompareTo(a)));
            pDictionary.Add(1, "a");
            pDictionary.Add(3, "b");
            pDictionary.Add(1, "c");

            Assert.Equal(new[] { 3, 1 }, pDictionary.Keys);
            // Values under one key keep the order they were added in.
            Assert.Equal(new[] { "a", "c" }, pDictionary[1]);
            Assert.False(pDictionary.ContainsKey(2));
            // Reading a missing key returns an empty list and also adds that key, so ContainsKey
            // turns true on the next line.
            Assert.Empty(pDictionary[2]);
            Assert.True(pDictionary.ContainsKey(2));
        }

        [Fact]
        public void DisposingManager_DisposesEachOnceAndIgnoresLateAdds()
        {
            Disposable pFirst = new Disposable();
            Disposable pLate = new Disposable();
            DisposingManager pDisposingManager = new DisposingManager();
            pDisposingManager.Add(pFirst);

            // After the first Dispose, the manager ignores Add and the second Dispose does
            // nothing. That is why pFirst is disposed once and pLate never.
            pDisposingManager.Dispose();
            pDisposingManager.Add(pLate);
            pDisposingManager.Dispose();

            Assert.Equal(1, pFirst.Count);
            Assert.Equal(0, pLate.Count);
        }

        [Fact]
        public void MemoryManager_ReusesFreedBlocks()
        {
            // 16 KB lies inside the cache's size range, so the block is counted as in use.
            IntPtr pFirst = MemoryManager.Allocate(16 * 1024);
            int nUsed = MemoryManager.MemoryBlockCountUsed;
            MemoryManager.Free(pFirst);
            // Free returns the block to the cache, which drops the used count by one.
            Assert.Equal(nUsed - 1, MemoryManager.MemoryBlockCountUsed);

            // A smaller request takes the freed block back.
            Assert.Equal(pFirst, MemoryManager.Allocate(12 * 1024));
            MemoryManager.Free(pFirst);
            // FreeUnusedMemory releases the cached free blocks and reports how many it released,
            // at least the one just freed. This also empties the cache, which the zero check below
            // relies on.
            Assert.True(MemoryManager.FreeUnusedMemory() >= 1);

            // Outside the cache's size range the memory is not tracked.
            IntPtr pSmall = MemoryManager.Allocate(16);
            Assert.Equal(0, MemoryManager.FreeMemoryBlockCount);
            MemoryManager.Free(pSmall);

            // The low word is bits 0–15 and the high word bits 16–31. GetFullWord(low, high) puts
            // them back together.
            Assert.Equal(0x1234, MemoryManager.GetLowWord(0x56781234));
            Assert.Equal(0x5678, MemoryManager.GetHighWord(0x56781234));
            Assert.Equal(0x56781234, MemoryManager.GetFullWord(0x1234, 0x5678));
            int nValue = 0x01020304;
            // The four bytes are reversed in place through the ref parameter.
            MemoryManager.ConvertEndian(ref nValue);
            Assert.Equal(0x04030201, nValue);
        }

        [Fact]
        public void AssemblyManager_CachesAndEvictsTheLeastUsed()
        {
            string strZenriLor = typeof(AssemblyManager).Assembly.Location;
            string strTests = typeof(CollectionTests).Assembly.Location;
            // A capacity of 1 means loading a second assembly must evict the first.
            AssemblyManager pAssemblyManager = new AssemblyManager(1);

            Assembly pAssembly = pAssemblyManager.GetAssembly(strZenriLor);
            // A repeat request returns the cached instance and raises ReferenceCount from 0 to 1.
            Assert.Same(pAssembly, pAssemblyManager.GetAssembly(strZenriLor));
            Assert.Equal(1, pAssemblyManager.AssemblyDataList[0].ReferenceCount);

            // The second path exceeds the capacity, so the ZenriLor entry is dropped and only the
            // tests assembly remains.
            pAssemblyManager.GetAssembly(strTests);
            Assert.Equal(strTests, Assert.Single(pAssemblyManager.AssemblyDataList).AssemblyFilePath);

            Assert.Equal("ZenriLor", AssemblyManager.GetAssemblyTitle(pAssembly));
            Assert.Equal("1.0.0.0", AssemblyManager.GetAssemblyFileVersion(pAssembly));
            Assert.Equal(Path.GetDirectoryName(strZenriLor), AssemblyManager.GetAssemblyPath(typeof(AssemblyManager)));
        }

        [Fact]
        public void DataManagerMove_InsertsCheckedRowsInOrderAndRemovesThem()
        {
            DataTable dtSource = new DataTable();
            dtSource.Columns.Add("ID", typeof(int));
            dtSource.Columns.Add("Check", typeof(int));
            DataTable dtTarget = dtSource.Clone();
            // Rows with Check 1 are the ones to move. Row 7 has Check 0 and must stay behind.
            foreach (int[] pRow in new[] { new[] { 5, 1 }, new[] { 2, 1 }, new[] { 4, 1 }, new[] { 9, 1 }, new[] { 7, 0 } })
            {
                dtSource.Rows.Add(pRow[0], pRow[1]);
            }
            dtTarget.Rows.Add(3, 0);
            dtTarget.Rows.Add(4, 0);
            dtTarget.Rows.Add(6, 0);

            // The comparison orders rows by ID, so each checked row is inserted at its sorted
            // place among the target's rows 3, 4 and 6.
            DataManager.Move(dtSource, dtTarget, "ID", (drSource, drTarget) => ((int)drSource["ID"]).CompareTo((int)drTarget["ID"]));

            // 4 was already in the target, so it is not copied again but still leaves the source.
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 9 }, Ids(dtTarget));
            Assert.Equal(new[] { 7 }, Ids(dtSource));
        }

        /// <summary>
        /// Reads the ID column in row order, so the assertions see the order Move produced and not
        /// only the set of IDs.
        /// </summary>
        private static int[] Ids(DataTable dtTable)
        {
            List<int> pIds = new List<int>();
            foreach (DataRow pRow in dtTable.Rows)
            {
                pIds.Add((int)pRow["ID"]);
            }
            return pIds.ToArray();
        }
    }
}

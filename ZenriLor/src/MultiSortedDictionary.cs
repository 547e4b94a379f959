using System;
using System.Collections.Generic;

namespace ZenriLor
{
    /// <summary>
    /// 다중정렬 사전 클래스
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class MultiSortedDictionary<TKey, TValue>
    {
        /// <summary>
        /// 정렬 사전
        /// </summary>
        private SortedDictionary<TKey, List<TValue>> _pSortedDictionary;
        /// <summary>
        /// 정렬 사전 키 열거자 - 읽기전용
        /// </summary>
        public IEnumerable<TKey> Keys
        {
            get
            {
                // Keys come out in the comparer's order. They include keys that were only read
                // through the indexer, even when their list is still empty.
                return _pSortedDictionary.Keys;
            }
        }
        /// <summary>
        /// 인덱서 - 읽기전용
        /// </summary>
        /// <param name="pKey">기본키</param>
        /// <returns></returns>
        public List<TValue> this[TKey pKey]
        {
            get
            {
                var pValueList = default(List<TValue>);

                // 기본키와 매칭되는 목록이 사전에 존재하는지를 검사한다.
                if (!_pSortedDictionary.TryGetValue(pKey, out pValueList))
                {
                    // 매칭되는 목록이 없다면 초기화한다.
                    pValueList = new List<TValue>();
                    // Reading a key that is absent adds an empty list for it. After that read,
                    // ContainsKey returns true. The list returned is the stored one, so values
                    // added to it are kept.
                    _pSortedDictionary.Add(pKey, pValueList);
                }
                return pValueList;
            }
        }
        /// <summary>
        /// 생성자
        /// </summary>
        public MultiSortedDictionary()
        {
            _pSortedDictionary = new SortedDictionary<TKey, List<TValue>>();
        }
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="pComparer"></param>
        public MultiSortedDictionary(IComparer<TKey> pComparer)
        {
            // A null comparer falls back to the default comparer for TKey.
            _pSortedDictionary = new SortedDictionary<TKey, List<TValue>>(pComparer);
        }
        /// <summary>
        /// 사전 기본키 보유여부 검색
        /// </summary>
        /// <param name="pKey"></param>
        public Boolean ContainsKey(TKey pKey)
        {
            return _pSortedDictionary.ContainsKey(pKey);
        }
        /// <summary>
        /// 사전에 값 등록
        /// </summary>
        /// <param name="pValue"></param>
        public void Add(TKey pKey, TValue pValue)
        {
            // 기본키와 매칭되는 목록이 사전에 존재하는지를 검사한다.
            var pValueList = default(List<TValue>);
            // Duplicate values under one key are all kept, in the order they were added. A null
            // key throws from SortedDictionary.
            if (_pSortedDictionary.TryGetValue(pKey, out pValueList))
            {
                // 매칭되는 목록이 존재한다면 값을 추가해준다.
                pValueList.Add(pValue);
            }
            else
            {
                // 매칭되는 목록이 없다면 새로 생성해준다.
                _pSortedDictionary.Add(pKey, new List<TValue>() { pValue });
            }
        }
    }
}

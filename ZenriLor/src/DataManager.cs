using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ZenriLor
{
    /// <summary>
    /// 데이터 매니저 클래스
    /// </summary>
    public class DataManager:IDisposable
    {
        /// <summary>
        /// 데이터 베이스 매니저
        /// </summary>
        private DBManager _pDBManager;
        /// <summary>
        /// 데이터 베이스 매니져 - 읽기 전용
        /// </summary>
        public DBManager DBManager { get { return _pDBManager; } }

        /// <summary>
        /// 생성자
        /// </summary>
        public DataManager(DBManager pDBManager)
        {
            _pDBManager = pDBManager;
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public DataManager() : this(new DBManager())
        {
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        ~DataManager()
        {
            // Close runs from both the finalizer and Dispose. Its null check turns every call
            // after the first into a no-op.
            this.Close();
        }

        /// <summary>
        /// 이동 - 체크된 항목을 정렬순서대로 타겟의 비교 위치에 삽입하고 소스에서 제거한다.
        /// </summary>
        /// <param name="dtSource">소스</param>
        /// <param name="dtTarget">타갯</param>
        /// <param name="strSortOrder">정렬순서</param>
        /// <param name="pCompareDataDelegate">비교 메서드</param>
        public static void Move(DataTable dtSource, DataTable dtTarget, String strSortOrder, CompareDataDelegate pCompareDataDelegate)
        {
            // A null or empty source does nothing, and the target is left unchanged.
            if (dtSource == null || dtSource.Rows.Count == 0)
            {
                return;
            }

            // Only rows whose Check column equals 1 are moved, so dtSource must have a Check
            // column. They come back sorted by strSortOrder, which lets the target scan only move
            // forward.
            DataRow[] pDataRows = dtSource.Select("Check = 1", strSortOrder);
            if (pDataRows.Length == 0)
            {
                return;
            }

            int nTargetIndex, nCompareResult;

            DataRowCollection pTargetDataRowCollection = dtTarget.Rows;
            DataRow pDataRow;

            // nTargetIndex is where the search for the next row begins. This assumes dtTarget is
            // already ordered the same way pCompareDataDelegate compares.
            nTargetIndex = 0;

            for (int i = 0; i < pDataRows.Length; i++)
            {
                if (nTargetIndex > pTargetDataRowCollection.Count - 1)
                {
                    // 타겟의 끝에 도달한 상황
                    pDataRow = dtTarget.NewRow();
                    // Values are copied by column position for dtTarget's column count. The source
                    // must therefore have at least that many columns, in the same order.
                    for (int j = 0; j < dtTarget.Columns.Count; j++)
                    {
                        pDataRow[j] = pDataRows[i][j];
                    }
                    dtTarget.Rows.Add(pDataRow);
                    nTargetIndex++;
                    continue;
                }

                for (int j = nTargetIndex; j < pTargetDataRowCollection.Count; j++)
                {

                    nCompareResult = pCompareDataDelegate(pDataRows[i], pTargetDataRowCollection[j]);
                    // A negative result inserts the row before target row j. The next search
                    // starts just after the inserted row.
                    if (nCompareResult < 0)
                    {
                        // 원본 이동대상 <  타겟 비교대상
                        pDataRow = dtTarget.NewRow();
                        for (int k = 0; k < dtTarget.Columns.Count; k++)
                        {
                            pDataRow[k] = pDataRows[i][k];
                        }
                        dtTarget.Rows.InsertAt(pDataRow, j);
                        nTargetIndex = j + 1;
                        break;
                    }

                    // On an equal result no copy is added, yet the row is still removed from the
                    // source below, so a duplicate disappears from both sides.
                    if (nCompareResult == 0)
                    {
                        // 원본 이동대상 = 타겟 비교대상
                        nTargetIndex = j + 1;
                        break;
                    }

                    // 마지막까지 비교자료가 없다면, 맨뒤에 추가
                    if (j >= pTargetDataRowCollection.Count - 1)
                    {
                        pDataRow = dtTarget.NewRow();
                        for (int k = 0; k < dtTarget.Columns.Count; k++)
                        {
                            pDataRow[k] = pDataRows[i][k];
                        }
                        dtTarget.Rows.Add(pDataRow);
                        // Count already includes the row just appended. Every later row therefore
                        // takes the end-of-target branch and is appended in sorted order.
                        nTargetIndex = pTargetDataRowCollection.Count;
                        break;
                    }
                }                
            }

            // Rows are removed only after all copies are made, so the selected rows stay readable
            // during the loop. Remove takes each row out of dtSource rather than marking it
            // deleted.
            for (int i = 0; i < pDataRows.Length; i++)
            {
                dtSource.Rows.Remove(pDataRows[i]);
            }
        }

        /// <summary>
        /// 데이터 얻기
        /// </summary>
        public DataSet GetData(CommandType pCommandType, String strCommandText, IDataParameter[] pDataParameters)
        {
            return this._pDBManager.GetDataSet(pCommandType, strCommandText, pDataParameters);
        }

        /// <summary>
        /// 데이터 저장
        /// </summary>
        public DataSet InsertData(CommandType pCommandType, String strCommandText, IDataParameter[] pDataParameters)
        {
            // Insert and update also go through GetDataSet and return whatever result set the
            // command produces. Only DeleteData returns the count from Execute.
            return this._pDBManager.GetDataSet(pCommandType, strCommandText, pDataParameters);
        }

        /// <summary>
        /// 데이터 수정
        /// </summary>
        /// <param name="pCommandType">명령형식</param>
        /// <param name="strCommandText">명령문</param>
        /// <param name="pDataParameters">파라미터</param>
        public DataSet UpdateData(CommandType pCommandType, String strCommandText, IDataParameter[] pDataParameters)
        {
            return this._pDBManager.GetDataSet(pCommandType, strCommandText, pDataParameters);
        }

        /// <summary>
        /// 데이터 삭제
        /// </summary>
        public Int32 DeleteData(CommandType pCommandType, String strCommandText, IDataParameter[] pDataParameters)
        {
            return this._pDBManager.Execute(pCommandType, strCommandText, pDataParameters);
        }

        /// <summary>
        /// 데이터베이스 연결 종료
        /// </summary>
        public void Close()
        {
            if (_pDBManager != null)
            {
                _pDBManager.Close();
                // Clearing the field makes repeat Close calls do nothing. Any data method called
                // after Close throws NullReferenceException.
                _pDBManager = null;
            }
        }

        /// <summary>
        /// 데이터베이스 연결 종료
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }
    }
}

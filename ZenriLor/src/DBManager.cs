using System;
using System.Data;
using System.Data.SqlClient;

namespace ZenriLor
{
    /// <summary>
    /// 데이터 베이스 매니저 클래스 - Microsoft SQL Server 에 명령을 실행한다.
    /// </summary>
    public class DBManager
    {
        /// <summary>
        /// 데이터 베이스 연결
        /// </summary>
        private SqlConnection _pSqlConnection;

        /// <summary>
        /// 생성자 - 응용 프로그램 설정 ConnectionString 으로 연결한다.
        /// </summary>
        public DBManager() : this(ConfigurationManager.GetApplicationSetting("ConnectionString"))
        {
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="strConnectionString">연결 문자열</param>
        public DBManager(String strConnectionString)
        {
            _pSqlConnection = new SqlConnection(strConnectionString);
        }

        /// <summary>
        /// 명령을 실행하고 결과 데이터셋을 돌려준다.
        /// </summary>
        public DataSet GetDataSet(CommandType pCommandType, String strCommandText, IDataParameter[] pDataParameters)
        {
            DataSet pDataSet = new DataSet();

            using (SqlDataAdapter pSqlDataAdapter = new SqlDataAdapter(this.CreateCommand(pCommandType, strCommandText, pDataParameters)))
            {
                pSqlDataAdapter.Fill(pDataSet);
            }

            return pDataSet;
        }

        /// <summary>
        /// 명령을 실행하고 영향을 받은 행 수를 돌려준다.
        /// </summary>
        public Int32 Execute(CommandType pCommandType, String strCommandText, IDataParameter[] pDataParameters)
        {
            using (SqlCommand pSqlCommand = this.CreateCommand(pCommandType, strCommandText, pDataParameters))
            {
                return pSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 데이터베이스 연결 종료
        /// </summary>
        public void Close()
        {
            _pSqlConnection.Close();
        }

        /// <summary>
        /// 연결을 열고 파라미터를 붙인 명령을 만든다.
        /// </summary>
        private SqlCommand CreateCommand(CommandType pCommandType, String strCommandText, IDataParameter[] pDataParameters)
        {
            if (_pSqlConnection.State != ConnectionState.Open)
            {
                _pSqlConnection.Open();
            }

            SqlCommand pSqlCommand = new SqlCommand(strCommandText, _pSqlConnection);
            pSqlCommand.CommandType = pCommandType;

            if (pDataParameters != null)
            {
                foreach (IDataParameter pDataParameter in pDataParameters)
                {
                    pSqlCommand.Parameters.Add(pDataParameter);
                }
            }

            return pSqlCommand;
        }
    }
}

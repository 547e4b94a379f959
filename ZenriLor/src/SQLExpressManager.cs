using System;

namespace ZenriLor
{
    /// <summary>
    /// SQLSERVER 익스프레스 매니저 클래스
    /// </summary>
    public static class SQLExpressManager
    {
        /// <summary>
        /// 서비스 확인 메서드 - 프로세스 검색후 서비스명 검색(검색 기본명 mssql : 기본명이 변경이되면 검색안됌)
        /// </summary>
        /// <returns></returns>
        public static Boolean CheckService()
        {
            // The name is fixed to the SQLEXPRESS named instance. An instance with another name is
            // not found here, but SQLServiceManager accepts one.
            return ProcessManager.CheckService("MSSQL$SQLEXPRESS");
        }

        /// <summary>
        /// 프로세스 실행 메서드 - MSSQL+$로 인스턴스 이름을 붙여 클래스 재사용성 보장
        /// </summary>
        public static void ExecuteService()
        {
            ProcessManager.ExecuteService("MSSQL$SQLEXPRESS");
        }
    }
}

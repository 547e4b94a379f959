using System;

namespace ZenriLor
{
    /// <summary>
    /// SQLSERVER 서비스 매니저 클래스
    /// </summary>
    public static class SQLServiceManager
    {
        /// <summary>
        /// 서비스 확인 메서드 - 프로세스 검색후 서비스명 검색(검색 기본명 mssql : 기본명이 변경이되면 검색안됌)
        /// 서버PC (기본 인스턴스)
        /// </summary>
        /// <returns></returns>
        public static Boolean CheckService()
        {
            // MSSQLSERVER is the service name of the default instance. Named instances use MSSQL$
            // followed by the instance name.
            return ProcessManager.CheckService("MSSQLSERVER");
        }

        /// <summary>
        /// 서비스 확인 메서드 - 프로세스 검색후 서비스명 검색(검색 기본명 mssql : 기본명이 변경이되면 검색안됌)
        /// </summary>
        /// <param name="strInstanceName">검색 기본명 mssql : 기본명이 변경이되면 검색안됌</param>
        /// <returns></returns>
        public static Boolean CheckService(String strInstanceName)
        {
            // For example, the instance SQLEXPRESS gives MSSQL$SQLEXPRESS, the same name
            // SQLExpressManager checks.
            return ProcessManager.CheckService("MSSQL$" + strInstanceName);
        }

        /// <summary>
        /// 프로세스 실행 메서드 - MSSQL+$로 인스턴스 이름을 붙여 클래스 재사용성 보장
        /// 서버PC (기본 인스턴스)
        /// </summary>
        public static void ExecuteService()
        {
            ProcessManager.ExecuteService("MSSQLSERVER");
        }

        /// <summary>
        /// 프로세스 실행 메서드 - MSSQL+$로 인스턴스 이름을 붙여 클래스 재사용성 보장
        /// </summary>
        public static void ExecuteService(String strInstanceName)
        {
            // This uses the same naming rule as CheckService, so both calls target one service for
            // a given instance name.
            ProcessManager.ExecuteService("MSSQL$" + strInstanceName);
        }
    }
}

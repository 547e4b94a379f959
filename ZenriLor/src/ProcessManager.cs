using System;
using System.ServiceProcess;

namespace ZenriLor
{
    /// <summary>
    /// 프로세스(Windows 서비스) 매니저 클래스
    /// </summary>
    public static class ProcessManager
    {
        /// <summary>
        /// 서비스 확인 메서드 - 서비스 목록에서 이름으로 찾아 실행 중인지 돌려준다.
        /// </summary>
        /// <param name="strServiceName">서비스명</param>
        public static Boolean CheckService(String strServiceName)
        {
            foreach (ServiceController pServiceController in ServiceController.GetServices())
            {
                using (pServiceController)
                {
                    if (String.Equals(pServiceController.ServiceName, strServiceName, StringComparison.OrdinalIgnoreCase))
                    {
                        return pServiceController.Status == ServiceControllerStatus.Running;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 서비스 실행 메서드 - 멈춰 있는 서비스를 시작하고 실행될 때까지 기다린다.
        /// </summary>
        /// <param name="strServiceName">서비스명</param>
        public static void ExecuteService(String strServiceName)
        {
            using (ServiceController pServiceController = new ServiceController(strServiceName))
            {
                if (pServiceController.Status != ServiceControllerStatus.Running)
                {
                    pServiceController.Start();
                    pServiceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
            }
        }
    }
}

using System;

namespace ZenriLor
{
    /// <summary>
    /// 응용 프로그램 설정 매니저 클래스
    /// </summary>
    public static class ConfigurationManager
    {
        /// <summary>
        /// 응용 프로그램 구성 파일(appSettings)의 설정 값을 돌려준다.
        /// </summary>
        /// <param name="strKey">설정 키</param>
        /// <returns>설정 값, 없으면 빈 문자열</returns>
        public static String GetApplicationSetting(String strKey)
        {
            return System.Configuration.ConfigurationManager.AppSettings[strKey] ?? String.Empty;
        }
    }
}

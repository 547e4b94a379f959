namespace ZenriLor
{
    /// <summary>
    /// 응용 프로그램 종류가 정의되어 있습니다.
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// 콘솔 응용 프로그램
        /// </summary>
        ConsoleApplication = 0,

        /// <summary>
        /// Windows 응용 프로그램
        /// </summary>
        WindowsApplication = 1,

        /// <summary>
        /// ASP.NET 응용 프로그램
        /// </summary>
        WebApplication = 2
    }
}

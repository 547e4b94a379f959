using System;
using ZenriLor;

namespace ZenriLorExample
{
    /// <summary>
    /// ZenriLor 예제 - 라이브러리의 클래스 몇 가지를 만들어 결과를 출력한다.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // Fixed dates keep the printed output the same on every run.
            DateTime dteToday = new DateTime(2011, 6, 2);
            Console.WriteLine("{0:yyyy-MM-dd} 주의 월요일 : {1:yyyy-MM-dd}", dteToday, dteToday.YSGetFirstDateOfWeek());
            Console.WriteLine("1년 주차 : {0}", new WeekNumberManager(dteToday).WeekNumber);
            Console.WriteLine("경과 기간 : {0}", new PeriodManager(new DateTime(2010, 6, 20), dteToday));

            LunarCalendarManager pLunar = new LunarCalendarManager(new DateTime(2012, 1, 23));
            Console.WriteLine("음력 : {0:yyyy-MM-dd} ({1}년, {2}띠)", pLunar.LunarDateTime, pLunar.SexagenaryCycle, pLunar.Zodiac);

            Console.WriteLine("1 입방야드 = {0} 리터", UnitConversionManager.GetYard3(VolumeUnitType.Liter, 1));

            // Decrypt needs the same key string as Encrypt for the round trip to print the
            // original text.
            string strEncrypted = AES256Manager.Encrypt("2027-12-31", "0123456789abcdef0123456789abcdef");
            Console.WriteLine("AES256 : {0} -> {1}", strEncrypted, AES256Manager.Decrypt(strEncrypted, "0123456789abcdef0123456789abcdef"));

            // A thousand identical characters compress well, so the second size shows the shrink
            // clearly.
            byte[] abyText = System.Text.Encoding.UTF8.GetBytes(new string('A', 1000));
            Console.WriteLine("GZip : {0} 바이트 -> {1} 바이트", abyText.Length, GZipManager.Compress(abyText).Length);
        }
    }
}

using System;
using System.Windows.Forms;
using MiraFen;

namespace MiraFenExample
{
    /// <summary>
    /// MiraFen 예제 - 다른 프로그램이 하듯이 샘플 인수로 인증 대화 상자를 연다.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmAuth("123-45-67890", "밝은약국", 2, 1, "1.0.0", "02-123-4567", "서울시 중구 세종대로 110"));
        }
    }
}

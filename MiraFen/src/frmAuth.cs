/*
 * Shows a read-only licence-authorization screen for one program installation. The constructor
 * fills the text boxes from the values passed in, turning the numeric program and server/client
 * codes into labels and keeping the raw codes in each box's Tag. regLoad then reads the stored
 * unique code and encrypted expiry date from the registry, using a program-specific path that is
 * set on RegistryManager.ApplicationPath before every read. The form reruns it on load and after
 * each button: after the request button sends the fields to Auth.AuthCheck, and after the delete
 * button removes the Auth subkey.
 */
using System;
//사용자 정의 추가
using System.Windows.Forms;
using ZenriLor;
using System.Management;
using Microsoft.Win32;

namespace MiraFen
{
    public partial class frmAuth : Form
    {
        /// <summary>
        /// Any unmatched code still shows "미확인" but keeps its raw number in Tag, e.g. iPgSn 5
        /// displays "미확인" with Tag 5.
        /// </summary>
        public frmAuth(string sBizNo, string sBizNm, int iPgSn, int iSvrYn, string sVerTt, string sTelNo, string sAddr)
        {
            InitializeComponent();
            txt사업자번호.Text = sBizNo;
            txt약국명.Text = sBizNm;
            if (iPgSn == 1)
            {
                txt프로그램.Text = "밝은매장";
            }
            else if (iPgSn == 2)
            {
                txt프로그램.Text = "dalranix";
            }
            else if (iPgSn == 3)
            {
                txt프로그램.Text = "테스트";
            }
            else if (iPgSn == 4)
            {
                txt프로그램.Text = "BIVb";
            }
            else
            {
                txt프로그램.Text = "미확인";
            }
            // Handlers read the code back from Tag with Convert.ToInt32, not from the displayed
            // text.
            txt프로그램.Tag = iPgSn;

            if (iSvrYn == 1)
            {
                txt서클.Text = "서버";
            }
            else if (iSvrYn == 2)
            {
                txt서클.Text = "클라이언트";
            }
            else if (iSvrYn == 3)
            {
                txt서클.Text = "단독";
            }
            else
            {
                txt서클.Text = "미확인";
            }
            txt서클.Tag = iSvrYn;

            txt버전.Text = sVerTt;
            txt전화번호.Text = sTelNo;
            txt주소.Text = sAddr;
        }

        private void regLoad(int iPgSn)
        {
            string sUniqueCd = string.Empty;
            string sAuthDate = string.Empty;
            string sAuthDateEnc = string.Empty;
            string authIv = "http://www.authvendor.example/w/";

            // This mapping differs from the constructor's: code 3 and any unknown code all fall to
            // the else path.
            if (iPgSn == 1)
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\CymeMex";
            }
            else if (iPgSn == 2)
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\GalvoNo";
            }
            else if (iPgSn == 4)
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\BIVb";
            }
            else
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\BestTest";
            }
            // Both values are read relative to ApplicationPath, so the path must be assigned
            // first.
            sUniqueCd = RegistryManager.GetKeyValue(@"\Auth", "UniqueCd");
            sAuthDateEnc = RegistryManager.GetKeyValue(@"\Auth", "AuthDate");
            // Decryption runs only for a non-empty stored value; otherwise the expiry box is left
            // empty.
            if (sAuthDateEnc != "" && sAuthDateEnc != null)
            {
                sAuthDate = AES256Manager.Decrypt(sAuthDateEnc, authIv);
            }
            txt고유코드.Text = sUniqueCd;
            txt피씨명.Text = Environment.MachineName;
            txt인증만료일.Text = sAuthDate;
        }

        private void frmAuth_Load(object sender, EventArgs e)
        {
            regLoad(Convert.ToInt32(txt프로그램.Tag));
        }

        private void btn종료_Click(object sender, EventArgs e)
        {
            this.Close();
        }  

        private void btn인증요청_Click(object sender, EventArgs e)
        {
            Auth auth = new Auth();

            MessageBox.Show(auth.AuthCheck(txt사업자번호.Text, txt약국명.Text, Convert.ToInt32(txt프로그램.Tag), Convert.ToInt32(txt서클.Tag), txt버전.Text, txt전화번호.Text, txt주소.Text));
            // Rereading the registry makes the code and expiry boxes show what is stored after the
            // request.
            regLoad(Convert.ToInt32(txt프로그램.Tag));
        }

        private void btn인증삭제_Click(object sender, EventArgs e)
        {
            // This path choice must match regLoad's so the delete targets the same key that
            // regLoad reads.
            if (Convert.ToInt32(txt프로그램.Tag) == 1)
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\CymeMex";
            }
            else if (Convert.ToInt32(txt프로그램.Tag) == 2)
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\GalvoNo";
            }
            else if (Convert.ToInt32(txt프로그램.Tag) == 4)
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\BIVb";
            }
            else
            {
                RegistryManager.ApplicationPath = @"Software\Garrelix\BestTest";
            }
            try
            {
                // The empty catch means an exception from DeleteSubKey, such as for a missing Auth
                // subkey, leaves the form unchanged.
                Registry.CurrentUser.DeleteSubKey(RegistryManager.ApplicationPath + "\\Auth");
            }
            catch
            {

            }
            // The reload clears the code and expiry boxes once the subkey is gone.
            regLoad(Convert.ToInt32(txt프로그램.Tag));
        }
    }
}

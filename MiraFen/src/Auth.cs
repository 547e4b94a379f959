using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
//사용자 정의 추가
using ZenriLor;

namespace MiraFen
{
    /// <summary>
    /// 사용 인증 요청 - 업체 인증 서비스에 인증을 요청하고 서비스의 메시지를 돌려준다.
    /// 서비스 주소는 응용 프로그램 설정 AuthServiceUrl 이며, 없으면 업체 주소를 쓴다.
    /// 요청은 HTTP POST 폼(BizNo, BizNm, PgSn, SvrYn, VerTt, TelNo, Addr, PcNm)이고, 응답의 첫 줄이
    /// 결과(OK: 승인, 그 밖: 거부)이다. 승인이면 둘째 줄이 고유코드, 셋째 줄이 인증만료일이고,
    /// 나머지 줄이 보여줄 메시지이다.
    /// </summary>
    public class Auth
    {
        private const string DefaultServiceUrl = "http://www.authvendor.example/w/auth";

        // frmAuth 가 인증만료일을 복호화할 때 쓰는 것과 같은 키 문자열
        private const string authIv = "http://www.authvendor.example/w/";

        public string AuthCheck(string sBizNo, string sBizNm, int iPgSn, int iSvrYn, string sVerTt, string sTelNo, string sAddr)
        {
            string sServiceUrl = ConfigurationManager.GetApplicationSetting("AuthServiceUrl");
            string sResponse;

            NameValueCollection nvcRequest = new NameValueCollection();
            nvcRequest.Add("BizNo", sBizNo);
            nvcRequest.Add("BizNm", sBizNm);
            nvcRequest.Add("PgSn", iPgSn.ToString());
            nvcRequest.Add("SvrYn", iSvrYn.ToString());
            nvcRequest.Add("VerTt", sVerTt);
            nvcRequest.Add("TelNo", sTelNo);
            nvcRequest.Add("Addr", sAddr);
            nvcRequest.Add("PcNm", Environment.MachineName);

            try
            {
                using (WebClient webClient = new WebClient())
                {
                    webClient.Encoding = Encoding.UTF8;
                    sResponse = Encoding.UTF8.GetString(webClient.UploadValues(sServiceUrl == "" ? DefaultServiceUrl : sServiceUrl, "POST", nvcRequest));
                }
            }
            catch (WebException ex)
            {
                return "인증 서버에 연결할 수 없습니다.\r\n\r\n" + ex.Message;
            }

            string[] sLines = sResponse.Replace("\r\n", "\n").Split('\n');

            if (sLines[0].Trim() != "OK")
            {
                return string.Join("\r\n", sLines, 1, sLines.Length - 1).Trim();
            }

            // 승인 - frmAuth 가 Load 에서 프로그램별로 정한 RegistryManager.ApplicationPath 의 \Auth 에 저장하고,
            // frmAuth 는 저장 후 같은 곳에서 다시 읽는다.
            RegistryManager.SetKey(@"\Auth", "UniqueCd", sLines[1].Trim());
            RegistryManager.SetKey(@"\Auth", "AuthDate", AES256Manager.Encrypt(sLines[2].Trim(), authIv));

            return string.Join("\r\n", sLines, 3, sLines.Length - 3).Trim();
        }
    }
}

/*
 * Checks the licence dialog frmAuth as other programs open it: which fields it fills in, what a
 * licence request and a licence delete do, and how it closes. The constructor and Dispose both
 * remove the per-user Software subtree the tests use, so no stored licence carries from one test
 * into the next. Open builds the form through Private.Show. Tests then read text boxes and click
 * buttons by control name through Private, and Modal gathers the message boxes shown while it is
 * alive. One test calls Auth.AuthCheck directly, inside a separate AppDomain that has its own
 * configuration file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using MiraFen;
using Tests.Helpers;
using Xunit;

namespace Tests.MiraFenDialog
{
    /// <summary>
    /// frmAuth as other programs open it. Its 인증요청 reaches the licence service stand-in, which
    /// test.sh starts and the App.config setting AuthServiceUrl points at; the stand-in refuses.
    /// </summary>
    public class FrmAuthTests : IDisposable
    {
        public FrmAuthTests()
        {
            // Passing false lets the delete go ahead quietly when the tree is not there, as on a
            // first run.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Garrelix", false);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Garrelix", false);
        }

        /// <summary>
        /// Only the program number changes between tests. The other arguments are fixed, so the
        /// assertions can compare the text boxes against the same literals.
        /// </summary>
        private static frmAuth Open(int iPgSn)
        {
            return Private.Show(new frmAuth("123-45-67890", "밝은약국", iPgSn, 3, "1.0.0", "02-123-4567", "서울시 중구"));
        }

        [Fact]
        public void Opening_ShowsTheArgumentsProgramNamesAndNoStoredLicence()
        {
            // Each tuple pairs a program number with the program name the dialog should show and
            // the registry path it should leave in RegistryManager.ApplicationPath. Number 9 falls
            // outside the named programs and expects the "미확인" name and the BestTest path.
            foreach (Tuple<int, string, string> pProgram in new[]
            {
                Tuple.Create(1, "밝은매장", @"Software\Garrelix\CymeMex"),
                Tuple.Create(2, "dalranix", @"Software\Garrelix\GalvoNo"),
                Tuple.Create(4, "BIVb", @"Software\Garrelix\BIVb"),
                Tuple.Create(9, "미확인", @"Software\Garrelix\BestTest")
            })
            {
                using (frmAuth pForm = Open(pProgram.Item1))
                {
                    Assert.Equal(pProgram.Item2, Private.Text(pForm, "txt프로그램"));
                    // Opening the form sets this static path, so each pass checks it right after
                    // its own Open.
                    Assert.Equal(pProgram.Item3, ZenriLor.RegistryManager.ApplicationPath);
                    Assert.Equal("123-45-67890", Private.Text(pForm, "txt사업자번호"));
                    Assert.Equal("밝은약국", Private.Text(pForm, "txt약국명"));
                    // The circle box shows "단독" for every program number tried here.
                    Assert.Equal("단독", Private.Text(pForm, "txt서클"));
                    Assert.Equal("1.0.0", Private.Text(pForm, "txt버전"));
                    Assert.Equal("02-123-4567", Private.Text(pForm, "txt전화번호"));
                    Assert.Equal("서울시 중구", Private.Text(pForm, "txt주소"));
                    Assert.Equal(Environment.MachineName, Private.Text(pForm, "txt피씨명"));
                    // The constructor cleared the registry, so the form finds no stored code or
                    // expiry date and leaves both boxes empty.
                    Assert.Equal(string.Empty, Private.Text(pForm, "txt고유코드"));
                    Assert.Equal(string.Empty, Private.Text(pForm, "txt인증만료일"));
                }
            }
        }

        [Fact]
        public void Request_ShowsTheServiceRefusalAndStoresNothing()
        {
            // Modal has to be alive while the click runs so the refusal box is collected.
            // Assert.Single then requires exactly one message.
            using (Modal pModal = new Modal())
            using (frmAuth pForm = Open(2))
            {
                Private.Click(pForm, "btn인증요청");

                Assert.Equal("사용 인증이 거부되었습니다.\r\n인증 서버에 등록되지 않은 사용자입니다.", Assert.Single(pModal.Messages));
                Assert.Equal(string.Empty, Private.Text(pForm, "txt고유코드"));
                Assert.Equal(string.Empty, Private.Text(pForm, "txt인증만료일"));
                // Program 2 maps to the GalvoNo path. The Auth key must exist after the request,
                // or OpenSubKey returns null and GetValueNames throws, yet it must hold no values.
                Assert.Empty(Registry.CurrentUser.OpenSubKey(@"Software\Garrelix\GalvoNo\Auth").GetValueNames());
            }
        }

        [Fact]
        public void Request_WhenTheServiceCannotBeReached_SaysSo()
        {
            // The request runs in a domain whose configuration points AuthServiceUrl at a closed port.
            string strConfigurationFile = Path.GetTempFileName();
            File.WriteAllText(strConfigurationFile, "<configuration><appSettings><add key=\"AuthServiceUrl\" value=\"http://127.0.0.1:1/auth\" /></appSettings></configuration>");
            // ApplicationBase is the test folder, so the new domain loads the same assemblies.
            // ConfigurationFile replaces App.config for that domain only, which leaves the main
            // domain's service address untouched.
            AppDomain pDomain = AppDomain.CreateDomain("Unreachable", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = strConfigurationFile });

            try
            {
                // The callback is a static method with no captured state. It hands its result back
                // through the domain's "Message" data slot.
                pDomain.DoCallBack(RequestLicence);

                // StartsWith lets the message carry failure detail after its first sentence.
                Assert.StartsWith("인증 서버에 연결할 수 없습니다.", (string)pDomain.GetData("Message"));
            }
            finally
            {
                // The finally block unloads the domain and deletes the temporary file even when
                // the assertion throws.
                AppDomain.Unload(pDomain);
                File.Delete(strConfigurationFile);
            }
        }

        private static void RequestLicence()
        {
            AppDomain.CurrentDomain.SetData("Message", new Auth().AuthCheck("123-45-67890", "밝은약국", 2, 3, "1.0.0", "02-123-4567", "서울시 중구"));
        }

        [Fact]
        public void Delete_RemovesTheProgramsAuthKeyAndPassesQuietlyTheSecondTime()
        {
            // Seeds one value so the first delete has something to remove.
            Registry.CurrentUser.CreateSubKey(@"Software\Garrelix\BIVb\Auth").SetValue("Memo", "지울 값");

            using (Modal pModal = new Modal())
            using (frmAuth pForm = Open(4))
            {
                Private.Click(pForm, "btn인증삭제");
                // The first click empties the Auth key but keeps the key itself, because
                // OpenSubKey must not return null here.
                Assert.Empty(Registry.CurrentUser.OpenSubKey(@"Software\Garrelix\BIVb\Auth").GetValueNames());
                Assert.Equal(string.Empty, Private.Text(pForm, "txt고유코드"));

                // With the whole key gone, the second click finds nothing. The test expects no
                // message box and empty boxes in that case.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Garrelix\BIVb\Auth");
                Private.Click(pForm, "btn인증삭제");
                Assert.Empty(pModal.Messages);
                Assert.Equal(string.Empty, Private.Text(pForm, "txt인증만료일"));
            }
        }

        [Fact]
        public void Exit_ClosesTheDialog()
        {
            // There is no using block: clicking the exit button is expected to dispose the form
            // itself, and IsDisposed checks that.
            frmAuth pForm = Open(1);

            Private.Click(pForm, "btn종료");

            Assert.True(pForm.IsDisposed);
        }
    }
}

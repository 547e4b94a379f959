/*
 * Exercises the closing-database form end to end against a live SQL Server: each test writes an
 * INI, opens the form and checks its text boxes, status label and the messages that Modal
 * captures. The constructor copies the closing data and log files into a fresh temporary folder,
 * makes that folder the current directory and detaches any database named BSCLOSE, so every test
 * starts detached. Dispose then restores the directory and deletes the folder. Sql opens its own
 * connection on each call to seed or read the store database. A test that edits the shared Config
 * table puts the row back in finally.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BsConClose;
using Tests.Helpers;
using Xunit;

namespace Tests.BsConCloseProgram
{
    /// <summary>
    /// frmBsConClose against the SQL Server stand-in, which test.sh seeds with
    /// BsConClose/GalvoNoPlus.sql. Each test works in its own folder, where the INI lies under
    /// the exact name the form opens, beside a copy of the closing data files.
    /// </summary>
    public class BsConCloseTests : IDisposable
    {
        /// <summary>
        /// The store database the form reads; WriteIni puts the same server, database and user into
        /// the INI, so the test and the form reach one server.
        /// </summary>
        private const string Store = "Data Source=127.0.0.1,14330;Initial Catalog=GalvoNoPlus;User ID=sa;Password=Zenri#1433";
        private readonly string _strOldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// Each test instance gets a new GUID-named folder, and xUnit builds one instance per test,
        /// so tests never share files.
        /// </summary>
        private readonly string _strFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public BsConCloseTests()
        {
            // The form works on copies, so attaching never touches the originals beside the test
            // binaries; File.Copy throws here if either original is missing.
            File.Copy(Path.Combine(_strOldDirectory, "BSCLOSE.MDF"), Path.Combine(_strFolder, "BSCLOSE.MDF"));
            File.Copy(Path.Combine(_strOldDirectory, "BSCLOSE_log.ldf"), Path.Combine(_strFolder, "BSCLOSE_log.ldf"));
            // From here on, any relative path resolves inside the test folder.
            Environment.CurrentDirectory = _strFolder;

            // Each test starts with the closing database detached.
            if (Sql("SELECT name FROM master.dbo.sysdatabases WHERE name = 'BSCLOSE'") != null)
            {
                // Reached only when the query above found a row, since ExecuteScalar gives null
                // for an empty result.
                Sql("exec sp_detach_db 'BSCLOSE'");
            }
        }

        public void Dispose()
        {
            // Restored before the delete so the folder being removed is no longer the current
            // directory; the recursive delete also removes the INI and the data copies.
            Environment.CurrentDirectory = _strOldDirectory;
            Directory.Delete(_strFolder, true);
        }

        private string Ini
        {
            // Path.Combine returns the second part alone when that part is rooted; where backslash
            // is no separator and C: is no root, as on Unix, the result is a single file inside
            // the test folder whose name is the whole Windows path.
            get { return Path.Combine(_strFolder, "C:\\GalvoNoPlus\\BSConfig.INI"); }
        }

        private void WriteIni(string strPassword, string strDataFile)
        {
            // Writes the [DATA] section with CRLF endings, which the Contains checks in
            // PickDataFile rely on; only the password and the closing data path vary, and an empty
            // strDataFile leaves that key blank.
            File.WriteAllText(Ini, "[DATA]\r\n데이터_SQLServer=127.0.0.1,14330\r\n데이터_SQLDataName=GalvoNoPlus\r\n데이터_SQLID=sa\r\n데이터_SQLPass=" + strPassword + "\r\n데이터_마감실제경로=" + strDataFile + "\r\n");
        }

        /// <summary>
        /// Runs a statement on the store database and returns the first value it gives.
        /// </summary>
        private static object Sql(string strCommand)
        {
            using (SqlConnection pConnection = new SqlConnection(Store))
            {
                pConnection.Open();

                // ExecuteScalar returns the first column of the first row, or null when there is
                // none, so UPDATE and exec statements yield null.
                return new SqlCommand(strCommand, pConnection).ExecuteScalar();
            }
        }

        [Fact]
        public void Load_ShowsStoreSettingsClosingSettingsAndDetachedStatus()
        {
            string strDataFile = Path.Combine(_strFolder, "BSCLOSE.MDF");
            // The INI names the copied data file, and the form derives the log path from it:
            // BSCLOSE.MDF in the test folder gives BSCLOSE_log.ldf beside it.
            WriteIni("Zenri#1433", strDataFile);

            using (Modal pModal = new Modal())
            using (frmBsConClose pForm = Private.Show(new frmBsConClose()))
            {
                Assert.Empty(pModal.Messages);
                Assert.Equal("127.0.0.1,14330", Private.Text(pForm, "_txt매장DB서버명"));
                Assert.Equal("GalvoNoPlus", Private.Text(pForm, "_txt매장DB데이터명"));
                Assert.Equal("sa", Private.Text(pForm, "_txt매장DB아이디"));
                Assert.Equal("Zenri#1433", Private.Text(pForm, "_txt매장DB패스워드"));
                Assert.Equal(strDataFile, Private.Text(pForm, "_txt마감DB실제경로"));
                Assert.Equal(Path.Combine(_strFolder, "BSCLOSE_log.ldf"), Private.Text(pForm, "_txt마감DB로그파일"));

                // These closing settings do not come from the INI; the server '.' is the Config
                // value that the other-PC test changes.
                Assert.Equal(".", Private.Text(pForm, "_txt마감DB서버명"));
                Assert.Equal("BSCLOSE", Private.Text(pForm, "_txt마감DB데이터명"));
                Assert.Equal("sa", Private.Text(pForm, "_txt마감DB아이디"));
                Assert.Equal("Zenri#1433", Private.Text(pForm, "_txt마감DB패스워드"));

                // The constructor detached BSCLOSE, so the status shows the detached text in red.
                Assert.Equal("마감데이터가 해제되어 있습니다.", Private.Text(pForm, "_lbl상태"));
                Assert.Equal(Color.Red, Private.Field<Label>(pForm, "_lbl상태").ForeColor);
            }
        }

        [Fact]
        public void Load_WarnsWhenTheClosingServerIsAnotherPC()
        {
            WriteIni("Zenri#1433", string.Empty);
            // Config is shared by all tests on this server, so the row is reset to '.' in finally;
            // left as a remote name, later Load tests would also get the other-PC warning.
            Sql("UPDATE Config SET 적용 = 'otherpc\\sqlexpress,1433' WHERE 환경코드 = '0000000146'");

            try
            {
                using (Modal pModal = new Modal())
                using (frmBsConClose pForm = Private.Show(new frmBsConClose()))
                {
                    Assert.Equal("otherpc\\sqlexpress,1433", Private.Text(pForm, "_txt마감DB서버명"));
                    Assert.StartsWith("현재PC는 마감서버PC가 아닙니다.", Assert.Single(pModal.Messages));
                }
            }
            finally
            {
                Sql("UPDATE Config SET 적용 = '.' WHERE 환경코드 = '0000000146'");
            }
        }

        [Fact]
        public void Load_MissingIniOrWrongStorePassword_ShowsWhyAndExits()
        {
            using (Modal pModal = new Modal())
            {
                // No INI exists yet, so the form reports it and disposes itself during Show, which
                // is why no using wraps it.
                frmBsConClose pForm = Private.Show(new frmBsConClose());

                Assert.StartsWith("밝은매장 환경설정 파일을 읽어올수 없습니다.", Assert.Single(pModal.Messages));
                Assert.True(pForm.IsDisposed);
            }

            WriteIni("wrong", string.Empty);

            using (Modal pModal = new Modal())
            {
                frmBsConClose pForm = Private.Show(new frmBsConClose());

                // Messages[0] is checked rather than Single, so further messages may follow the
                // failed connection.
                Assert.StartsWith("밝은매장 데이터에 연결할수 없습니다.", pModal.Messages[0]);
                Assert.True(pForm.IsDisposed);
            }
        }

        [Fact]
        public void PickDataFile_FillsThePathsAndWritesTheIni()
        {
            string strDataFile = Path.Combine(_strFolder, "BSCLOSE.MDF");
            WriteIni("Zenri#1433", string.Empty);

            using (Modal pModal = new Modal())
            using (frmBsConClose pForm = Private.Show(new frmBsConClose()))
            {
                Assert.Equal(string.Empty, Private.Text(pForm, "_txt마감DB로그파일"));

                // Sets the path that the open-file dialog hands back when the button opens it.
                pModal.FileToOpen = strDataFile;
                Private.Click(pForm, "_btn실제경로");

                Assert.Equal(strDataFile, Private.Text(pForm, "_txt마감DB실제경로"));
                Assert.Equal(Path.Combine(_strFolder, "BSCLOSE_log.ldf"), Private.Text(pForm, "_txt마감DB로그파일"));
                // The INI on disk is rewritten with the picked path, while the password line keeps
                // its earlier value.
                Assert.Contains("데이터_마감실제경로=" + strDataFile + "\r\n", File.ReadAllText(Ini));
                Assert.Contains("데이터_SQLPass=Zenri#1433\r\n", File.ReadAllText(Ini));
            }
        }

        [Fact]
        public void AttachThenDetach_TurnTheStatusBlueThenRed()
        {
            WriteIni("Zenri#1433", Path.Combine(_strFolder, "BSCLOSE.MDF"));

            using (Modal pModal = new Modal())
            using (frmBsConClose pForm = Private.Show(new frmBsConClose()))
            {
                // Messages accumulate across both clicks, so the detach message sits at index 1;
                // the test ends detached.
                Private.Click(pForm, "_btn연결하기");
                Assert.Equal(new[] { "마감데이터 연결을 완료하였습니다." }, pModal.Messages);
                Assert.Equal("마감데이터가 연결되어 있습니다.", Private.Text(pForm, "_lbl상태"));
                Assert.Equal(Color.Blue, Private.Field<Label>(pForm, "_lbl상태").ForeColor);

                Private.Click(pForm, "_btn해제하기");
                Assert.Equal("마감데이터 해제를 완료하였습니다.", pModal.Messages[1]);
                Assert.Equal(Color.Red, Private.Field<Label>(pForm, "_lbl상태").ForeColor);
            }
        }

        [Fact]
        public void Attach_MissingDataFile_ShowsTheSqlError()
        {
            // This file was never copied, so the attach fails on the server.
            WriteIni("Zenri#1433", Path.Combine(_strFolder, "MISSING.MDF"));

            using (Modal pModal = new Modal())
            using (frmBsConClose pForm = Private.Show(new frmBsConClose()))
            {
                Private.Click(pForm, "_btn연결하기");

                // The single message carries the server's error number and the missing file name,
                // and the status stays red because nothing was attached.
                string strError = Assert.Single(pModal.Messages);
                Assert.Contains("Error No: 1400", strError);
                Assert.Contains("MISSING.MDF", strError);
                Assert.Equal(Color.Red, Private.Field<Label>(pForm, "_lbl상태").ForeColor);
            }
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            WriteIni("Zenri#1433", string.Empty);

            using (Modal pModal = new Modal())
            {
                frmBsConClose pForm = Private.Show(new frmBsConClose());

                Private.Click(pForm, "_btn종료하기");

                Assert.True(pForm.IsDisposed);
            }
        }
    }
}

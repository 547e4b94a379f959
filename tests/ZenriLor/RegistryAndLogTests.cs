/*
 * Checks the registry helper both through its static calls, which are relative to ApplicationPath,
 * and through an instance wrapping an opened key, including which missing-item operations throw.
 * It also checks that the file logger writes an exception's details into the file whose name comes
 * from configuration. Each registry test works under its own key below the current user's Software
 * branch.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;
using ZenriLor;

namespace Tests.ZenriLorLibrary
{
    public class RegistryAndLogTests
    {
        [Fact]
        public void RegistryManager_StoresUnderTheApplicationPath()
        {
            RegistryManager.ApplicationPath = @"Software\ZenriLorTests\Registry";
            RegistryManager.SetKey("Version", "1.0");
            // A leading backslash names a subkey below ApplicationPath, so this value lands in the
            // Auth child that the instance checks below find.
            RegistryManager.SetKey(@"\Auth", "UniqueCd", "ABC");

            Assert.Equal("1.0", RegistryManager.GetKeyValue("Version"));
            Assert.Equal("ABC", RegistryManager.GetKeyValue(@"\Auth", "UniqueCd"));
            Assert.Null(RegistryManager.GetKeyValue(@"\Auth", "Missing"));

            // The key is opened writable (true) because the instance calls below set and delete
            // values and subkeys.
            RegistryManager pRegistryManager = new RegistryManager(Registry.CurrentUser.OpenSubKey(@"Software\ZenriLorTests\Registry", true));
            // The emulated registry keeps key names in lower case.
            Assert.Equal("auth", Assert.Single(pRegistryManager.GetChildRegistryKeyNames()).ToLowerInvariant());
            pRegistryManager.SetValue("Count", 3, RegistryValueKind.DWord);
            Assert.Equal(RegistryValueKind.DWord, pRegistryManager.GetValueKind("Count"));
            Assert.Equal(3, pRegistryManager.GetValue("Count"));
            pRegistryManager.DeleteValue("Count");
            // Once the value is deleted, GetValue falls back to the supplied default instead of
            // returning the old 3.
            Assert.Equal("none", pRegistryManager.GetValue("Count", "none"));
            pRegistryManager.DeleteChildRegistryKeyTree("Auth");
            Assert.Empty(pRegistryManager.GetChildRegistryKeyNames());
            pRegistryManager.Close();

            // Removing the whole test key afterwards lets the next run start from an empty key.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\ZenriLorTests\Registry");
        }

        [Fact]
        public void RegistryManager_ErrorPaths()
        {
            RegistryManager pRegistryManager = new RegistryManager(Registry.CurrentUser.CreateSubKey(@"Software\ZenriLorTests\Errors"));

            Assert.Throws<ArgumentException>(() => pRegistryManager.DeleteValue("Missing"));
            // Passing false suppresses the missing-value exception that the one-argument call
            // raises.
            pRegistryManager.DeleteValue("Missing", false);
            Assert.Throws<ArgumentException>(() => pRegistryManager.DeleteChildRegistryKey("Missing"));
            pRegistryManager.Close();
        }

        [Fact]
        public void FileLogManager_WritesTheExceptionToTheConfiguredFile()
        {
            // LogFilePath (relative to the working folder), LogFileType (Day) and LogFileNamePrefix come
            // from the test assembly's App.config.
            Directory.CreateDirectory(FileLogManager.FilePath);
            FileLogManager pFileLogManager = new FileLogManager();
            Assert.Equal(LogFileType.Day, FileLogManager.LogFileType);
            Assert.EndsWith("ZenriLorTest" + DateTime.Now.ToString("yyyyMMdd") + ".log", pFileLogManager.FileName);
            // Deleting any earlier file for today means the text read back holds only this write.
            File.Delete(pFileLogManager.FileName);

            pFileLogManager.Write(new ExceptionManager(this, "FileLogManager_WritesTheExceptionToTheConfiguredFile()", new InvalidOperationException("로그 테스트")));

            string strLog = File.ReadAllText(pFileLogManager.FileName);
            // The namespace and class come from the object passed to ExceptionManager, and the
            // method text comes from its second argument.
            Assert.Contains("[네임스페이스] Tests.ZenriLorLibrary", strLog);
            Assert.Contains("[클래스] RegistryAndLogTests", strLog);
            Assert.Contains("[메소드] FileLogManager_WritesTheExceptionToTheConfiguredFile()", strLog);
            Assert.Contains("- 예외명 : System.InvalidOperationException", strLog);
            Assert.Contains("- 메시지 : 로그 테스트", strLog);
        }
    }
}

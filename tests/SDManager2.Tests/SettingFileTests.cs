/*
 * Checks that the shipped tool settings file loads with its language, and that a bad value or a
 * missing key makes loading fail with INI_READ_ERROR. Each test writes an edited copy of the
 * shipped file to the program's startup folder, runs its check, and then restores whatever file
 * that folder held before.
 */
using System;
using System.IO;
using System.Linq;
using SDManager2.Common.Setting;
using SDManager2.File;
using Xunit;

namespace SDManager2.Tests
{
    /// <summary>
    /// The tool settings file beside the program.
    /// </summary>
    public class SettingFileTests
    {
        /// <summary>
        /// Puts the given lines where the program looks for tool_setting.ini (the test host's folder
        /// under the test runner), runs the check, then puts back what was there.
        /// </summary>
        private static void WithToolSetting(Func<string, string> DclEdit, Action DclCheck)
        {
            // The shipped lines are read before anything is written, so the edit always starts
            // from the original even when both folders are the same.
            string[] DstrShipped = System.IO.File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tool_setting.ini"));
            string DstrPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "tool_setting.ini");
            // Null means the folder had no file, and the restore step below deletes the written
            // copy instead.
            string[] DstrBefore = System.IO.File.Exists(DstrPath) ? System.IO.File.ReadAllLines(DstrPath) : null;
            try
            {
                // An edit that returns null drops that line, which is how the missing-key case is
                // built.
                System.IO.File.WriteAllLines(DstrPath, DstrShipped.Select(DclEdit).Where(l => l != null));
                DclCheck();
            }
            finally
            {
                if (DstrBefore != null) { System.IO.File.WriteAllLines(DstrPath, DstrBefore); }
                else { System.IO.File.Delete(DstrPath); }
            }
        }

        [Fact]
        public void ShippedToolSettingLoadsWithItsLanguage()
        {
            WithToolSetting(l => l, () =>
            {
                CToolSettingFile DclFile = new CToolSettingFile();
                Assert.Equal(EErrorCode.NORMAL, DclFile.LoadData());
                Assert.Equal(ELangType.EN, DclFile.GetLangType());
            });
        }

        [Theory]
        [InlineData("ResponseTimeout=", "ResponseTimeout=fast")]
        [InlineData("Url=", "Url=[CODE]/[ERROR].html")]
        [InlineData("CommunicationTimeout=", null)]
        public void ToolSettingWithAMissingKeyOrBadValueIsRefused(string DstrKey, string DstrReplace)
        {
            // Every line that starts with the key is replaced by the bad text, or removed when the
            // replacement is null.
            WithToolSetting(l => l.StartsWith(DstrKey) ? DstrReplace : l,
                () => Assert.Equal(EErrorCode.INI_READ_ERROR, new CToolSettingFile().LoadData()));
        }
    }
}

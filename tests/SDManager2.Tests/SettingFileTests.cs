using System.IO;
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
        [Fact]
        public void ShippedToolSettingLoadsWithItsLanguage()
        {
            CToolSettingFile DclFile = new CToolSettingFile();
            Assert.Equal(EErrorCode.NORMAL, DclFile.LoadData());
            Assert.Equal(ELangType.EN, DclFile.GetLangType());
        }
    }
}

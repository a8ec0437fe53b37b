/*
 * Test fixture: starts stubs/ifu_stub.py on a pseudo-terminal linked in a temporary folder and
 * builds a CIFU over CSerialCommunication with the shipped src/tool_setting.ini timings.
 */
using System;
using System.Diagnostics;
using System.IO;
using SDManager2.Communication;
using SDManager2.File;
using SDManager2.IFU;

namespace SDManager2.Tests
{
    /// <summary>
    /// Owns a python3 stub process and a temporary folder. Each instance must be disposed, which
    /// stops the process and deletes the folder.
    /// </summary>
    public sealed class CIFUStubLink : IDisposable
    {
        private readonly Process DclStub;
        private readonly string DstrFolder;

        /// <summary>スタブへのリンク (ポート名として開く)</summary>
        public string DstrLink { get; }

        /// <summary>スタブにつながる CIFU (ポートは開いていない)</summary>
        public CIFU DclIFU { get; }

        /// <summary>
        /// スタブを起動する
        /// </summary>
        /// <param name="DstrArgs">ifu_stub.py の追加引数</param>
        public CIFUStubLink(string DstrArgs = "")
        {
            string DstrRoot = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder, one parent at a time, until a folder holds
            // stubs/ifu_stub.py; that folder is then used as the root.
            while (!System.IO.File.Exists(Path.Combine(DstrRoot, "stubs", "ifu_stub.py")))
            {
                DstrRoot = Path.GetDirectoryName(DstrRoot.TrimEnd(Path.DirectorySeparatorChar));
            }
            // A GUID without dashes gives each instance its own folder, so links from different
            // instances do not clash.
            DstrFolder = Path.Combine(Path.GetTempPath(), "ifu" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DstrFolder);
            DstrLink = Path.Combine(DstrFolder, "ifu");
            // The stub receives the link path to create, plus --beams 40 --receivers 2; DstrArgs
            // is appended unchanged and unquoted.
            DclStub = Process.Start(new ProcessStartInfo("python3",
                $"\"{Path.Combine(DstrRoot, "stubs", "ifu_stub.py")}\" \"{DstrLink}\" --beams 40 --receivers 2 {DstrArgs}")
            { UseShellExecute = false });
            // Waits up to 100 × 50 ms = 5 s for the stub to create the link. If the link never
            // appears, construction still goes on without an error.
            for (int iii = 0; iii < 100 && !System.IO.File.Exists(DstrLink); iii++)
            {
                System.Threading.Thread.Sleep(50);
            }
            // The four communication timings are read from src/tool_setting.ini under the root
            // found above.
            CIniFile DclIni = new CIniFile(Path.Combine(DstrRoot, "src", "tool_setting.ini"));
            DclIFU = new CIFU(new CSerialCommunication(),
                DclIni.GetValue("communication", "MinCommunicationInterval"),
                DclIni.GetValue("communication", "ResponseTimeout"),
                DclIni.GetValue("communication", "ResponseEnableTimeout"),
                DclIni.GetValue("communication", "CommunicationTimeout"));
        }

        /// <summary>
        /// ポートを閉じてスタブを止める
        /// </summary>
        public void Dispose()
        {
            // The port is closed before the stub is stopped. WaitForExit ensures the process has
            // ended before its folder is deleted.
            DclIFU.ClosePort();
            if (!DclStub.HasExited)
            {
                DclStub.Kill();
            }
            DclStub.WaitForExit();
            Directory.Delete(DstrFolder, true);
        }
    }
}

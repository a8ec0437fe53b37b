/*
 * Command text shared by the command classes (the frame around it is CIFU's).
 * One plain convention, used by every command class and by stubs/ifu_stub.py:
 *   memory-area read   "0101" + area(4) + offset(4) + length(4, bytes)
 *       response       "0101" + response code(4) + area(4) + offset(4) + length(4) + data
 *                      (a 20-character header; data is the area's hex text, two characters a byte;
 *                      a length with 0x8000 set is a record block read: its low byte is the length)
 *   memory-area write  "0102" + area(4) + offset(4) + length(4) + data,   response "0102" + response code(4)
 *   string read        "4101" + area(4) + length(4),  response "4101" + response code(4) + text ("_" padded)
 *   string write       "4102" + area(4) + length(4) + text ("_" padded),  response "4102" + response code(4)
 *   operation          "3001" + operation code(4) [+ password, "_" padded to 6], response "3001" + response code(4)
 *   controller status  "0601", response "0601" + response code(4) + mode(2)
 *   controller info    "0502", response "0502" + response code(4) + interface unit version(4)
 *   echo back          "0801" + text, response "0801" + response code(4) + the same text
 * Response code "0000" is success (CAnalyzeResCode). Multi-byte numbers inside areas are little endian,
 * as the data classes' GetDataText/RefreshData write them.
 */
using SDManager2.Common.Setting;

namespace SDManager2.IFU.Command
{
    internal static class CAreaCmd
    {
        public static string CstrMrcSrcRead = "0101";
        public static string CstrMrcSrcWrite = "0102";

        private static int CiMrcSrcLen = 4;
        private static int CiResCodeLen = 4;
        private static int CiReadHeaderLen = 20;

        /// <summary>
        /// 読み出し要求 (MRC+SRC + 領域 + オフセット + 長さ)
        /// </summary>
        public static string GetReadCommand(string DstrAddress)
        {
            return CstrMrcSrcRead + DstrAddress;
        }

        /// <summary>
        /// 書き込み要求 (MRC+SRC + 領域 + オフセット + 長さ + データ)
        /// </summary>
        public static string GetWriteCommand(string DstrAddress, string DstrData)
        {
            return CstrMrcSrcWrite + DstrAddress + DstrData;
        }

        /// <summary>
        /// 応答の MRC+SRC と応答コードを確認する
        /// </summary>
        public static EErrorCode CheckResCommand(string DstrResCommand, string DstrMrcSrc)
        {
            if ((DstrResCommand == null) || (DstrResCommand.Length < CiMrcSrcLen + CiResCodeLen)
                || !DstrResCommand.Substring(0, CiMrcSrcLen).Equals(DstrMrcSrc))
            {
                return EErrorCode.IFU_EXIT_CD_FORMAT_ERROR;
            }
            return CAnalyzeResCode.AnalyezResCode(DstrResCommand.Substring(CiMrcSrcLen, CiResCodeLen));
        }

        /// <summary>
        /// 読み出し/書き込み応答の確認
        /// </summary>
        public static EErrorCode CheckAreaResCommand(bool DbWrite, string DstrResCommand)
        {
            return CheckResCommand(DstrResCommand, DbWrite ? CstrMrcSrcWrite : CstrMrcSrcRead);
        }

        /// <summary>
        /// 読み出し応答から領域データ部を取り出す
        /// </summary>
        public static string GetAreaData(string DstrResCommand)
        {
            return DstrResCommand.Substring(CiReadHeaderLen);
        }

        /// <summary>
        /// 読み出し応答を続けて連結したもの (分割読み出し) からデータ部だけを連結して取り出す
        /// </summary>
        public static string GetChunkedAreaData(string DstrResCommand, ref EErrorCode DeErrorCode)
        {
            string DstrData = "";
            int DiPos = 0;
            DeErrorCode = EErrorCode.NORMAL;
            while ((DeErrorCode == EErrorCode.NORMAL) && (DiPos < DstrResCommand.Length))
            {
                string DstrRes = DstrResCommand.Substring(DiPos);
                DeErrorCode = CheckAreaResCommand(false, DstrRes);
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    int DiLen = GetReadLength(DstrRes.Substring(16, 4)) * 2;
                    DstrData += DstrRes.Substring(CiReadHeaderLen, DiLen);
                    DiPos += CiReadHeaderLen + DiLen;
                }
            }
            return DstrData;
        }

        /// <summary>
        /// 長さ欄をバイト数にする (0x8000 付きはレコードブロック読み出しで下位バイトが長さ)
        /// </summary>
        public static int GetReadLength(string DstrLength)
        {
            int DiLength = System.Convert.ToInt32(DstrLength, 16);
            return ((DiLength & 0x8000) != 0) ? (DiLength & 0xFF) : DiLength;
        }

        /// <summary>
        /// 16進文字列 (2文字/バイト) を ASCII 文字列に戻す
        /// </summary>
        public static string GetAsciiText(string DstrHexText)
        {
            var DsbText = new System.Text.StringBuilder();
            for (int iii = 0; iii + 1 < DstrHexText.Length; iii += 2)
            {
                DsbText.Append((char)System.Convert.ToByte(DstrHexText.Substring(iii, 2), 16));
            }
            return DsbText.ToString().TrimEnd('_', '\0', ' ');
        }

        /// <summary>
        /// リトルエンディアン16進文字列を数値にする
        /// </summary>
        public static uint GetLittleEndian(string DstrHexText)
        {
            uint DuiValue = 0;
            for (int iii = DstrHexText.Length - 2; iii >= 0; iii -= 2)
            {
                DuiValue = (DuiValue << 8) | System.Convert.ToUInt32(DstrHexText.Substring(iii, 2), 16);
            }
            return DuiValue;
        }
    }
}

/*
 * CRC-32 計算クラス
 * 設定パラメータファイルの CRC 算出用。標準 CRC-32 (IEEE 802.3、反転多項式 0xEDB88320、
 * 初期値 0xFFFFFFFF、最終 XOR 0xFFFFFFFF) をテーブル方式で計算する。
 */
namespace SDManager2.Common
{
    /// <summary>
    /// CRC-32 計算クラス
    /// </summary>
    public static class CCRC32
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//
        private const uint CuiPolynomial = 0xEDB88320;      //反転多項式
        private const uint CuiInitValue = 0xFFFFFFFF;       //初期値
        private const uint CuiFinalXor = 0xFFFFFFFF;        //最終XOR値

        /// <summary>
        /// CRC テーブル (1バイト分の剰余 256 件)
        /// </summary>
        private static readonly uint[] CuiCRCTable = MakeCRCTable();

        /// <summary>
        /// CRC テーブル作成処理
        /// </summary>
        /// <returns>CRC テーブル</returns>
        private static uint[] MakeCRCTable()
        {
            uint[] DuiTable = new uint[256];

            for (uint DuiIdx = 0; DuiIdx < 256; DuiIdx++)
            {
                uint DuiValue = DuiIdx;
                for (int DiBit = 0; DiBit < 8; DiBit++)
                {
                    if ((DuiValue & 1) != 0)
                    {
                        DuiValue = (DuiValue >> 1) ^ CuiPolynomial;
                    }
                    else
                    {
                        DuiValue >>= 1;
                    }
                }
                DuiTable[DuiIdx] = DuiValue;
            }

            return DuiTable;
        }

        /// <summary>
        /// CRC-32 算出処理
        /// </summary>
        /// <param name="DbyData">対象データ</param>
        /// <returns>CRC-32 値</returns>
        public static uint GetCRC32(byte[] DbyData)
        {
            uint DuiCRC = CuiInitValue;

            foreach (byte DbyValue in DbyData)
            {
                DuiCRC = CuiCRCTable[(DuiCRC ^ DbyValue) & 0xFF] ^ (DuiCRC >> 8);
            }

            return DuiCRC ^ CuiFinalXor;
        }
    }
}

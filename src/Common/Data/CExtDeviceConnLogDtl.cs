/*
 * Holds one external-device connection log entry: a sequence number, a power-on-time text and a
 * device address. RefreshData fills the last two from a raw byte record at fixed offsets. Bytes 0
 * to 3 are taken as ASCII text and byte 4 as a binary value. Bytes from offset 5 on are reserved
 * and not read. The sequence number comes only from its setter.
 */
using System;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 外部機器接続ログ詳細情報クラス
    /// </summary>
    public class CExtDeviceConnLogDtl
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //パケット
        private static int CiIntgPowerOnTimeStart = 0;          //積算通電時間開始位置
        private static int CiConnDeviceAddressStart = 4;        //接続機器アドレス開始位置
        /// <summary>
        /// Start of the reserved area, which also marks where the single address byte ends.
        /// </summary>
        private static int CiReservedStart = 5;                 //予約開始位置

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private int DiDataSeq;                  //データシーケンス
        private string DstrIntgPowerOnTime;     //積算通電時間
        private string DstrConnDeviceAddress;   //接続機器アドレス

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CExtDeviceConnLogDtl()
        {
            DiDataSeq = 0;
            DstrIntgPowerOnTime = "";
            DstrConnDeviceAddress = "";
        }

        /// <summary>
        /// データシーケンスゲッタ
        /// </summary>
        /// <returns >データシーケンス</returns>
        public int GetDataSeq()
        {
            return DiDataSeq;
        }
        /// <summary>
        /// データシーケンスセッタ
        /// </summary>
        /// <param name="DiInDataSeq"></param>
        public void SetDataSeq(int DiInDataSeq)
        {
            DiDataSeq = DiInDataSeq;
        }

        /// <summary>
        /// 積算通電時間ゲッタ
        /// </summary>
        /// <returns >積算通電時間メンバ変数</returns>
        public string GetInIntgPowerOnTime()
        {
            return DstrIntgPowerOnTime;
        }
        /// <summary>
        /// 積算通電時間セッタ
        /// </summary>
        /// <param name="DstrInIntgPowerOnTime"></param>
        public void SetInIntgPowerOnTime(string DstrInIntgPowerOnTime)
        {
            DstrIntgPowerOnTime = DstrInIntgPowerOnTime;
        }

        /// <summary>
        /// 接続機器アドレスゲッタ
        /// </summary>
        /// <returns >接続機器アドレスメンバ変数</returns>
        public string GetConnDeviceAddress()
        {
            return DstrConnDeviceAddress;
        }
        /// <summary>
        /// 接続機器アドレスセッタ
        /// </summary>
        /// <param name="DstrInConnDeviceAddress"></param>
        public void SetConnDeviceAddress(string DstrInConnDeviceAddress)
        {
            DstrConnDeviceAddress = DstrInConnDeviceAddress;
        }

        /// <summary>
        /// XMLからのデータをもとにメンバ変数を設定する
        /// </summary>
        /// <param name="DbyBytes"></param>
        public void RefreshData(byte[] DbyBytes)
        {
            // The length is 4 - 0 = 4 bytes. The record needs at least five bytes, or Array.Copy
            // throws.
            byte[] aDbyData = new byte[CiConnDeviceAddressStart - CiIntgPowerOnTimeStart];
            Array.Copy(DbyBytes, CiIntgPowerOnTimeStart, aDbyData, 0, aDbyData.Length);
            // Kept as the literal ASCII text with no parsing or reordering, unlike the time field
            // of the error-log entry.
            DstrIntgPowerOnTime = System.Text.Encoding.ASCII.GetString(aDbyData);

            aDbyData = new byte[CiReservedStart - CiConnDeviceAddressStart];
            Array.Copy(DbyBytes, CiConnDeviceAddressStart, aDbyData, 0, aDbyData.Length);
            // The address byte is a raw value, not ASCII, and is written as two uppercase hex
            // digits, so byte 31 becomes "1F".
            DstrConnDeviceAddress = aDbyData[0].ToString("X2");
        }
    }
}

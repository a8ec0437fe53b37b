/*
 * Holds application-wide state reached through CMainWindowViewModel.DclAppInfo: the connection
 * count, selected channel, file paths and the per-channel sensor form, version and serial number.
 * The constructor sizes the per-channel arrays and the path list for three channels.
 * SetSerialNumbers fills serial numbers from a CSettingParameter for the first DiConnection
 * channels, and GetSerialNumberForDisplay formats them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels.Parameter
{
    public class CAppInfo
    {
        // 排他
        public Mutex m_DclMutex = new Mutex();

        public ReadState DeReadState;

        public bool DbIsRaunch { get; set; }

        public bool IsOffline { get; set; }

        public int DiProtectiveHeight { get; set; }

        public List<string> DstrFilePath { get; set; }

        public ESensorMode DeSensorMode { get; set; }

        public int DISelectChannel { get; set; }

        public int DiConnection { get; set; }

        public bool DbIsMonitoring { get; set; }

        public bool IsFileRead { get; set; }

        // 設定保存場所
        public bool IsSaveLocate { get; set; }

        // sensor form
        public string[] DlstSensorForm { get; set; }

        // ファンクションアダプタファーム
        public ESensorVer[] DeSensorVer { get; set; }

        // システムバージョン
        public ESensorSysVer DeSensorSysVer { get; set; }

        // シリアル番号 
        public string[] DstrSerialNumber { get; set; }
        
        // 補正値設定許容ビーム(true:有効、false:無効)
        public bool IsFltAdjustment = true;
        
        // ビームBCP時異常判定許容ビーム
        public bool IsBeamCheckOK = true;

        public CAppInfo()
        {
            // センサフォーム初期化
            DlstSensorForm = new string[3];

            // バージョン初期化
            DeSensorVer = new ESensorVer[3];
            
            // シリアル番号 
            DstrSerialNumber = new string[3];

            // Serial numbers start as empty strings, which GetSerialNumberForDisplay shows as N/A.
            for (int i = 0 ; i < DstrSerialNumber.Count(); i++)
            {
                DstrSerialNumber[i] = "";
            }
            
            // 最大3エリアファイルパスを保持する
            this.DstrFilePath = new List<string>();

            // ファイルパス初期化
            this.DstrFilePath.Add("");
            this.DstrFilePath.Add("");
            this.DstrFilePath.Add("");
        }

        /// <summary>
        /// システム設定パラメータからシリアル番号を格納する
        /// </summary>
        /// <param name="inDclParameter">システム設定パラメータ</param>
        public void SetSerialNumbers(CSettingParameter inDclParameter)
        {
            // DiConnection must be between 0 and 3, because the arrays hold three slots and a
            // larger count throws IndexOutOfRangeException. After CNewFileViewModel sets it to 1,
            // only channel 0 is read.
            for (int iCnt = 0; iCnt < this.DiConnection; iCnt++)
            {
                this.DstrSerialNumber[iCnt] = inDclParameter.GetStringArea(iCnt).GetSerialNum();
            }
        }

        /// <summary>
        /// 表示用のシリアル番号情報取得
        /// </summary>
        public string GetSerialNumberForDisplay(int inDiChannelIndex)
        {
            string DstrSerialNumber = "";

            try
            {
                // A stored empty string becomes N/A. An index outside 0 to 2 throws inside the
                // try, and the method then returns the empty string instead of N/A.
                DstrSerialNumber = this.DstrSerialNumber[inDiChannelIndex];

                if (DstrSerialNumber == "")
                {
                    DstrSerialNumber = "N/A";
                }
            }
            catch (Exception)
            {
                
            }


            return DstrSerialNumber;
        }
    }
}

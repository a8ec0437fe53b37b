/*
 * Converts sensor setting parameters between three forms: the text blocks held in a
 * CSettingParameter, the text copies kept in CIFUData, and the .sdm2 file. The file holds a
 * version tag, then one byte per hex character holding that digit's value (0 to 15), then a 4-byte
 * CRC-32 of those digit bytes. SaveFile builds such a file and picks tag SG_V100, SG_V110 or
 * SG_V120. LoadFile reads only the tag and passes the path to LoadFile_V10x, LoadFile_V11x or
 * LoadFile_V12x; each one checks the CRC and the sensor basic block, then writes every field into
 * both the parameter object and CIFUData. Separately, SaveCRCforReadWrite stores a CRC of each
 * channel's CIFUData text, and a later CheckCRCforWrite recomputes it to confirm that text has not
 * changed.
 */
using System;
using System.IO;
using System.Text;

using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Common.Data;
using SDManager2.ViewModels;

#pragma warning disable 1591

namespace SDManager2.SettingParameterCtrl
{
    /*************************************************************************************************
     * 【概要】
     * ・  設定パラメータのデータを受け取り、Sensor側へ送るためのデータを生成する。
     * 
     *************************************************************************************************/
    public class CSettingParameterCtrl : CFileAddrress
    {
        // 設定パラメータデータをファイル保存・ファイル読み込みする際に、利用するファイルの種類
        public enum EFileType
        { 
            /// <summary>
            /// LoadFile sets EFileType1 for SG_V100 or SG_V110, EFileType2 for the 10-byte
            /// F3SG_V1.00 tag and EFileType3 for SG_V120. EFileTypeOther stays only when no tag
            /// matched, and in that case a version error has already been set.
            /// </summary>
            EFileType1,
            EFileType2,
            EFileType3,
            EFileTypeOther
        }

        // 設定パラメータをリードしたと時にセンサから取得した設定パラメータファイルの CRC 値
        // 0：Sensor 接続時（Off-line 接続時はダミー）、1：Off-line 時（Sensor ch1）、2：Off-line 時（Sensor ch2）
        private uint[] DuiStoredCRC = new uint[3];

        // 設定パラメータファイルのバージョン（スペック書）情報
        private static string CstrVer100 = "SG_V100";
        /// <summary>
        /// The 7-character tags compared against the first CiFileVerSize bytes of a file. SaveFile
        /// writes SG_V100 or SG_V110 for non-RR sensors and SG_V120 for RR sensors.
        /// </summary>
        private static string CstrVer110 = "SG_V110";
        private static string CstrVer120 = "SG_V120";
        /// <summary>
        /// Ten characters long, so it is compared against the first CiFileVerSize10x bytes. Its
        /// first seven bytes are "F3SG_V1", which equals none of the 7-byte tags, so a file matches
        /// at most one tag.
        /// </summary>
        private static string CstrVer10x = "F3SG_V1.00";

        /// <summary>
        /// Tag lengths give three file sizes: 7 + 536 + 4 = 547 bytes for SG_V100/SG_V110, 10 + 536
        /// + 4 = 550 for F3SG_V1.00, and 7 + 544 + 4 = 555 for SG_V120.
        /// </summary>
        private static int CiFileVerSize = 7;
        private static int CiFileVerSize10x = 10;
        private static int CiFileVerSize12x = 7;
        /// <summary>
        /// 536 is the sum of the 23 field widths the loaders read, from the 24-byte sensor basic
        /// block through the 8-byte response time block. The SG_V120 size of 544 adds the 8-byte
        /// PNP/NPN block at offset 536.
        /// </summary>
        private static int CiDataSize = 536;
        private static int CiDataSizeV12x = 544;
        /// <summary>
        /// The CRC trails the data. SaveFile writes it low byte first and the loaders read it back
        /// with BitConverter.ToUInt32.
        /// </summary>
        private static int CiCRCSize = 4;
        #region コンストラクタ
        /************************************************************************************************
        * 【概要】  
        * ・  コンストラクタ
        *
        * 【動作】
        * ・  設定情報の制御を行う為に必要な処理を実施する。
         ************************************************************************************************/

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CSettingParameterCtrl()
        {
            // 設定パラメータ系
            this.DuiStoredCRC[0] = 0;
            // Each slot stays 0 until SaveCRCforReadWrite fills it. A CheckCRCforWrite call made
            // earlier compares against 0 and fails unless the recomputed CRC happens to be 0.
            this.DuiStoredCRC[1] = 0;
            this.DuiStoredCRC[2] = 0;
        }
        #endregion

        #region [Sensor → GUI] Sensorから受け取った設定パラメータを保管する
        /************************************************************************************************
        * 【概要】
        * ・  Sensor から受け取った設定パラメータを保管する。
        * 
        * 【動作】
        * ・  Sensor から読み取った各パラメータデータを保管しておく。
        ************************************************************************************************/

        /// <summary>
        /// Sensor から受け取ったパラメータデータを保管する。
        /// </summary>
        /// <param name="DclParam">取得したパラメータ</param>
        /// <param name="DiTarget">取得したパラメータのTarget Sensor</param>
        public void HoldNewData(CSettingParameter DclParam, int DiTarget)
        {
            // Per-channel blocks go into index DiTarget of the CIFUData arrays. These are the same
            // strings GetSettingParameterByte later concatenates for the CRC, so every field
            // copied here feeds that CRC.
            CIFUData.DstrPowerOnTime[DiTarget] = string.Copy(DclParam.GetPowerOnTime(DiTarget).GetDataText());
            CIFUData.DstrMutZone[DiTarget] = string.Copy(DclParam.GetMutZone(DiTarget).GetDataText());
            CIFUData.DstrFixBlanking0[DiTarget] = string.Copy(DclParam.GetFixBlanking_0(DiTarget).GetDataText());
            CIFUData.DstrFixBlanking1[DiTarget] = string.Copy(DclParam.GetFixBlanking_1(DiTarget).GetDataText());
            CIFUData.DstrFixBlanking2[DiTarget] = string.Copy(DclParam.GetFixBlanking_2(DiTarget).GetDataText());
            // All four floating blanking blocks are copied here, although the file layout carries
            // only the first.
            CIFUData.DstrFltBlanking0[DiTarget] = string.Copy(DclParam.GetFltBlanking_0(DiTarget).GetDataText());
            CIFUData.DstrFltBlanking1[DiTarget] = string.Copy(DclParam.GetFltBlanking_1(DiTarget).GetDataText());
            CIFUData.DstrFltBlanking2[DiTarget] = string.Copy(DclParam.GetFltBlanking_2(DiTarget).GetDataText());
            CIFUData.DstrFltBlanking3[DiTarget] = string.Copy(DclParam.GetFltBlanking_3(DiTarget).GetDataText());
            CIFUData.DstrWarningZoneFunc[DiTarget] = string.Copy(DclParam.GetWarningZoneFunc(DiTarget).GetDataText());
            CIFUData.DstrSpecifiedBeamSetting[DiTarget] = string.Copy(DclParam.GetSpecifiedBeamSetting(DiTarget).GetDataText());
            // These blocks have no channel index, so each call replaces the single shared value
            // whatever DiTarget is. Calling this for channel 1 after channel 0 leaves channel 1's
            // shared values in CIFUData.
            CIFUData.DstrInterlockSetting = string.Copy(DclParam.GetInterlockSetting().GetDataText());
            CIFUData.DstrPreReset = string.Copy(DclParam.GetPreReset().GetDataText());
            CIFUData.DstrPsdiFunc = string.Copy(DclParam.GetPsdiFunc().GetDataText());
            CIFUData.DstrEDMSetting = string.Copy(DclParam.GetEDMSetting().GetDataText());
            CIFUData.DstrLoadOpenCloseCnt = string.Copy(DclParam.GetLoadOpenCloseCnt().GetDataText());
            CIFUData.DstrOperatingRange = string.Copy(DclParam.GetOperatingRange().GetDataText());
            CIFUData.DstrMutFunc = string.Copy(DclParam.GetMutFunc().GetDataText());
            CIFUData.DstrAuxiliaryOutput = string.Copy(DclParam.GetAuxiliaryOutput().GetDataText());
            CIFUData.DstrEndCapLampRed = string.Copy(DclParam.GetEndCapLampInfo().GetEndCapLampRed().GetDataText());
            CIFUData.DstrEndCapLampOrange = string.Copy(DclParam.GetEndCapLampInfo().GetEndCapLampOrange().GetDataText());
            CIFUData.DstrEndCapLampGreen = string.Copy(DclParam.GetEndCapLampInfo().GetEndCapLampGreen().GetDataText());
            CIFUData.DstrFixBlankingFunc = string.Copy(DclParam.GetFixBlankingFunc().GetDataText());
            CIFUData.DstrFltBlankingFunc = string.Copy(DclParam.GetFltBlankingFunc().GetDataText());
            CIFUData.DstrResponseTimeSelectionSetting = string.Copy(DclParam.GetResponseTimeSelectionSetting().GetDataText());
            // The test reads the sensor basic block of channel 0, not of DiTarget. On RR_STANDARD
            // the real PNP/NPN text is copied. Otherwise eight '0' characters are stored, the same
            // text the V10x and V11x loaders put in CIFUData.
            if (DclParam.GetSensorBasic(0).DeSensorSpecial == ESensorSpecial.RR_STANDARD)
            {
                // RRSTで保存しない項目は 0をセットしておく
                CIFUData.DstrPnpNpnFunc = string.Copy(DclParam.GetPnpNpnSelectionSetting().GetDataText());
            }
            else
            {
                CIFUData.DstrPnpNpnFunc = "00000000";
            }
        }
        #endregion

        #region [Sensor → GUI] Sensorから受け取ったCRCの整合性を確認する
        /************************************************************************************************
        * 【概要】
        * ・  Sensor から受け取った設定パラメータのCRC情報から、<p/> 
        * 　  得られた CRC 値を比較し、<p/> 
        * 　  一致するかどうかを判定する。
        * 
        * 【動作】
        * ・  clsStoredSetting から CIFUData へ読み込んだ設定値を取得する。
        * ・  clsStoredSetting からSensorから取得したCRCを取得する。
        * ・  新規に設定値 CRC を算出する。
        * ・  CRC を比較し、一致していれば、さらに設定パラメータ値についても整合性チェックを実施。
        *     -     Sensorから取得した設定値CRC と、GUIで生成した CRC を比較する。
        *     -     Sensorから取得した設定値CRC と、GUIで生成した CRC が一致していれば、
        *     -     設定値が正しいとして、さらに整合性チェックを行う。
        * ・  適切にCRCが一致し、かつ、整合チェックが成功したかどうかを返す。
         ************************************************************************************************/

        /// <summary>
        /// Sensorから、CRC CheckSum値と設定値を取得し、その整合性を確認する  
        /// </summary>
        /// <param name="DclParam">今回受けとったパラメータ情報</param>
        /// <param name="DiConnection">チェック対象となるSensor情報</param>
        /// <returns>
        /// [CRC,設定値ともに正しくGUIのパラメータと一致している]  = 成功<p/>
        /// [CRC,設定値ともに正しくGUIのパラメータと不一致またはエラー] = その他
        /// </returns>
        public EErrorCode CheckCRCforWrite(CSettingParameter DclParam, int DiConnection)
        {
            // Channels 0 to DiConnection-1 are checked in order. For each one, the CIFUData text
            // is rebuilt, its CRC is recomputed and compared with the value stored by
            // SaveCRCforReadWrite. With DiConnection 0 the loop does not run and NORMAL is
            // returned. Above 3 the index runs past DuiStoredCRC and an IndexOutOfRangeException
            // is thrown.
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            bool DbSuccess = true;

            // 設定保存時にチェックする際に、一致しているかをとる。
            for (int DiChannel = 0; DiChannel < DiConnection; DiChannel++)
            {
                // GUI側で保有しているデータを取得する。
                byte[] DbyByteParamerter = GetSettingParameterByte(DclParam.GetSensorBasic(DiChannel), DiChannel);

                // 本設定保存時のデータと比較する。
                DbSuccess = CheckCRC(DbyByteParamerter, this.DuiStoredCRC[DiChannel]);

                // CRCを1つでも満たさなかったら、設定読み取りに失敗したとして、処理をbreak.
                if (!DbSuccess)
                {
                    // CRCを満たさない場合は、DbSuccessをfalse
                    break;
                }
            }

            // 保存するタイミングで整合性が取れていなかったら、元データに改変が発生している！
            if (DbSuccess)
            {
                // Reached when every checked channel matched, or when no channel was checked.
                DeErrCode = EErrorCode.NORMAL;
            }
            else
            {
                // One mismatching channel fails the whole call, and the loop stops there. The
                // result does not say which channel differed.
                DeErrCode = EErrorCode.SETTING_PARAM_CRC_ERROR;
            }
            return DeErrCode;
        }

        #endregion

        #region [Sensor → GUI] 読み上げた設定パラメータのCRCを記憶しておく。
        /************************************************************************************************
        * 【概要】
        * ・  読み上げた設定パラメータのCRCを記憶しておく。
        * 
        * 【動作】
        * ・  clsStoredSetting から CIFUData へ読み込んだ設定値を取得する。
        * ・  clsStoredSetting からSensorから取得したCRCを取得する。
        * ・  新規に設定値 CRC を算出する。
        * ・  CRC を保管する。
        ************************************************************************************************/

        /// <summary>
        /// Sensorから読み上げた、CRC CheckSum値を確認する前準備を行う   
        /// </summary>
        /// <param name="DclParam">今回受けとったパラメータ情報</param>
        /// <param name="DiConnection">Sensor接続CH数</param>
        public void SaveCRCforReadWrite(CSettingParameter DclParam, int DiConnection)
        {
            // 設定保存時にチェックする際に、一致しているかをとる。
            for (int i = 0; i < DiConnection; i++)
            {
                // GUI側で保有しているデータを取得する。
                byte[] byByteParamerter = GetSettingParameterByte(DclParam.GetSensorBasic(i), i);

                // Readした値のCRCを算出し、保存しておく。
                SaveCRC(byByteParamerter, i);
            }
        }
        #endregion

        #region [GUI → PC] 設定パラメータファイルの取得
        /************************************************************************************************
        * 【概要】
        * ・ ファイルの読み込みを実施する
        * 
        * 【動作】
        * ・ ファイルの先頭からバージョン情報を取得する
        * ・ バージョンが不明だったら、失敗する
        * ・ バージョンに応じた読み込み処理で、データを Param へ格納する
        ************************************************************************************************/

        /// <summary>
        /// ファイルから、パスからファイルを取得する
        /// </summary>
        /// <param name="DstrFilePath">ファイルのフルパス</param>
        /// <param name="DiTarget">取得したパラメータのTarget Sensor</param>
        /// <param name="DclSettingParameter">取得した設定パラメータデータを格納する。</param>
        /// <param name="DbIsOffline">Off-lineモードで操作しているかどうか</param>
        /// <param name="DeSysVer">SG Systemのバージョン。>><p/>
        /// Sensor側のバージョンを確認し、<p/>
        /// SG System ver 1.0.x ver 1.1.x に対して、<p/>
        /// SG System ver 3.0.0 で保存した設定パラメータファイルの開け方を変更する</param>
        /// <returns>
        /// [EErrorCode.NORMAL]  = 正常時<p/>
        /// [上記以外]  = 異常時
        /// </returns>
        public EErrorCode LoadFile(string DstrFilePath, int DiTarget, ref CSettingParameter DclSettingParameter, bool DbIsOffline, ESensorSysVer DeSysVer)
        {
            // Only the tag is examined here. The file is closed again and the chosen loader
            // reopens the same path and repeats the extension and tag checks, then verifies the
            // CRC and parses the data.
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            // Sized for the 547-byte layout, but only the first 10 bytes are filled, because only
            // the tag is needed to choose a loader.
            byte[] DbyWholeData = new byte[CiFileVerSize + CiDataSize + CiCRCSize];
            byte[] DbyVer10x = new byte[CiFileVerSize10x];
            byte[] DbyFileVer = new byte[CiFileVerSize];

            EFileType DeFileType = EFileType.EFileTypeOther;

            string DstrExtention;

            //拡張子の確認
            FileInfo DclFileInfo = new FileInfo(DstrFilePath);
            // FileInfo.Extension includes the leading dot. string.Equals is ordinal and
            // case-sensitive, so "a.SDM2" is refused with SETTING_PARAM_VER_ERROR before any file
            // access.
            DstrExtention = DclFileInfo.Extension;
            if (DstrExtention.Equals(".sdm2") == false)
            {
                DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR;
                return DeErrCode;
            }

            //指定ファイルを開く
            FileStream DclFileStream = new FileStream(DstrFilePath, FileMode.Open, FileAccess.Read);
            // The FileStream above is created outside the try. A missing or locked file therefore
            // raises its exception to the caller instead of returning
            // SETTING_PARAM_READ_FILE_ERROR.
            BinaryReader DclReader = new BinaryReader(DclFileStream);	// １バイトずつの読み込みはこちらを使うと良い
            try
            {
                //バージョン情報の読み込み
                int FileSize = (int)DclFileStream.Length;
                // Read may return fewer than 10 bytes for a tiny file. The bytes it did not fill
                // stay zero and then match no tag, which ends in a version error.
                DclReader.Read(DbyWholeData, 0, CiFileVerSize10x);
                // The 7-byte prefix is tested first. For example, a file beginning "SG_V110" sets
                // EFileType1 and is handed to LoadFile_V11x, and one beginning "SG_V120" sets
                // EFileType3 for LoadFile_V12x.
                Array.Copy(DbyWholeData, 0, DbyFileVer, 0, CiFileVerSize);
                string DstrFileVer = Encoding.ASCII.GetString(DbyFileVer);
                if ((DstrFileVer.Equals(CstrVer100) == true) || (DstrFileVer.Equals(CstrVer110) == true))       //ファイルのバージョンが7バイトの場合
                { DeFileType = EFileType.EFileType1; }
                else if (DstrFileVer.Equals(CstrVer120) == true)       //ファイルのバージョンが7バイトの場合
                { DeFileType = EFileType.EFileType3; }
                else
                {
                    // All 10 bytes are compared only after no 7-byte tag matched. A file beginning
                    // "F3SG_V1.00" gets EFileType2; anything else keeps EFileTypeOther and a
                    // version error, and no loader runs.
                    Array.Copy(DbyWholeData, 0, DbyVer10x, 0, CiFileVerSize10x);
                    DstrFileVer = Encoding.ASCII.GetString(DbyVer10x);
                    if (DstrFileVer.Equals(CstrVer10x) == true)            //ファイルのバージョンが10バイトの場合
                    { DeFileType = EFileType.EFileType2; }
                    else                                                //バージョン不明の場合
                    { DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR; }
                }
                // Closed before dispatch because each loader opens the path again with its own
                // FileStream.
                DclFileStream.Close();

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // The loaders are public and repeat every check themselves, so the tag tests
                    // here only choose which one runs.
                    if (DeFileType == EFileType.EFileType2)
                    {
                        DeErrCode = LoadFile_V10x(DstrFilePath, DiTarget, ref DclSettingParameter, DbIsOffline, DeSysVer);
                    }
                    else if (DeFileType == EFileType.EFileType1)
                    {
                        DeErrCode = LoadFile_V11x(DstrFilePath, DiTarget, ref DclSettingParameter, DbIsOffline, DeSysVer);
                    }
                    else  if (DeFileType == EFileType.EFileType3)
                    { 
                        DeErrCode = LoadFile_V12x(DstrFilePath, DiTarget, ref DclSettingParameter, DbIsOffline, DeSysVer);
                    }
                }
            }
            
            catch
            {
                // 設定ファイルのエラーがあった場合
                DeErrCode = EErrorCode.SETTING_PARAM_READ_FILE_ERROR;
                // Also reached when a loader throws while opening the file, because each loader
                // creates its FileStream outside its own try. Closing this stream a second time
                // has no further effect.
                DclFileStream.Close();
            }

            // エラー状態じゃないかを確認。
            return DeErrCode;

        }

        /// <summary>
        /// ファイルから、パスからファイルを取得する
        /// </summary>
        /// <param name="DstrFilePath">ファイルのフルパス</param>
        /// <param name="DiTarget">取得したパラメータのTarget Sensor</param>
        /// <param name="DclSettingParameter">取得した設定パラメータデータを格納する。</param>
        /// <param name="DbIsOffline">Off-lineモードで操作しているかどうか</param>
        /// <param name="DeSysVer">SG Systemのバージョン。>><p/>
        /// Sensor側のバージョンを確認し、<p/>
        /// SG System ver 1.0.x ver 1.1.x に対して、<p/>
        /// SG System ver 3.0.0 で保存した設定パラメータファイルの開け方を変更する</param>
        /// <returns>
        /// [EErrorCode.NORMAL]  = 正常時<p/>
        /// [上記以外]  = 異常時
        /// </returns>
        public EErrorCode LoadFile_V10x(string DstrFilePath, int DiTarget, ref CSettingParameter DclSettingParameter, bool DbIsOffline, ESensorSysVer DeSysVer)
        {
            // Reads files tagged F3SG_V1.00. Their data block has the same 536-byte field order as
            // SG_V100/SG_V110, but the content must also pass the CheckV100ByteData limits.
            // DeSysVer plays no part in accepting these files.
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            // 550 bytes: 10-byte tag at offset 0, data at offset 10, CRC at offset 546.
            byte[] DbyWholeData = new byte[CiFileVerSize10x + CiDataSize + CiCRCSize];
            byte[] DbyFileVer = new byte[CiFileVerSize10x];
            byte[] DbyData = new byte[CiDataSize];
            byte[] DbyCRC = new byte[CiCRCSize];
            uint DuiCRC;
            byte[] DbyLoadData;
            int DiIdx;

            string DstrExtention;

            //拡張子の確認
            FileInfo DclFileInfo = new FileInfo(DstrFilePath);
            // Same exact, case-sensitive ".sdm2" test as LoadFile, since this method can also be
            // called directly.
            DstrExtention = DclFileInfo.Extension;
            if (DstrExtention.Equals(".sdm2") == false)
            {
                DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR;
                return DeErrCode;
            }

            //指定ファイルを開く
            FileStream DclFileStream = new FileStream(DstrFilePath, FileMode.Open, FileAccess.Read);
            BinaryReader DclReader = new BinaryReader(DclFileStream);	// １バイトずつの読み込みはこちらを使うと良い
            try
            {
                //データの読み込み
                int FileSize = (int)DclFileStream.Length;
                // A single Read for the whole layout. For a shorter file the remaining bytes stay
                // zero and are included in the CRC check. Bytes past 550 are not read.
                DclReader.Read(DbyWholeData, 0, CiFileVerSize10x + CiDataSize + CiCRCSize);
                Array.Copy(DbyWholeData, 0, DbyFileVer, 0, DbyFileVer.Length);
                string DstrFileVer = Encoding.ASCII.GetString(DbyFileVer);
                // A wrong tag skips every later step through the error code, and the method still
                // reaches the Close below.
                if (DstrFileVer.Equals(CstrVer10x) == false)            //ファイルのバージョンが10バイトではない場合
                { DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR; }

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // Offset 546 = 10 + 536. BitConverter reads in the machine's byte order, which
                    // matches SaveFile's low-byte-first layout on little-endian hardware.
                    Array.Copy(DbyWholeData, CiFileVerSize10x + CiDataSize, DbyCRC, 0, DbyCRC.Length);
                    DuiCRC = BitConverter.ToUInt32(DbyCRC, 0);
                    Array.Copy(DbyWholeData, CiFileVerSize10x, DbyData, 0, DbyData.Length);
                    // The CRC is checked over the raw digit values, before any conversion to
                    // characters, just as SaveFile computes it after converting text to digits.
                    if (!CheckCRC(DbyData, DuiCRC))
                    { DeErrCode = EErrorCode.SETTING_PARAM_CRC_ERROR; }         //CRC値が異常の場合
                }

                //ファイルバージョンが10バイトの場合
                if ((DeErrCode == EErrorCode.NORMAL) && (DstrFileVer.Equals(CstrVer10x) == true))
                {

                    //ファイルバージョンが10バイト、かつCRC値が合致した場合は設定値を変換する。
                    byte[] DbyChgData = new byte[CiDataSize];
                    // A converted copy is parsed for the V100 limits while DbyData itself stays
                    // raw. Content outside those limits is reported as a version error, not a CRC
                    // error.
                    for (DiIdx = 0; DiIdx < DbyData.Length; DiIdx++)
                    { DbyChgData[DiIdx] = WriteDatatoParam(DbyData[DiIdx]); }
                    //上記設定値のチェック（新規に追加した部分のうち、取込不可な範囲であれば探知ファイル異常とする）
                    if (!CheckV100ByteData(DbyChgData, DiTarget))
                    { DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR; }
                }

                int BeginIdx = 0;

                // By this point the tag, the CRC and, for this tag, the V100 limits have all
                // passed.
                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // Each digit value becomes its hex character in place. For example, 12 becomes
                    // 12 + 0x41 - 10 = 0x43 'C', and 7 becomes 0x37 '7'.
                    for (DiIdx = 0; DiIdx < DbyData.Length; DiIdx++)
                    { DbyData[DiIdx] = WriteDatatoParam(DbyData[DiIdx]); }
                    // Off-line, the file's 24-byte sensor basic block replaces the target
                    // channel's basic data. On-line, it is parsed into a separate CSensorBasic and
                    // only compared with the connected sensor's data, which is left unchanged.
                    if (DbIsOffline)
                    {
                        DbyLoadData = new byte[24];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetSensorBasic(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                    }
                    else
                    {
                        CSensorBasic DclSensorBasicWork = new CSensorBasic(0);
                        DbyLoadData = new byte[24];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        string DstrWork = Encoding.ASCII.GetString(DbyLoadData);
                        DclSensorBasicWork.RefreshData(DstrWork);
                        // A sensor form, beam count, pitch or special mismatch yields
                        // SETTING_PARAM_SENSOR_BASIC_ERROR, and no field below is loaded.
                        DeErrCode = IsOpenableFile_WithConnectedSensor(DclSensorBasicWork, ref DclSettingParameter, DiTarget);
                    }

                    // Fields are read in fixed order. BeginIdx grows by the previous field's width
                    // before each copy, so every width must match the text lengths SaveFile wrote,
                    // or all later fields shift. Each field goes to both DclSettingParameter and
                    // CIFUData.
                    if (DeErrCode == EErrorCode.NORMAL)
                    {
                        //Power OnからBeam Blocking Detection開始までの経過時間
                        BeginIdx += 24;
                        // Data offset 24 (file offset 34), 8 characters. Per-channel, so it is
                        // stored at index DiTarget.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPowerOnTime(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPowerOnTime[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //ミューティング設定
                        BeginIdx += 8;
                        // Data offset 32, 64 characters, per-channel.
                        DbyLoadData = new byte[64];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetMutZone(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrMutZone[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 1
                        BeginIdx += 64;
                        // Data offsets 96, 112 and 128 hold fixed blanking blocks 0, 1 and 2, each
                        // 16 characters and per-channel.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking0[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 2
                        BeginIdx += 16;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_1(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking1[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 3
                        BeginIdx += 16;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_2(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking2[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Floating Blanking Setting - 1
                        BeginIdx += 16;
                        // Data offset 144, 16 characters. Only floating blanking block 0 is in the
                        // file, so CIFUData's DstrFltBlanking1 to 3 keep their earlier values.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFltBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFltBlanking0[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Warning Zone Function Setting
                        BeginIdx += 16;
                        // Data offset 160, 8 characters, per-channel.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetWarningZoneFunc(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrWarningZoneFunc[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Specified Beam Setting
                        BeginIdx += 8;
                        // Data offset 168, 72 characters. This is the last per-channel field;
                        // everything after it is shared by all channels.
                        DbyLoadData = new byte[72];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetSpecifiedBeamSetting(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrSpecifiedBeamSetting[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Interlock
                        BeginIdx += 72;
                        // Data offset 240, 16 characters. This is the first shared field, stored
                        // without a channel index, so loading any target replaces it for all
                        // channels.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetInterlockSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrInterlockSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Pre Reset機能
                        BeginIdx += 16;
                        // Data offsets 256 and 264 hold the pre-reset and PSDI blocks, 8
                        // characters each.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPreReset().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPreReset = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //PSDI機能
                        BeginIdx += 8;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPsdiFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPsdiFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //EDM
                        BeginIdx += 8;
                        // Data offset 272, 16 characters.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEDMSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEDMSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Load Open/Close Cnt
                        BeginIdx += 16;
                        // Data offset 288, 8 characters. Its threshold is one of the values
                        // CheckV100Data tests.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetLoadOpenCloseCnt().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrLoadOpenCloseCnt = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Operating Range
                        BeginIdx += 8;
                        // Data offset 296, 32 characters.
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetOperatingRange().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrOperatingRange = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Muting機能
                        BeginIdx += 32;
                        // Data offset 328, 56 characters, the widest shared block.
                        DbyLoadData = new byte[56];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetMutFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrMutFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //補助出力（投光器依存）
                        BeginIdx += 56;
                        // Data offset 384, 32 characters.
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetAuxiliaryOutput().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrAuxiliaryOutput = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（レッド点灯時）（投光器依存）
                        BeginIdx += 32;
                        // Data offsets 416, 448 and 480 hold the red, orange and green end cap
                        // lamp blocks, 32 characters each.
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampRed = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（オレンジ点灯時）（投光器依存）
                        BeginIdx += 32;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampOrange = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（グリーン点灯時）（投光器依存）
                        BeginIdx += 32;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampGreen = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking有効ビーム設定
                        BeginIdx += 32;
                        // Data offset 512, 8 characters.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlankingFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlankingFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Floating Blanking機能設定
                        BeginIdx += 8;
                        // Data offset 520, 8 characters. Its lockout-disabled-by-writing flag is
                        // tested by CheckV100Data.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFltBlankingFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFltBlankingFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Response Time選択設定
                        BeginIdx += 8;
                        // Data offset 528, 8 characters, ending exactly at 536.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetResponseTimeSelectionSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrResponseTimeSelectionSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //PNP NPN 選択機能
                        DclSettingParameter.GetPnpNpnSelectionSetting().RefreshData("00000000");
                        // This layout has no PNP/NPN field, so eight '0' characters are set in
                        // both the parameter object and CIFUData.
                        CIFUData.DstrPnpNpnFunc = "00000000";
                    }
                }
                // Also reached on a version, CRC or sensor basic failure, because those failures
                // only skip parsing; they do not return early.
                DclFileStream.Close();
            }
            catch
            {
                // 設定ファイルのエラーがあった場合
                DeErrCode = EErrorCode.SETTING_PARAM_READ_FILE_ERROR;
                // An exception partway through parsing leaves the fields already copied in place
                // in both stores. Only the return code reports the failure.
                DclFileStream.Close();
            }

            // エラー状態じゃないかを確認。
            return DeErrCode;
        }


        /// <summary>
        /// ファイルから、パスからファイルを取得する
        /// </summary>
        /// <param name="DstrFilePath">ファイルのフルパス</param>
        /// <param name="DiTarget">取得したパラメータのTarget Sensor</param>
        /// <param name="DclSettingParameter">取得した設定パラメータデータを格納する。</param>
        /// <param name="DbIsOffline">Off-lineモードで操作しているかどうか</param>
        /// <param name="DeSysVer">SG Systemのバージョン。>><p/>
        /// Sensor側のバージョンを確認し、<p/>
        /// SG System ver 1.0.x ver 1.1.x に対して、<p/>
        /// SG System ver 3.0.0 で保存した設定パラメータファイルの開け方を変更する</param>
        /// <returns>
        /// [EErrorCode.NORMAL]  = 正常時<p/>
        /// [上記以外]  = 異常時
        /// </returns>
        public EErrorCode LoadFile_V11x(string DstrFilePath, int DiTarget, ref CSettingParameter DclSettingParameter, bool DbIsOffline, ESensorSysVer DeSysVer)
        {
            // Reads SG_V100 and SG_V110 files: 7-byte tag, 536 data bytes in the same field order
            // as LoadFile_V10x, and the CRC at offset 543. An SG_V110 file is refused when
            // DeSysVer is V_1X.
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            // 547 bytes = 7 + 536 + 4.
            byte[] DbyWholeData = new byte[CiFileVerSize + CiDataSize + CiCRCSize];
            byte[] DbyFileVer = new byte[CiFileVerSize];
            byte[] DbyData = new byte[CiDataSize];
            byte[] DbyCRC = new byte[CiCRCSize];
            uint DuiCRC;
            byte[] DbyLoadData;
            int DiIdx;

            string DstrExtention;

            //拡張子の確認
            FileInfo DclFileInfo = new FileInfo(DstrFilePath);
            DstrExtention = DclFileInfo.Extension;
            if (DstrExtention.Equals(".sdm2") == false)
            {
                DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR;
                return DeErrCode;
            }

            //指定ファイルを開く
            FileStream DclFileStream = new FileStream(DstrFilePath, FileMode.Open, FileAccess.Read);
            BinaryReader DclReader = new BinaryReader(DclFileStream);	// １バイトずつの読み込みはこちらを使うと良い
            try
            {
                //データの読み込み
                int FileSize = (int)DclFileStream.Length;
                // For a short file the missing bytes stay zero and take part in the CRC check.
                DclReader.Read(DbyWholeData, 0, CiFileVerSize + CiDataSize + CiCRCSize);
                Array.Copy(DbyWholeData, 0, DbyFileVer, 0, DbyFileVer.Length);
                string DstrFileVer = Encoding.ASCII.GetString(DbyFileVer);
                
                // Any other 7-byte tag, including SG_V120, is a version error here.
                if ((DstrFileVer.Equals(CstrVer100) == false) && (DstrFileVer.Equals(CstrVer110) == false))           //ファイルのバージョンが「SG_V100」「SG_V110」のいずれでもない場合
                { DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR; }
                // Example: an SG_V110 file opened with DeSysVer V_1X returns
                // SETTING_PARAM_VER_ERROR before the CRC is read. The same file with another
                // system version continues.
                if ((DeErrCode == EErrorCode.NORMAL) && (DeSysVer == ESensorSysVer.V_1X) && (DstrFileVer.Equals(CstrVer110) == true))           //ファイルバージョンが「SG_V110」かつ SensorSystemが 1.0.x, 1.1.? の場合
                { DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR; }


                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // CRC offset 543 = 7 + 536. The data block starts at offset 7.
                    Array.Copy(DbyWholeData, CiFileVerSize + CiDataSize, DbyCRC, 0, DbyCRC.Length);
                    DuiCRC = BitConverter.ToUInt32(DbyCRC, 0);
                    Array.Copy(DbyWholeData, CiFileVerSize, DbyData, 0, DbyData.Length);
                    if (!CheckCRC(DbyData, DuiCRC))
                    { DeErrCode = EErrorCode.SETTING_PARAM_CRC_ERROR; }         //CRC値が異常の場合
                }

                //ファイルバージョンが「SG_V100」の場合
                if ((DeErrCode == EErrorCode.NORMAL) && (DstrFileVer.Equals(CstrVer100) == true))
                {

                    // Only SG_V100 content must pass CheckV100ByteData. SG_V110 content is loaded
                    // without those limits. The check runs on a converted copy, so DbyData stays
                    // raw until the conversion below.
                    byte[] DbyChgData = new byte[CiDataSize];
                    for (DiIdx = 0; DiIdx < DbyData.Length; DiIdx++)
                    { DbyChgData[DiIdx] = WriteDatatoParam(DbyData[DiIdx]); }
                    //上記設定値のチェック（新規に追加した部分のうち、取込不可な範囲であれば探知ファイル異常とする）
                    if (!CheckV100ByteData(DbyChgData, DiTarget))
                    { DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR; }
                }

                int BeginIdx = 0;

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // Digit values become hex characters in place, as in LoadFile_V10x.
                    for (DiIdx = 0; DiIdx < DbyData.Length; DiIdx++)
                    { DbyData[DiIdx] = WriteDatatoParam(DbyData[DiIdx]); }
                    // Off-line the file's basic block replaces the target's; on-line it is only
                    // compared with the connected sensor's data.
                    if (DbIsOffline)
                    {
                        DbyLoadData = new byte[24];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetSensorBasic(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                    }
                    else
                    {
                        CSensorBasic DclSensorBasicWork = new CSensorBasic(0);
                        DbyLoadData = new byte[24];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        string DstrWork = Encoding.ASCII.GetString(DbyLoadData);
                        DclSensorBasicWork.RefreshData(DstrWork);
                        DeErrCode = IsOpenableFile_WithConnectedSensor(DclSensorBasicWork, ref DclSettingParameter, DiTarget);
                    }

                    // Same field order and widths as LoadFile_V10x, with file offsets 3 lower
                    // because the tag is 7 bytes.
                    if (DeErrCode == EErrorCode.NORMAL)
                    {
                        //Power OnからBeam Blocking Detection開始までの経過時間
                        BeginIdx += 24;
                        // Data offset 24 (file offset 31), 8 characters, per-channel.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPowerOnTime(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPowerOnTime[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //ミューティング設定
                        BeginIdx += 8;
                        // Data offset 32, 64 characters, per-channel.
                        DbyLoadData = new byte[64];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetMutZone(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrMutZone[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 1
                        BeginIdx += 64;
                        // Data offsets 96, 112 and 128: fixed blanking blocks 0 to 2, 16
                        // characters each.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking0[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 2
                        BeginIdx += 16;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_1(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking1[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 3
                        BeginIdx += 16;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_2(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking2[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Floating Blanking Setting - 1
                        BeginIdx += 16;
                        // Data offset 144. Floating blanking blocks 1 to 3 are not stored in this
                        // format.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFltBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFltBlanking0[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Warning Zone Function Setting
                        BeginIdx += 16;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetWarningZoneFunc(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrWarningZoneFunc[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Specified Beam Setting
                        BeginIdx += 8;
                        // Data offset 168, 72 characters, the last per-channel block.
                        DbyLoadData = new byte[72];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetSpecifiedBeamSetting(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrSpecifiedBeamSetting[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Interlock
                        BeginIdx += 72;
                        // Data offset 240. From here on the blocks are shared across channels.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetInterlockSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrInterlockSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Pre Reset機能
                        BeginIdx += 16;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPreReset().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPreReset = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //PSDI機能
                        BeginIdx += 8;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPsdiFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPsdiFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //EDM
                        BeginIdx += 8;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEDMSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEDMSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Load Open/Close Cnt
                        BeginIdx += 16;
                        // Data offset 288, 8 characters.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetLoadOpenCloseCnt().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrLoadOpenCloseCnt = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Operating Range
                        BeginIdx += 8;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetOperatingRange().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrOperatingRange = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Muting機能
                        BeginIdx += 32;
                        // Data offset 328, 56 characters.
                        DbyLoadData = new byte[56];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetMutFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrMutFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //補助出力（投光器依存）
                        BeginIdx += 56;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetAuxiliaryOutput().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrAuxiliaryOutput = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（レッド点灯時）（投光器依存）
                        BeginIdx += 32;
                        // Data offsets 416, 448 and 480: red, orange and green end cap lamp
                        // blocks.
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampRed = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（オレンジ点灯時）（投光器依存）
                        BeginIdx += 32;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampOrange = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（グリーン点灯時）（投光器依存）
                        BeginIdx += 32;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampGreen = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking有効ビーム設定
                        BeginIdx += 32;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlankingFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlankingFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Floating Blanking機能設定
                        BeginIdx += 8;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFltBlankingFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFltBlankingFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Response Time選択設定
                        BeginIdx += 8;
                        // Data offset 528, the last field of the 536-byte block.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetResponseTimeSelectionSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        // After this, only CIFUData's PNP/NPN text is set to eight '0' characters.
                        // Unlike LoadFile_V10x, the PNP/NPN setting in DclSettingParameter is not
                        // refreshed here.
                        CIFUData.DstrResponseTimeSelectionSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Pnp Npn 選択機能
                        CIFUData.DstrPnpNpnFunc = "00000000";
                    }
                }
                DclFileStream.Close();
            }
            catch
            {
                // 設定ファイルのエラーがあった場合
                DeErrCode = EErrorCode.SETTING_PARAM_READ_FILE_ERROR;
                // Fields copied before an exception stay in both stores.
                DclFileStream.Close();
            }

            // エラー状態じゃないかを確認。
            return DeErrCode;
        }

        /// <summary>
        /// ファイルから、パスからファイルを取得する
        /// </summary>
        /// <param name="DstrFilePath">ファイルのフルパス</param>
        /// <param name="DiTarget">取得したパラメータのTarget Sensor</param>
        /// <param name="DclSettingParameter">取得した設定パラメータデータを格納する。</param>
        /// <param name="DbIsOffline">Off-lineモードで操作しているかどうか</param>
        /// <param name="DeSysVer">SG Systemのバージョン。>><p/>
        /// Sensor側のバージョンを確認し、<p/>
        /// SG System ver 1.0.x ver 1.1.x に対して、<p/>
        /// SG System ver 3.0.0 で保存した設定パラメータファイルの開け方を変更する</param>
        /// <returns>
        /// [EErrorCode.NORMAL]  = 正常時<p/>
        /// [上記以外]  = 異常時
        /// </returns>
        public EErrorCode LoadFile_V12x(string DstrFilePath, int DiTarget, ref CSettingParameter DclSettingParameter, bool DbIsOffline, ESensorSysVer DeSysVer)
        {
            // Reads SG_V120 files: 7-byte tag, 544 data bytes including the PNP/NPN block, and the
            // CRC at offset 551. The CheckV100ByteData limits do not apply, and DeSysVer plays no
            // part in accepting the file.
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            // 555 bytes = 7 + 544 + 4.
            byte[] DbyWholeData = new byte[CiFileVerSize + CiDataSizeV12x + CiCRCSize];
            byte[] DbyFileVer = new byte[CiFileVerSize];
            byte[] DbyData = new byte[CiDataSizeV12x];
            byte[] DbyCRC = new byte[CiCRCSize];
            uint DuiCRC;
            byte[] DbyLoadData;
            int DiIdx;

            string DstrExtention;

            //拡張子の確認
            FileInfo DclFileInfo = new FileInfo(DstrFilePath);
            DstrExtention = DclFileInfo.Extension;
            if (DstrExtention.Equals(".sdm2") == false)
            {
                DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR;
                return DeErrCode;
            }

            //指定ファイルを開く
            FileStream DclFileStream = new FileStream(DstrFilePath, FileMode.Open, FileAccess.Read);
            BinaryReader DclReader = new BinaryReader(DclFileStream);	// １バイトずつの読み込みはこちらを使うと良い
            try
            {
                //データの読み込み
                int FileSize = (int)DclFileStream.Length;
                // For a short file the missing bytes stay zero and are covered by the CRC check.
                DclReader.Read(DbyWholeData, 0, CiFileVerSize + CiDataSizeV12x + CiCRCSize);
                Array.Copy(DbyWholeData, 0, DbyFileVer, 0, DbyFileVer.Length);
                string DstrFileVer = Encoding.ASCII.GetString(DbyFileVer);
                // SG_V100 and SG_V110 files are refused here; they must go through LoadFile_V11x.
                if (DstrFileVer.Equals(CstrVer120) == false)            //ファイルのバージョンが「SG_V120」ではない場合
                { DeErrCode = EErrorCode.SETTING_PARAM_VER_ERROR; }

                if (DeErrCode == EErrorCode.NORMAL)
                {
                    // CRC offset 551 = 7 + 544.
                    Array.Copy(DbyWholeData, CiFileVerSize + CiDataSizeV12x, DbyCRC, 0, DbyCRC.Length);
                    DuiCRC = BitConverter.ToUInt32(DbyCRC, 0);
                    Array.Copy(DbyWholeData, CiFileVerSize, DbyData, 0, DbyData.Length);
                    if (!CheckCRC(DbyData, DuiCRC))
                    { DeErrCode = EErrorCode.SETTING_PARAM_CRC_ERROR; }         //CRC値が異常の場合
                }
                int BeginIdx = 0;

                if (DeErrCode == EErrorCode.NORMAL)
                {

                    // Digit values become hex characters in place, e.g. 10 becomes 'A'.
                    for (DiIdx = 0; DiIdx < DbyData.Length; DiIdx++)
                    { DbyData[DiIdx] = WriteDatatoParam(DbyData[DiIdx]); }
                    // The same off-line replace versus on-line compare of the basic block as in
                    // the other loaders.
                    if (DbIsOffline)
                    {
                        DbyLoadData = new byte[24];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetSensorBasic(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                    }
                    else
                    {
                        CSensorBasic DclSensorBasicWork = new CSensorBasic(0);
                        DbyLoadData = new byte[24];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        string DstrWork = Encoding.ASCII.GetString(DbyLoadData);
                        DclSensorBasicWork.RefreshData(DstrWork);
                        DeErrCode = IsOpenableFile_WithConnectedSensor(DclSensorBasicWork, ref DclSettingParameter, DiTarget);
                    }

                    // The first 536 data bytes use the same order and widths as LoadFile_V11x.
                    if (DeErrCode == EErrorCode.NORMAL)
                    {
                        //Power OnからBeam Blocking Detection開始までの経過時間
                        BeginIdx += 24;
                        // Data offset 24 (file offset 31), 8 characters, per-channel.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPowerOnTime(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPowerOnTime[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //ミューティング設定
                        BeginIdx += 8;
                        // Data offset 32, 64 characters, per-channel.
                        DbyLoadData = new byte[64];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetMutZone(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrMutZone[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 1
                        BeginIdx += 64;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking0[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 2
                        BeginIdx += 16;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_1(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking1[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking Setting - 3
                        BeginIdx += 16;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlanking_2(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlanking2[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Floating Blanking Setting - 1
                        BeginIdx += 16;
                        // Data offset 144, floating blanking block 0 only.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFltBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFltBlanking0[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Warning Zone Function Setting
                        BeginIdx += 16;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetWarningZoneFunc(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrWarningZoneFunc[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Specified Beam Setting
                        BeginIdx += 8;
                        // Data offset 168, 72 characters, the last per-channel block.
                        DbyLoadData = new byte[72];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetSpecifiedBeamSetting(DiTarget).RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrSpecifiedBeamSetting[DiTarget] = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Interlock
                        BeginIdx += 72;
                        // Data offset 240, the first shared block.
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetInterlockSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrInterlockSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Pre Reset機能
                        BeginIdx += 16;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPreReset().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPreReset = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //PSDI機能
                        BeginIdx += 8;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPsdiFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPsdiFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //EDM
                        BeginIdx += 8;
                        DbyLoadData = new byte[16];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEDMSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEDMSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Load Open/Close Cnt
                        BeginIdx += 16;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetLoadOpenCloseCnt().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrLoadOpenCloseCnt = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Operating Range
                        BeginIdx += 8;
                        // Data offset 296, 32 characters.
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetOperatingRange().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrOperatingRange = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Muting機能
                        BeginIdx += 32;
                        DbyLoadData = new byte[56];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetMutFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrMutFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //補助出力（投光器依存）
                        BeginIdx += 56;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetAuxiliaryOutput().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrAuxiliaryOutput = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（レッド点灯時）（投光器依存）
                        BeginIdx += 32;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampRed = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（オレンジ点灯時）（投光器依存）
                        BeginIdx += 32;
                        // Data offset 448, the orange end cap lamp block.
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampOrange = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //エンドキャップランプ設定（グリーン点灯時）（投光器依存）
                        BeginIdx += 32;
                        DbyLoadData = new byte[32];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrEndCapLampGreen = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Fixed Blanking有効ビーム設定
                        BeginIdx += 32;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFixBlankingFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFixBlankingFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Floating Blanking機能設定
                        BeginIdx += 8;
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetFltBlankingFunc().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrFltBlankingFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Response Time選択設定
                        BeginIdx += 8;
                        // Data offset 528, 8 characters.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetResponseTimeSelectionSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrResponseTimeSelectionSetting = string.Copy(Encoding.ASCII.GetString(DbyLoadData));

                        //Pnp Npn 選択機能
                        BeginIdx += 8;
                        // Data offset 536, 8 characters: the PNP/NPN block that only this layout
                        // carries, loaded into both stores.
                        DbyLoadData = new byte[8];
                        Array.Copy(DbyData, BeginIdx, DbyLoadData, 0, DbyLoadData.Length);
                        DclSettingParameter.GetPnpNpnSelectionSetting().RefreshData(Encoding.ASCII.GetString(DbyLoadData));
                        CIFUData.DstrPnpNpnFunc = string.Copy(Encoding.ASCII.GetString(DbyLoadData));
                    }
                }
                DclFileStream.Close();
            }
            catch
            {
                // 設定ファイルのエラーがあった場合
                DeErrCode = EErrorCode.SETTING_PARAM_READ_FILE_ERROR;
                // Fields copied before an exception stay in both stores.
                DclFileStream.Close();
            }

            // エラー状態じゃないかを確認。
            return DeErrCode;
        }



        #endregion

        /// <summary>
        /// Compares the basic block parsed from a file with the target channel's basic block
        /// already held in DclSettingParameter. Sensor form, beam count, pitch and sensor special
        /// are compared in that order. The first difference gives SETTING_PARAM_SENSOR_BASIC_ERROR
        /// and later comparisons are skipped. Nothing is written to DclSettingParameter here.
        /// </summary>
        private EErrorCode IsOpenableFile_WithConnectedSensor(CSensorBasic DclSensorBasic, ref CSettingParameter DclSettingParameter, int DiTarget)
        {
            EErrorCode eErrCode = EErrorCode.NORMAL;

            if (DclSensorBasic.GetSensorForm() != DclSettingParameter.GetSensorBasic(DiTarget).GetSensorForm())
            {
                eErrCode = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
            }
            if (eErrCode == EErrorCode.NORMAL && (DclSensorBasic.GetBeamsNum() != DclSettingParameter.GetSensorBasic(DiTarget).GetBeamsNum()))
            {
                eErrCode = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
            }
            if (eErrCode == EErrorCode.NORMAL && (DclSensorBasic.DePitch != DclSettingParameter.GetSensorBasic(DiTarget).GetPitch()))
            {
                eErrCode = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
            }
            if (eErrCode == EErrorCode.NORMAL && (DclSensorBasic.DeSensorSpecial != DclSettingParameter.GetSensorBasic(DiTarget).GetSensorSpecial()))
            {
                eErrCode = EErrorCode.SETTING_PARAM_SENSOR_BASIC_ERROR;
            }
            

            return eErrCode;
        }

        // 設定パラメータファイルの保存
        public EErrorCode SaveFile(string DstrFilePath, CSettingParameter DclParam, int DiChannel, ESensorVer DeTargetVer, ESensorSysVer DeSysVer)
        {
            // Writes one channel as tag, digit values and CRC. FileMode.Create creates the file or
            // empties an existing one. Any exception, including one raised while creating the
            // file, is returned as SETTING_PARAM_WRITE_FILE_ERROR.
            EErrorCode DeErrCode = EErrorCode.NORMAL;
            FileStream DclFileStream = null;

            try
            {
                // 書き込むファイルを作る
                DclFileStream = new FileStream(DstrFilePath, FileMode.Create, FileAccess.Write);
                BinaryWriter DclWriter = new BinaryWriter(DclFileStream);

                // データの書き込み
                if (DeTargetVer == ESensorVer.V_11X)
                {
                    // For a V_11X sensor on a V_1X system, the floating blanking disable-monitor
                    // limit time is reset to its initial text on the caller's DclParam itself. The
                    // change stays after the call and is part of the written data.
                    if (DeSysVer == ESensorSysVer.V_1X)
                    {
                        // Ver11x かつ　SG Sysytem 10x で保存をする場合は、Fltblankingの機能は排除する
                        DclParam.GetFltBlankingFunc().SetDisableBlankingMonLimTime(CFltBlanking.CstrInitDisableBlankingMonLimTime);
                    }
                }
                byte[] DbyVersion;
                // RR sensors get SG_V120. Other sensors get SG_V100 when CheckV100Data accepts the
                // content, otherwise SG_V110. SaveFile does not write the 10-byte F3SG_V1.00 tag.
                if (CMainWindowViewModel.IsRRSensor(DiChannel) == false)
                {
                    if (CheckV100Data(DclParam, DiChannel))
                    {
                        DbyVersion = Encoding.ASCII.GetBytes(CstrVer100);           //ファイルバージョンの読み込み
                    }
                    else
                    {
                        DbyVersion = Encoding.ASCII.GetBytes(CstrVer110);           //ファイルバージョンの読み込み
                    }
                }
                else
                {
                    DbyVersion = Encoding.ASCII.GetBytes(CstrVer120);           //ファイルバージョンの読み込み
                }

                // GetFileDataByte uses the same IsRRSensor test, so the PNP/NPN block is present
                // only when the tag is SG_V120, which is what LoadFile_V12x expects.
                byte[] DbyDataWork = GetFileDataByte(DclParam, DiChannel);        //ファイルバージョン以下の設定値分の格納領域

                int DiIdx;
                for (DiIdx = 0; DiIdx < DbyDataWork.Length; DiIdx++)
                {
                    // Each hex character becomes its digit value, e.g. 'C' (0x43) becomes 12 and
                    // '7' becomes 7. Any other character, including lowercase a to f, is written
                    // as 0 and is read back as '0'.
                    DbyDataWork[DiIdx] = ParamtoWriteData(DbyDataWork[DiIdx]);
                }
                byte[] DbyCRC = new byte[4];                        //設定値分からのCRC値の格納領域
                // The CRC covers the converted digit values, not the ASCII text, so it matches
                // what the loaders' CheckCRC recomputes from the file.
                uint DuiData = CCRC32.GetCRC32(DbyDataWork);
                // Low byte first: a CRC of 0x12345678 is written as bytes 78 56 34 12.
                DbyCRC[0] = (byte)(DuiData & 0xFF);
                DbyCRC[1] = (byte)((DuiData >> 8) & 0xFF);
                DbyCRC[2] = (byte)((DuiData >> 16) & 0xFF);
                DbyCRC[3] = (byte)((DuiData >> 24) & 0xFF);

                // Example: a non-RR save of 536 characters produces 7 + 536 + 4 = 547 bytes.
                byte[] DbyData = new byte[DbyVersion.Length + DbyDataWork.Length + DbyCRC.Length];

                // 保存ファイルにデータを格納
                Array.Copy(DbyVersion, 0, DbyData, 0, DbyVersion.Length);
                Array.Copy(DbyDataWork, 0, DbyData, DbyVersion.Length, DbyDataWork.Length);
                Array.Copy(DbyCRC, 0, DbyData, DbyVersion.Length + DbyDataWork.Length, DbyCRC.Length);

                // ファイルの保存
                DclWriter.Write(DbyData, 0, DbyData.Length);

                // Closing the writer also closes the stream, so the stream's Close that follows
                // has no further effect.
                DclWriter.Close();
                DclFileStream.Close();

            }
            catch (Exception)
            {
                // 設定ファイルの保存にエラーがあった場合
                DeErrCode = EErrorCode.SETTING_PARAM_WRITE_FILE_ERROR;
                // The stream is still null when FileStream creation threw. A failure while closing
                // is discarded so the caller sees the write error code.
                if (DclFileStream != null)
                {
                    try { DclFileStream.Close(); }
                    catch (IOException) { }
                }
            }
            return DeErrCode;
        }

        /// <summary>
        /// Builds the ASCII text whose CRC SaveCRCforReadWrite stores and CheckCRCforWrite
        /// compares. It reads CIFUData for channel DiInChannel, not a CSettingParameter. Unlike the
        /// file layout it includes all four floating blanking blocks, and no digit conversion is
        /// done before the CRC.
        /// </summary>
        private byte[] GetSettingParameterByte(CSensorBasic DclSensorBasic, int DiInChannel)
        {
            string DstrSavingData = DclSensorBasic.GetDataText();
            // The per-channel blocks are indexed by DiInChannel. The shared blocks from
            // DstrInterlockSetting on are the same for every channel, so a change to one of them
            // alters the CRC of every channel.
            DstrSavingData += CIFUData.DstrPowerOnTime[DiInChannel];
            DstrSavingData += CIFUData.DstrMutZone[DiInChannel];
            DstrSavingData += CIFUData.DstrFixBlanking0[DiInChannel];
            DstrSavingData += CIFUData.DstrFixBlanking1[DiInChannel];
            DstrSavingData += CIFUData.DstrFixBlanking2[DiInChannel];
            DstrSavingData += CIFUData.DstrFltBlanking0[DiInChannel];
            DstrSavingData += CIFUData.DstrFltBlanking1[DiInChannel];
            DstrSavingData += CIFUData.DstrFltBlanking2[DiInChannel];
            DstrSavingData += CIFUData.DstrFltBlanking3[DiInChannel];
            DstrSavingData += CIFUData.DstrWarningZoneFunc[DiInChannel];
            DstrSavingData += CIFUData.DstrSpecifiedBeamSetting[DiInChannel];
            DstrSavingData += CIFUData.DstrInterlockSetting;
            DstrSavingData += CIFUData.DstrPreReset;
            DstrSavingData += CIFUData.DstrPsdiFunc;
            DstrSavingData += CIFUData.DstrEDMSetting;
            DstrSavingData += CIFUData.DstrLoadOpenCloseCnt;
            DstrSavingData += CIFUData.DstrOperatingRange;
            DstrSavingData += CIFUData.DstrMutFunc;
            DstrSavingData += CIFUData.DstrAuxiliaryOutput;
            DstrSavingData += CIFUData.DstrEndCapLampRed;
            DstrSavingData += CIFUData.DstrEndCapLampOrange;
            DstrSavingData += CIFUData.DstrEndCapLampGreen;
            DstrSavingData += CIFUData.DstrFixBlankingFunc;

            DstrSavingData += CIFUData.DstrFltBlankingFunc;
            DstrSavingData += CIFUData.DstrResponseTimeSelectionSetting;
            // The PNP/NPN text is appended only when the given basic block is RR_STANDARD, the
            // same test HoldNewData makes on channel 0.
            if (DclSensorBasic.DeSensorSpecial == ESensorSpecial.RR_STANDARD)
            {
                DstrSavingData += CIFUData.DstrPnpNpnFunc;
            }

            // Encoding.ASCII replaces any non-ASCII character with '?', so the CRC covers exactly
            // these bytes.
            byte[] byData = Encoding.ASCII.GetBytes(DstrSavingData);
                
            return byData;
        }

        private byte[] GetFileDataByte(CSettingParameter DclParam, int DiInChannel)
        {
            // Concatenates the parameter object's text in exactly the order the loaders read it
            // back: 23 blocks from the sensor basic block to response time, 536 characters when
            // each has the width the loaders expect.
            string DstrSavingData = DclParam.GetSensorBasic(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetPowerOnTime(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetMutZone(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetFixBlanking_0(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetFixBlanking_1(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetFixBlanking_2(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetFltBlanking_0(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetWarningZoneFunc(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetSpecifiedBeamSetting(DiInChannel).GetDataText();
            DstrSavingData += DclParam.GetInterlockSetting().GetDataText();
            DstrSavingData += DclParam.GetPreReset().GetDataText();
            DstrSavingData += DclParam.GetPsdiFunc().GetDataText();
            DstrSavingData += DclParam.GetEDMSetting().GetDataText();
            DstrSavingData += DclParam.GetLoadOpenCloseCnt().GetDataText();
            DstrSavingData += DclParam.GetOperatingRange().GetDataText();
            DstrSavingData += DclParam.GetMutFunc().GetDataText();
            DstrSavingData += DclParam.GetAuxiliaryOutput().GetDataText();
            DstrSavingData += DclParam.GetEndCapLampInfo().GetEndCapLampRed().GetDataText();
            DstrSavingData += DclParam.GetEndCapLampInfo().GetEndCapLampOrange().GetDataText();
            DstrSavingData += DclParam.GetEndCapLampInfo().GetEndCapLampGreen().GetDataText();
            DstrSavingData += DclParam.GetFixBlankingFunc().GetDataText();
            DstrSavingData += DclParam.GetFltBlankingFunc().GetDataText();
            DstrSavingData += DclParam.GetResponseTimeSelectionSetting().GetDataText();

            // Decided by the view model's RR test for the channel, not by the basic block's
            // DeSensorSpecial as in GetSettingParameterByte. This keeps the data length in step
            // with the SG_V120 tag chosen in SaveFile.
            if (CMainWindowViewModel.IsRRSensor(DiInChannel) == true)
            {
                DstrSavingData += DclParam.GetPnpNpnSelectionSetting().GetDataText();
            }



            byte[] byData = Encoding.ASCII.GetBytes(DstrSavingData);

            return byData;
        }


        /// <summary>
        /// 設定パラメータデータと、設定パラメータのCRCが一致しているかを確認する。
        /// </summary>
        /// <returns>
        /// [true]　= 取得データで算出したCRCと、本体側で格納していたCRCが一致<p/>
        /// [false] = 取得データで算出したCRCと、本体側で格納していたCRCが不一致
        /// </returns>
        private bool CheckCRC(byte[] DbyData, uint DuiCRC)
        {
            // Recomputes the CRC-32 of the given bytes with CCRC32 and returns true only on an
            // exact match. It is used both for file data, as digit values, and for CIFUData text,
            // as ASCII.
            bool bFunction = false;
            uint DuiData = CCRC32.GetCRC32(DbyData);
            if (DuiCRC == DuiData)
            {
                bFunction = true;
            }
            return bFunction;
        }


        /// <summary>
        /// 設定パラメータを読み込んだときに、設定パラメータデータから CRC を算出し格納しておく
        /// </summary>
        /// <param name="DbyData">取得データ</param>
        /// <param name="DiSettingTarget">CRCを取得しているSensor</param>
        private void SaveCRC(byte[] DbyData, int DiSettingTarget)
        {
            // Replaces the CRC in slot DiSettingTarget. The array has three slots, so only indexes
            // 0 to 2 are valid.
            uint DuiData = CCRC32.GetCRC32(DbyData);
            this.DuiStoredCRC[DiSettingTarget] = DuiData;
        }


        /// <summary>
        /// 対象Ch分のすべてのパラメータが、新規パラメータとして受け付けへきれない内容ではないことを確認する
        /// </summary>
        /// <param name="DclSettingParam">確認する設定パラメータ</param>
        /// <param name="DiTarget">対象のSensor</param>
        /// <returns>
        /// [true]　= 新規パラメータとして受け付け可能<p/>
        /// [false] = 新規パラメータとして受け付け不可（設定変更によって打ち弾かれるパラメータが存在）
        /// </returns>
       private bool CheckV100Data(CSettingParameter DclSettingParam, int DiTarget)
        {
            // Returns true only when the content fits SG_V100. The floating blanking
            // lockout-disabled-by-writing flag must be off, and neither the load open/close count
            // threshold nor the power-on time threshold may be the text "0". Each of the three
            // fixed blanking blocks must also have equal upper and lower allowed-beam settings.
            // The checks run in that order and stop at the first failure.
            bool bFunction = true;

            // Checked first; when set, none of the remaining checks run.
            bool bCoustomerLocked = DclSettingParam.GetFltBlankingFunc().GetLockoutDisabledByWriting();
            if (bCoustomerLocked == true)
            {
                bFunction = false;
            }

            if (bFunction == true)
            {
                string DstrThreshold = DclSettingParam.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold();
                // An exact string comparison with "0", so only that one-character text fails.
                if (DstrThreshold.Equals("0"))
                { bFunction = false; }
            }

            if (bFunction == true)
            {
                // The power-on time threshold is per-channel, so DiTarget picks which channel is
                // tested.
                string DstrThreshold = DclSettingParam.GetPowerOnTime(DiTarget).GetPowerOnTimeThreshold();
                if (DstrThreshold.Equals("0"))
                { bFunction = false; }
            }

            if (bFunction == true)
            {
                // Example: if fixed blanking block 0 has different upper and lower settings, the
                // result is false. SaveFile then writes SG_V110, and a file tagged SG_V100 with
                // that content is refused on load.
                EAllowBeamSetting DU_FixUpper = DclSettingParam.GetFixBlanking_0(DiTarget).GetUpperLvAllowBeamSetting();
                EAllowBeamSetting DU_FixLower = DclSettingParam.GetFixBlanking_0(DiTarget).GetLowerLvAllowBeamSetting();
                if (DU_FixUpper != DU_FixLower)
                { bFunction = false; }
            }

            if (bFunction == true)
            {
                EAllowBeamSetting DU_FixUpper = DclSettingParam.GetFixBlanking_1(DiTarget).GetUpperLvAllowBeamSetting();
                EAllowBeamSetting DU_FixLower = DclSettingParam.GetFixBlanking_1(DiTarget).GetLowerLvAllowBeamSetting();
                if (DU_FixUpper != DU_FixLower)
                { bFunction = false; }
            }

            if (bFunction == true)
            {
                EAllowBeamSetting DU_FixUpper = DclSettingParam.GetFixBlanking_2(DiTarget).GetUpperLvAllowBeamSetting();
                EAllowBeamSetting DU_FixLower = DclSettingParam.GetFixBlanking_2(DiTarget).GetLowerLvAllowBeamSetting();
                if (DU_FixUpper != DU_FixLower)
                { bFunction = false; }
            }


            // SaveFile uses this result to pick the tag. CheckV100ByteData uses it to reject
            // SG_V100 and F3SG_V1.00 files.
            return bFunction;
        }

        private bool CheckV100ByteData(byte[] DbyData, int DiTarget)
        {
            // Parses converted ASCII data into a fresh CSettingParameter with the loaders'
            // offsets, then returns CheckV100Data's verdict. DbyData must already hold hex
            // characters, not digit values, and must be at least 536 bytes long. The PNP/NPN block
            // is not read.
            bool bFunction;

            // Starts at 0, and the first step moves it to 24, so the sensor basic block is
            // skipped.
            int iBeginingIdx = 0;
            byte[] bData;
            // A separate object, so the check leaves the caller's parameters and CIFUData
            // untouched.
            CSettingParameter clsSettingParamWork = new CSettingParameter();


            //Power OnからBeam Blocking Detection開始までの経過時間・閾値
            iBeginingIdx += 24;
            // Data offset 24, 8 characters: holds the power-on time threshold tested by
            // CheckV100Data.
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetPowerOnTime(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));


            //ミューティング設定
            iBeginingIdx += 8;
            bData = new byte[64];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetMutZone(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));

            //Fixed Blanking Setting - 1
            iBeginingIdx += 64;
            // Data offsets 96, 112 and 128: the fixed blanking blocks whose upper and lower
            // settings are compared.
            bData = new byte[16];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetFixBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));


            //Fixed Blanking Setting - 2
            iBeginingIdx += 16;
            bData = new byte[16];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetFixBlanking_1(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));


            //Fixed Blanking Setting - 3
            iBeginingIdx += 16;
            bData = new byte[16];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetFixBlanking_2(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));

            //Floating Blanking Setting - 1
            iBeginingIdx += 16;
            bData = new byte[16];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetFltBlanking_0(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));

            //Warning Zone Function Setting
            iBeginingIdx += 16;
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetWarningZoneFunc(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));

            //Specified Beam Setting
            iBeginingIdx += 8;
            // Data offset 168, 72 characters. It is parsed only to keep the later offsets in step.
            bData = new byte[72];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetSpecifiedBeamSetting(DiTarget).RefreshData(Encoding.ASCII.GetString(bData));

            //Interlock
            iBeginingIdx += 72;

            bData = new byte[16];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetInterlockSetting().RefreshData(Encoding.ASCII.GetString(bData));

            //Pre Reset機能
            iBeginingIdx += 16;
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetPreReset().RefreshData(Encoding.ASCII.GetString(bData));

            //PSDI機能
            iBeginingIdx += 8;
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetPsdiFunc().RefreshData(Encoding.ASCII.GetString(bData));

            //EDM
            iBeginingIdx += 8;
            bData = new byte[16];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetEDMSetting().RefreshData(Encoding.ASCII.GetString(bData));

            //Load Open/Close Cnt
            iBeginingIdx += 16;
            // Data offset 288, 8 characters: holds the load open/close count threshold.
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetLoadOpenCloseCnt().RefreshData(Encoding.ASCII.GetString(bData));

            //Operating Range
            iBeginingIdx += 8;
            bData = new byte[32];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetOperatingRange().RefreshData(Encoding.ASCII.GetString(bData));

            //Muting機能
            iBeginingIdx += 32;
            bData = new byte[56];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetMutFunc().RefreshData(Encoding.ASCII.GetString(bData));

            //補助出力（投光器依存）
            iBeginingIdx += 56;
            bData = new byte[32];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetAuxiliaryOutput().RefreshData(Encoding.ASCII.GetString(bData));

            //エンドキャップランプ設定（レッド点灯時）（投光器依存）
            iBeginingIdx += 32;
            bData = new byte[32];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetEndCapLampInfo().GetEndCapLampRed().RefreshData(Encoding.ASCII.GetString(bData));

            //エンドキャップランプ設定（オレンジ点灯時）（投光器依存）
            iBeginingIdx += 32;
            bData = new byte[32];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetEndCapLampInfo().GetEndCapLampOrange().RefreshData(Encoding.ASCII.GetString(bData));

            //エンドキャップランプ設定（グリーン点灯時）（投光器依存）
            iBeginingIdx += 32;
            bData = new byte[32];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetEndCapLampInfo().GetEndCapLampGreen().RefreshData(Encoding.ASCII.GetString(bData));

            //Fixed Blanking有効ビーム設定
            iBeginingIdx += 32;
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetFixBlankingFunc().RefreshData(Encoding.ASCII.GetString(bData));

            //Floating Blanking機能設定
            iBeginingIdx += 8;
            // Data offset 520, 8 characters: holds the lockout-disabled-by-writing flag.
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetFltBlankingFunc().RefreshData(Encoding.ASCII.GetString(bData));

            //Response Time選択設定
            iBeginingIdx += 8;
            bData = new byte[8];
            Array.Copy(DbyData, iBeginingIdx, bData, 0, bData.Length);
            clsSettingParamWork.GetResponseTimeSelectionSetting().RefreshData(Encoding.ASCII.GetString(bData));

            // Every block is parsed with the loaders' offsets, though CheckV100Data reads only the
            // floating blanking function, load open/close count, power-on time and fixed blanking
            // 0 to 2.
            bFunction = CheckV100Data(clsSettingParamWork,DiTarget);

            return bFunction;
        }




        // ファイルに保存するデータをファイル用に変換する
        private byte ParamtoWriteData(byte param)
        {
            // '0' to '9' (0x30 to 0x39) give 0 to 9, and 'A' to 'F' (0x41 to 0x46) give 10 to 15.
            // Anything else gives 0. Example: 'E' (0x45) gives 0x45 - 0x41 + 10 = 14.
            if (0x30 <= param && param <= 0x39) { param = (byte)(param - '0'); }
            else if (0x41 <= param && param <= 0x46) { param = (byte)(param - 'A' + 10); }
            else { param = 0; }
            return param;
        }

        // ファイルで読みこんだデータをSGで認識できるように変更する
        private byte WriteDatatoParam(byte data)
            {
            // Maps digit values back to characters: 0 to 9 give '0' to '9', and 10 to 16 map from
            // 'A' onward. Example: 14 gives 14 + 0x41 - 10 = 0x45, 'E'. Any larger value becomes
            // byte 0 in the parameter text.
            if (0 <= data && data <= 9) { data = (byte)(data + '0'); }
            else if (10 <= data && data <= 16) { data = (byte)(data + 'A' - 10); }
            else { data = 0; }
            return data;
        }
    }
}

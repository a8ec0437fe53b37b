/*
 * Holds the basic identification data of one sensor receiver channel and converts it to and from a
 * hexadecimal text record. RefreshData walks the record from left to right, advancing an index by
 * the field widths defined in CDataAddrress. Its private helpers set the enum fields and, for
 * pitch, special and model, also keep the raw text they read. GetDataText rebuilds a record in the
 * same field order and falls back on those raw strings where an enum has no fixed code, so a
 * record that is parsed and then rebuilt keeps codes the enums do not name. The two 16-bit
 * software values are carried with their low byte first.
 */
using SDManager2.Common.Setting;
using System;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// Values live in public fields and are also reachable through Get/Set pairs; nothing here
    /// checks what is assigned.
    /// </summary>
    public class CSensorBasic : CDataAddrress
    {
        /// <summary>
        /// 受光器チャネル番号
        /// </summary>
        public int DiChannel;

        /// <summary>
        /// 形式
        /// </summary>
        public ESensorForm DeSensorForm;

        /// <summary>
        /// ビーム数
        /// </summary>
        public int DiBeamsNum;

        /// <summary>
        /// ピッチ
        /// </summary>
        public ESensorPitch DePitch;
        /// <summary>
        /// Raw pitch code from the last parsed record. GetDataText writes it only when DePitch is
        /// none of the three known pitches, and it stays null until RefreshData has run.
        /// </summary>
        public string StrPitch;

        /// <summary>
        /// 特殊・顧客
        /// </summary>
        public ESensorSpecial DeSensorSpecial;
        /// <summary>
        /// Raw special/customer code from the last parsed record. GetDataText always appends this
        /// string, and appending null adds nothing, so an object that was never parsed yields a
        /// record without this field.
        /// </summary>
        public string StrSensorSpecial;

        /// <summary>
        /// 改造記号
        /// </summary>
        public ESensorModel DeSensorModel;
        /// <summary>
        /// Raw modification code from the last parsed record, written by GetDataText whenever
        /// DeSensorModel is not MODEL_0x00.
        /// </summary>
        public string StrSensorModel;

        /// <summary>
        /// ソフトウェアバージョン
        /// </summary>
        public int DiSoftwareVersion;

        /// <summary>
        /// ソフトウェア型番
        /// </summary>
        public int DiSoftwareModel;

        /// <summary>
        ///  パラメータ編集可否
        /// </summary>
        public ESensorParameterEditable DeSensorEditable;

        /// <summary>
        /// The defaults describe a receiver with no parsed data: the 5000 form code, 30mm pitch,
        /// zero beams and zero software values. The Str fields and DeSensorEditable keep their type
        /// defaults until RefreshData runs.
        /// </summary>
        public CSensorBasic(int DiInChannel)
        {
            DiChannel = DiInChannel;
            DeSensorForm = ESensorForm.TYPE4_PNP_OR_NPN_RCV;
            DiBeamsNum = 0;
            DePitch = ESensorPitch.MOS30;
            DeSensorSpecial = ESensorSpecial.STANDARD;
            DeSensorModel = ESensorModel.MODEL_0x00;
            DiSoftwareVersion = 0;
            DiSoftwareModel = 0;
        }

        /// <summary>
        /// Compares channel, form, beam count, pitch, special, model and both software values; the
        /// raw Str fields and DeSensorEditable are left out. Every check runs even after a
        /// mismatch, and a null argument throws inside the try, where the catch turns it into
        /// false.
        /// </summary>
        public bool IsEqual(CSensorBasic DclDataObj)
        {
            bool DbRet = true;

            try
            {
                if (DiChannel != DclDataObj.DiChannel)
                {
                    DbRet = false;
                }

                if (DeSensorForm != DclDataObj.DeSensorForm)
                {
                    DbRet = false;
                }

                if (DiBeamsNum != DclDataObj.DiBeamsNum)
                {
                    DbRet = false;
                }

                if (DePitch != DclDataObj.DePitch)
                {
                    DbRet = false;
                }

                if (DeSensorSpecial != DclDataObj.DeSensorSpecial)
                {
                    DbRet = false;
                }

                if (DeSensorModel != DclDataObj.DeSensorModel)
                {
                    DbRet = false;
                }

                if (DiSoftwareVersion != DclDataObj.DiSoftwareVersion)
                {
                    DbRet = false;
                }

                if (DiSoftwareModel != DclDataObj.DiSoftwareModel)
                {
                    DbRet = false;
                }
            }
            catch
            {
                DbRet = false;
            }

            return DbRet;
        }

        public int GetChannel()
        {
            return DiChannel;
        }
        public void SetChannel(int DiInChannel)
        {
            DiChannel = DiInChannel;
        }
        public ESensorForm GetSensorForm()
        {
            return DeSensorForm;
        }
        public void SetSensorForm(ESensorForm DeInSensorForm)
        {
            DeSensorForm = DeInSensorForm;
        }
        public int GetBeamsNum()
        {
            return DiBeamsNum;
        }
        public void SetBeamsNum(int DiInBeamsNum)
        {
            DiBeamsNum = DiInBeamsNum;
        }
        public ESensorPitch GetPitch()
        {
            return DePitch;
        }
        /// <summary>
        /// Maps the pitch enum to millimetres; OTHER or any unlisted value gives 0.
        /// </summary>
        public int GetPitchInteger()
        {
            int DiPitch = 0;

            if (DePitch == ESensorPitch.MOS14)
            {
                DiPitch = 14;
            }
            else if (DePitch == ESensorPitch.MOS30)
            {
                DiPitch = 30;
            }
            else if (DePitch == ESensorPitch.MOS25)
            {
                DiPitch = 25;
            }
            return DiPitch;
        }
        public void SetPitch(ESensorPitch DeInPitch)
        {
            DePitch = DeInPitch;
        }
        public ESensorSpecial GetSensorSpecial()
        {
            return DeSensorSpecial;
        }
        public void SetSensorSpecial(ESensorSpecial DeInSensorSpecial)
        {
            DeSensorSpecial = DeInSensorSpecial;
        }
        public ESensorModel GetSensorModel()
        {
            return DeSensorModel;
        }
        public void SetSensorModel(ESensorModel DeInSensorModel)
        {
            DeSensorModel = DeInSensorModel;
        }
        public int GetSoftwareVersion()
        {
            return DiSoftwareVersion;
        }
        public void SetSoftwareVersion(int DiInSoftwareVersion)
        {
            DiSoftwareVersion = DiInSoftwareVersion;
        }
        public int GetSoftwareModel()
        {
            return DiSoftwareModel;
        }
        public void SetSoftwareModel(int DiInSoftwareModel)
        {
            DiSoftwareModel = DiInSoftwareModel;
        }

        /// <summary>
        /// Example: with the default form, 16 beams, 30mm pitch, special "00", model MODEL_0x00,
        /// version 0x0102 and model number 0x0304, the parts are "5000", "10", "10", "00", "00",
        /// "0000", "0201" and "0403", concatenated in that order.
        /// </summary>
        public string GetDataText()
        {
            string DstrRet;
            string DstrTemp;

            if (DeSensorForm == ESensorForm.TYPE4_PNP_OR_NPN_RCV)
            {
                // PNP/NPN受光器
                DstrRet = "5000";
            }
            else if (DeSensorForm == ESensorForm.TYPE2_PNP_OR_NPN_RCV)
            {
                // タイプ2受光器
                DstrRet = "5400";
            }
            else
            {
                DstrRet = "FFFF";
            }

            // ビーム数
            DstrRet += DiBeamsNum.ToString("X2");

            // ピッチ
            if (DePitch == ESensorPitch.MOS30)
            {
                // 30mm
                DstrRet += "10";
            }
            else if (DePitch == ESensorPitch.MOS14)
            {
                // 14mm
                DstrRet += "00";
            }
            else if (DePitch == ESensorPitch.MOS25)
            {
                // 25mm
                DstrRet += "18";
            }
            else
            {
                // Unknown pitch codes are written back exactly as they were parsed.
                DstrRet += StrPitch;
            }

            // 特殊・顧客
            DstrRet += StrSensorSpecial;

            // 改番記号
            if (DeSensorModel == ESensorModel.MODEL_0x00)
            {
                DstrRet += "00";
            }
            else
            {
                DstrRet += StrSensorModel;
            }

            // 不使用
            DstrRet += "0000";

            // ソフトウェアバージョン
            DstrTemp = DiSoftwareVersion.ToString("X4");
            // The four hex digits are emitted low byte first, so 0x0102 becomes "0201", matching
            // the swap RefreshData performs when it reads.
            DstrRet += DstrTemp.Substring(2, 2);
            DstrRet += DstrTemp.Substring(0, 2);

            // ソフトウェア型番
            DstrTemp = DiSoftwareModel.ToString("X4");
            DstrRet += DstrTemp.Substring(2, 2);
            DstrRet += DstrTemp.Substring(0, 2);

            return DstrRet;
        }
        /// <summary>
        /// Fields are read in a fixed order starting at index 0, and each step moves DiIndex past
        /// the field just read. A text that is too short makes Substring throw
        /// ArgumentOutOfRangeException, and non-hex digits make Convert throw FormatException.
        /// Nothing here catches these, so fields set by earlier steps keep their new values when a
        /// later step throws.
        /// </summary>
        public void RefreshData(string DataText)
        {
            string DstrReadData;
            string DstrModelHextext;
            string DstrVersion;
            string DstrModel;
            int DiIndex;

            DiIndex = 0;

            // 受光器形式
            DstrReadData = getSensorFormWithData(DataText, DiIndex);

            // 専用機型式
            DiIndex += CDataAddrress.CiBaseBaseModel;
            // The beam count comes right after the form code, so the index is first moved past the
            // form width; Convert.ToInt16 with base 16 accepts the "0x" prefix.
            DstrReadData = "0x" + DataText.Substring(DiIndex, CDataAddrress.CiBaseNumberofBeams);
            DiBeamsNum = Convert.ToInt16(DstrReadData, 16);

            // ビーム数
            DiIndex += CDataAddrress.CiBaseNumberofBeams;
            DstrReadData = getPitchWithData(DataText, DiIndex, DstrReadData);

            // ピッチ
            DiIndex += CDataAddrress.CiBaseGap;
            // The special/customer code returned here is passed straight on to
            // getEditableFlagWithData, because the editability flag is derived from this code and
            // has no field of its own. These two calls must therefore stay in this order.
            DstrReadData = getSpecialWithData(DataText, DiIndex, DstrReadData);

            // パラメータ編集可否
            getEditableFlagWithData(DstrReadData);

            // 特殊・顧客
            DiIndex += CDataAddrress.CiBaseSpecialCustomer;
            DstrReadData = getRemodelWithData(DataText, DiIndex, DstrReadData);

            // The modification code is followed by two reserved fields, which are skipped by their
            // widths alone.
            DiIndex += CDataAddrress.CiBaseRemodeledModel;

            // 不使用
            DiIndex += CDataAddrress.CiBaseReserved1;

            // 不使用
            DiIndex += CDataAddrress.CiBaseReserved2;

            // ソフトウェアバージョン
            DstrVersion = DataText.Substring(DiIndex, CDataAddrress.CiBaseSoftwareVersion);
            // The value is stored low byte first, so the two digit pairs are swapped before
            // conversion: "0201" becomes "0x0102", which is 258.
            DstrReadData = "0x" + DstrVersion.Substring(2, 2)
                                + DstrVersion.Substring(0, 2);
            DiSoftwareVersion = Convert.ToInt16(DstrReadData, 16);

            // ソフトウェア型番
            DiIndex += CDataAddrress.CiBaseSoftwareVersion;
            DstrModel = DataText.Substring(DiIndex, CDataAddrress.CiBaseSoftwareModel);
            DstrModelHextext = "0x" + DstrModel.Substring(2, 2)
                                + DstrModel.Substring(0, 2);
            // Same byte swap as the version; Convert.ToInt16 limits the result to a signed 16-bit
            // value.
            DiSoftwareModel = Convert.ToInt16(DstrModelHextext, 16);

            DiIndex += CDataAddrress.CiBaseSoftwareModel;
        }

        /// <summary>
        /// DeSensorModel becomes MODEL_0x00 only for the exact text "00" and OTHER for anything
        /// else; the raw text is kept in StrSensorModel for GetDataText.
        /// </summary>
        private string getRemodelWithData(string DataText, int IdxAddr, string DstrTemp)
        {
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseRemodeledModel);

            if (DstrTemp == "00")
            {
                DeSensorModel = ESensorModel.MODEL_0x00;
            }
            else
            {
                DeSensorModel = ESensorModel.OTHER;
            }

            StrSensorModel = DstrTemp;

            return DstrTemp;
        }
        /// <summary>
        /// Parses the special/customer code as hex and marks the sensor read-only when bit 0x08 is
        /// set. For example, "89" is 0x89, and 0x89 &amp; 0x08 is 0x08, so the sensor is read-only;
        /// "83" gives 0, so it stays writable.
        /// </summary>
        private void getEditableFlagWithData(string DstrTemp)
        {
            uint DiTemp;
            DiTemp = Convert.ToUInt32(DstrTemp, 16);

            DeSensorEditable = ESensorParameterEditable.PARAMETER_WRITE;
            if ((DiTemp & 0x08) == 0x08)
            {
                DeSensorEditable = ESensorParameterEditable.PARAMETER_READONLY;
            }

            return;
        }
        /// <summary>
        /// Known codes map to their enum, and anything else falls back to STANDARD. The raw text is
        /// kept in StrSensorSpecial either way, so GetDataText reproduces an unknown code even
        /// though the enum reads STANDARD.
        /// </summary>
        private string getSpecialWithData(string DataText, int IdxAddr, string DstrTemp)
        {
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseSpecialCustomer);
            if (DstrTemp == "00")
            {
                DeSensorSpecial = ESensorSpecial.STANDARD;
            }
            else if (DstrTemp == "01")
            {
                DeSensorSpecial = ESensorSpecial.KOREA_S_BRIVONIX;
            }
            else if (DstrTemp == "81")
            {
                DeSensorSpecial = ESensorSpecial.BRASATRO;
            }
            else if (DstrTemp == "82")
            {
                DeSensorSpecial = ESensorSpecial.SELROZO;
            }
            else if (DstrTemp == "83")
            {
                DeSensorSpecial = ESensorSpecial.RR_STANDARD;
            }
            else if (DstrTemp == "89")
            {
                DeSensorSpecial = ESensorSpecial.RR_02TS;
            }
            else
            {
                DeSensorSpecial = ESensorSpecial.STANDARD;
            }

            StrSensorSpecial = DstrTemp;

            return DstrTemp;
        }
        /// <summary>
        /// "10", "00" and "18" map to the three known pitches and any other code to OTHER; the raw
        /// code always goes to StrPitch.
        /// </summary>
        private string getPitchWithData(string DataText, int IdxAddr, string DstrTemp)
        {

            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseGap);
            if (DstrTemp == "10")
            {
                DePitch = ESensorPitch.MOS30;
            }
            else if (DstrTemp == "00")
            {
                DePitch = ESensorPitch.MOS14;
            }
            else if (DstrTemp == "18")
            {
                DePitch = ESensorPitch.MOS25;
            }
            else
            {
                DePitch = ESensorPitch.OTHER;
            }

            StrPitch = DstrTemp;

            return DstrTemp;
        }
        /// <summary>
        /// Unknown form codes become OTHER, and unlike the other fields their text is not stored,
        /// so GetDataText writes "FFFF" for them.
        /// </summary>
        private string getSensorFormWithData(string DataText, int IdxAddr)
        {
            string DstrTemp;
            DstrTemp = DataText.Substring(IdxAddr, CDataAddrress.CiBaseBaseModel);
            if (DstrTemp == "5000")
            {
                DeSensorForm = ESensorForm.TYPE4_PNP_OR_NPN_RCV;
            }
            else if (DstrTemp == "5400")
            {
                DeSensorForm = ESensorForm.TYPE2_PNP_OR_NPN_RCV;
            }
            else
            {
                DeSensorForm = ESensorForm.OTHER;
            }

            return DstrTemp;
        }
    }
}

/*
 * Turns one fixed-width ASCII hex record of mute statistics into numbers and derives a mute figure
 * from three of them. RefreshData walks the byte array with one running offset. It first reads
 * five 8-character fields, whose two-digit pairs it reverses to undo little-endian order, and then
 * four 2-character fields, which it reads directly. GetMuteState combines the stored Time2, Time3
 * and Time5 values, so it reflects whatever RefreshData or the setters last wrote. DuiDataSeq is
 * public and RefreshData never sets it, so the sequence number comes only from SetDataSeq or
 * direct assignment.
 */
namespace SDManager2.Common.Data
{
    using System;
    using System.Text;

    public class CMutStatisticsDataDtl
    {
        public uint DuiDataSeq;
        private uint DuiTime1 = 0;
        private uint DuiTime2 = 0;
        private uint DuiTime3 = 0;
        private uint DuiTime4 = 0;
        private uint DuiTime5 = 0;
        private uint DuiBlockedChannel = 0;
        private uint DuiBlockedBottomAxisNum = 0;
        private uint DuiBlockedTopAxisNum = 0;
        private uint DuiSeqErrorFlag = 0;
        /// <summary>
        /// Widths in ASCII characters of each field in the record RefreshData reads, taken in this
        /// order: 5 × 8 + 4 × 2 = 48 characters in total.
        /// </summary>
        private static uint CuiSizeofTime1 = 8;
        private static uint CuiSizeofTime2 = 8;
        private static uint CuiSizeofTime3 = 8;
        private static uint CuiSizeofTime4 = 8;
        private static uint CuiSizeofTime5 = 8;
        /// <summary>
        /// These fields are 2 characters wide, which is one byte in hex, so RefreshData has no pair
        /// order to reverse and reads them as they stand.
        /// </summary>
        private static uint CuiSizeofBlockedChannel = 2;
        private static uint CuiSizeofBlockedBottomAxisNum = 2;
        private static uint CuiSizeofBlockedTopAxisNum = 2;
        private static uint CuiSizeofSeqErrorFlag = 2;

        public CMutStatisticsDataDtl()
        {
            this.DuiDataSeq = 0;
            this.DuiTime1 = 0;
            this.DuiTime2 = 0;
            this.DuiTime3 = 0;
            this.DuiTime4 = 0;
            this.DuiTime5 = 0;
            this.DuiBlockedChannel = 0;
            this.DuiBlockedBottomAxisNum = 0;
            this.DuiBlockedTopAxisNum = 0;
            this.DuiSeqErrorFlag = 0;
        }

        public uint GetDataSeq()
        {
            return this.DuiDataSeq;
        }

        public void SetDataSeq(uint DuiInDataSeq)
        {
            this.DuiDataSeq = DuiInDataSeq;
        }

        public uint GetTime1()
        {
            return this.DuiTime1;
        }

        public void SetTime1(uint DuiInTime1)
        {
            this.DuiTime1 = DuiInTime1;
        }

        public uint GetTime2()
        {
            return this.DuiTime2;
        }

        public void SetTime2(uint DuiInTime2)
        {
            this.DuiTime2 = DuiInTime2;
        }

        public uint GetTime3()
        {
            return this.DuiTime3;
        }

        public void SetTime3(uint DuiInTime3)
        {
            this.DuiTime3 = DuiInTime3;
        }

        public uint GetTime4()
        {
            return this.DuiTime4;
        }

        public void SetTime4(uint DuiInTime4)
        {
            this.DuiTime4 = DuiInTime4;
        }

        public uint GetTime5()
        {
            return this.DuiTime5;
        }

        public void SetTime5(uint DuiInTime5)
        {
            this.DuiTime5 = DuiInTime5;
        }

        public uint GetBlockedChannel()
        {
            return this.DuiBlockedChannel;
        }

        public void SetBlockedChannel(uint DuiInBlockedChannel)
        {
            this.DuiBlockedChannel = DuiInBlockedChannel;
        }

        public uint GetBlockedBottomAxisNum()
        {
            return this.DuiBlockedBottomAxisNum;
        }

        public void SetBlockedBottomAxisNum(uint DuiInBlockedBottomAxisNum)
        {
            this.DuiBlockedBottomAxisNum = DuiInBlockedBottomAxisNum;
        }

        public uint GetBlockedTopAxisNum()
        {
            return this.DuiBlockedTopAxisNum;
        }

        public void SetBlockedTopAxisNum(uint DuiInBlockedTopAxisNum)
        {
            this.DuiBlockedTopAxisNum = DuiInBlockedTopAxisNum;
        }

        public uint GetSeqErrorFlag()
        {
            return this.DuiSeqErrorFlag;
        }

        public void SetSeqErrorFlag(uint DuiInSeqErrorFlag)
        {
            this.DuiSeqErrorFlag = DuiInSeqErrorFlag;
        }

        /// <summary>
        /// The mute value is max(Time2 − 80, 0) + Time5 + Time3. For example, Time2 = 100, Time3 =
        /// 10 and Time5 = 5 give 20 + 5 + 10 = 35, while Time2 = 50 gives 0 + 5 + 10 = 15.
        /// </summary>
        public double GetMuteState()
        {
            double DdbMuteState = 0.0;

            // Subtracting the double 80.0 turns the uint into a double first, so a Time2 below 80
            // goes negative instead of wrapping around as unsigned arithmetic would; the clamp
            // below can only catch it because of this.
            double DdbTime2 = this.DuiTime2 - 80.0;
            if (DdbTime2 < 0.0)
            {
                DdbTime2 = 0.0;
            }

            DdbMuteState = DdbTime2 + this.DuiTime5 + this.DuiTime3;

            return DdbMuteState;
        }

        /// <summary>
        /// DbyBytes must hold at least 48 bytes from its start, or Array.Copy throws. Any character
        /// that is not a hex digit makes Convert.ToUInt32 throw a FormatException. Fields parsed
        /// before a failure keep their new values, and fields after it keep their old ones.
        /// </summary>
        public void RefreshData(byte[] DbyBytes)
        {
            // This one offset is shared by all nine fields, and each block adds its own width
            // after reading, so the fields have to be read in exactly this order.
            uint DuiIndex = 0;
            byte[] DbyttTime1 = new byte[CuiSizeofTime1];
            Array.Copy(DbyBytes, DuiIndex, DbyttTime1, 0, DbyttTime1.Length);
            string DstrTime1 = System.Text.Encoding.ASCII.GetString(DbyttTime1);
            // The four two-digit pairs are reassembled last to first. For example, the text
            // "78563412" becomes "12345678", which parses to 0x12345678.
            DstrTime1 = DstrTime1.Substring(6, 2) + DstrTime1.Substring(4, 2) + DstrTime1.Substring(2, 2) + DstrTime1.Substring(0, 2);
            this.DuiTime1 = Convert.ToUInt32(DstrTime1, 16);
            DuiIndex += CuiSizeofTime1;

            byte[] DbyttTime2 = new byte[CuiSizeofTime2];
            Array.Copy(DbyBytes, DuiIndex, DbyttTime2, 0, DbyttTime2.Length);
            string DstrTime2 = System.Text.Encoding.ASCII.GetString(DbyttTime2);
            DstrTime2 = DstrTime2.Substring(6, 2) + DstrTime2.Substring(4, 2) + DstrTime2.Substring(2, 2) + DstrTime2.Substring(0, 2);
            this.DuiTime2 = Convert.ToUInt32(DstrTime2, 16);
            DuiIndex += CuiSizeofTime2;

            byte[] DbyttTime3 = new byte[CuiSizeofTime3];
            Array.Copy(DbyBytes, DuiIndex, DbyttTime3, 0, DbyttTime3.Length);
            string DstrTime3 = System.Text.Encoding.ASCII.GetString(DbyttTime3);
            DstrTime3 = DstrTime3.Substring(6, 2) + DstrTime3.Substring(4, 2) + DstrTime3.Substring(2, 2) + DstrTime3.Substring(0, 2);
            this.DuiTime3 = Convert.ToUInt32(DstrTime3, 16);
            DuiIndex += CuiSizeofTime3;

            byte[] DbyttTime4 = new byte[CuiSizeofTime4];
            Array.Copy(DbyBytes, DuiIndex, DbyttTime4, 0, DbyttTime4.Length);
            string DstrTime4 = System.Text.Encoding.ASCII.GetString(DbyttTime4);
            DstrTime4 = DstrTime4.Substring(6, 2) + DstrTime4.Substring(4, 2) + DstrTime4.Substring(2, 2) + DstrTime4.Substring(0, 2);
            this.DuiTime4 = Convert.ToUInt32(DstrTime4, 16);
            DuiIndex += CuiSizeofTime4;

            byte[] DbyttTime5 = new byte[CuiSizeofTime5];
            Array.Copy(DbyBytes, DuiIndex, DbyttTime5, 0, DbyttTime5.Length);
            string DstrTime5 = System.Text.Encoding.ASCII.GetString(DbyttTime5);
            DstrTime5 = DstrTime5.Substring(6, 2) + DstrTime5.Substring(4, 2) + DstrTime5.Substring(2, 2) + DstrTime5.Substring(0, 2);
            this.DuiTime5 = Convert.ToUInt32(DstrTime5, 16);
            DuiIndex += CuiSizeofTime5;

            byte[] DbyttBlockedChannel = new byte[CuiSizeofBlockedChannel];
            Array.Copy(DbyBytes, DuiIndex, DbyttBlockedChannel, 0, DbyttBlockedChannel.Length);
            string DstrBlockedChannel = System.Text.Encoding.ASCII.GetString(DbyttBlockedChannel);
            // A single byte has no order to reverse, so the two hex characters are parsed as they
            // stand; for example, "0A" gives 10.
            this.DuiBlockedChannel = Convert.ToUInt32(DstrBlockedChannel, 16);
            DuiIndex += CuiSizeofBlockedChannel;

            byte[] DbyttBlockedBottomAxisNum = new byte[CuiSizeofBlockedBottomAxisNum];
            Array.Copy(DbyBytes, DuiIndex, DbyttBlockedBottomAxisNum, 0, DbyttBlockedBottomAxisNum.Length);
            string DstrBlockedBottomAxisNum = System.Text.Encoding.ASCII.GetString(DbyttBlockedBottomAxisNum);
            this.DuiBlockedBottomAxisNum = Convert.ToUInt32(DstrBlockedBottomAxisNum, 16);
            DuiIndex += CuiSizeofBlockedBottomAxisNum;

            byte[] DbyttBlockedTopAxisNum = new byte[CuiSizeofBlockedTopAxisNum];
            Array.Copy(DbyBytes, DuiIndex, DbyttBlockedTopAxisNum, 0, DbyttBlockedTopAxisNum.Length);
            string DstrBlockedTopAxisNum = System.Text.Encoding.ASCII.GetString(DbyttBlockedTopAxisNum);
            this.DuiBlockedTopAxisNum = Convert.ToUInt32(DstrBlockedTopAxisNum, 16);
            DuiIndex += CuiSizeofBlockedTopAxisNum;

            byte[] DbyttSeqErrorFlag = new byte[CuiSizeofSeqErrorFlag];
            Array.Copy(DbyBytes, DuiIndex, DbyttSeqErrorFlag, 0, DbyttSeqErrorFlag.Length);
            string DstrSeqErrorFlag = System.Text.Encoding.ASCII.GetString(DbyttSeqErrorFlag);
            // No offset is added after the last field, because nothing follows it in the record.
            this.DuiSeqErrorFlag = Convert.ToUInt32(DstrSeqErrorFlag, 16);
        }
    }
}

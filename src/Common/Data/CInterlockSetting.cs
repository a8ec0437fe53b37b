/*
 * Holds four interlock flags, MUTEIN and non-blocking, each for start wait and restart wait, and
 * converts them to and from a hex text record of two-character fields. GetDataText writes each
 * flag as "00" or "01" and adds "00" reserve fields after each pair. RefreshData decodes flags
 * from such text using field widths inherited from CDataAddrress. IsEqual compares the current
 * text with the record held in CIFUData.DstrInterlockSetting.
 */
namespace SDManager2.Common.Data
{
    // インターロック設定クラス
    public class CInterlockSetting : CDataAddrress
    {
        // 起動待ち時のMUTEINインターロック
        private static bool CbInitStartInterlock = false;
        // リスタート待ち時のMUTEINインターロック
        private static bool CbInitRestartInterlock = false;
        // 起動待ち時の非遮光インターロック
        private static bool CbInitStartMuteInterlock = false;
        // リスタート待ち時の非遮光インターロック
        private static bool CbInitRestartMuteInterlock = false;

        // 起動待ち時のMUTEINインターロック
        public bool DbStartInterlock { get; set; }
        // リスタート待ち時のMUTEINインターロック
        public bool DbRestartInterlock { get; set; }
        // 起動待ち時の非遮光インターロック
        public bool DbStartMuteInterlock { get; set; }
        // リスタート待ち時の非遮光インターロック
        public bool DbRestartMuteInterlock { get; set; }

        // コンストラクタ
        public CInterlockSetting()
        {
            // New instances copy the static defaults, which are all false here, so every flag
            // starts off.
            DbStartInterlock = CbInitStartInterlock;
            DbRestartInterlock = CbInitRestartInterlock;
            DbStartMuteInterlock = CbInitStartMuteInterlock;
            DbRestartMuteInterlock = CbInitRestartMuteInterlock;
        }

        // 起動待ち時のMUTEINインターロック
        public bool GetStartInterlock()
        {
            // Each Get/Set pair reads and writes the same auto-property as the matching Db
            // property, so both access paths see one value.
            return DbStartInterlock;
        }
        public void SetStartInterlock(bool DbInStartInterlock)
        {
            DbStartInterlock = DbInStartInterlock;
        }

        // リスタート待ち時のMUTEINインターロック
        public bool GetRestartInterlock()
        {
            return DbRestartInterlock;
        }
        public void SetRestartInterlock(bool DbInRestartInterlock)
        {
            DbRestartInterlock = DbInRestartInterlock;
        }

        // 起動待ち時の非遮光インターロック
        public bool GetStartMuteInterlock()
        {
            return DbStartMuteInterlock;
        }
        public void SetStartMuteInterlock(bool DbInStartMuteInterlock)
        {
            DbStartMuteInterlock = DbInStartMuteInterlock;
        }

        // リスタート待ち時の非遮光インターロック
        public bool GetRestartMuteInterlock()
        {
            return DbRestartMuteInterlock;
        }
        public void SetRestartMuteInterlock(bool DbInRestartMuteInterlock)
        {
            DbRestartMuteInterlock = DbInRestartMuteInterlock;
        }

        // IFUデータ文字列取得処理
        public string GetDataText()
        {
            string Dstr;

            // 起動待ち時のMUTEINインターロック
            if (DbStartInterlock == false)
            {
                // Field order is fixed as start, restart, two reserves, start non-blocking,
                // restart non-blocking, two reserves; with only DbRestartInterlock set the result
                // is "0001000000000000".
                Dstr = "00";
            }
            else
            {
                Dstr = "01";
            }

            // リスタート待ち時のMUTEINインターロック
            if (DbRestartInterlock == false)
            {
                Dstr += "00";
            }
            else
            {
                Dstr += "01";
            }

            // 予備1
            Dstr += "00";

            // 予備2
            Dstr += "00";

            // 起動待ち時の非遮光インターロック
            if (DbStartMuteInterlock == false)
            {
                Dstr += "00";
            }
            else
            {
                Dstr += "01";
            }

            // リスタート待ち時の非遮光インターロック
            if (DbRestartMuteInterlock == false)
            {
                Dstr += "00";
            }
            else
            {
                Dstr += "01";
            }

            // 予備3
            Dstr += "00";

            // 予備4
            Dstr += "00";

            // Every branch appends exactly two characters to eight fields, so the result is always
            // 16 characters long.
            return Dstr;
        }

        // IFUデータチェック処理
        public bool IsEqual()
        {
            // The comparison is ordinal over the whole text, so a stored record with reserve
            // fields other than "00", or flags coded as anything but "00"/"01", counts as
            // different even when its flags decode the same.
            return (CIFUData.DstrInterlockSetting.Equals(GetDataText()));
        }
    
        // IFUデータ更新処理
        public void RefreshData(string DstrDataText)
        {
            int DiIndex = 0;
            string Dstr;

            // 起動待ち時のMUTEINインターロック
            Dstr = DstrDataText.Substring(DiIndex, CiInterlockStart);

            // Anything other than exactly "00" turns the flag on, so "01" and "FF" both read as
            // true.
            if (Dstr == "00")
            {
                DbStartInterlock = false;
            }
            else
            {
                DbStartInterlock = true;
            }

            // Each read advances the offset by that field's width so the next Substring starts at
            // the following field; text too short for a field makes Substring throw
            // ArgumentOutOfRangeException.
            DiIndex += CiInterlockStart;

            // リスタート待ち時のMUTEINインターロック
            Dstr = DstrDataText.Substring(DiIndex, CiInterlockRestart);

            if (Dstr == "00")
            {
                DbRestartInterlock = false;
            }
            else
            {
                DbRestartInterlock = true;
            }

            // The reserve fields are skipped by width and never read, so their contents cannot
            // affect the flags.
            DiIndex += CiInterlockRestart;

            // 予備1
            DiIndex += CiInterlockReserve1;

            // 予備2
            DiIndex += CiInterlockReserve2;

            // 起動待ち時の非遮光インターロック
            Dstr = DstrDataText.Substring(DiIndex, CiInterlockMuteStart);

            if (Dstr == "00")
            {
                DbStartMuteInterlock = false;
            }
            else
            {
                DbStartMuteInterlock = true;
            }

            DiIndex += CiInterlockMuteStart;

            // リスタート待ち時の非遮光インターロック
            Dstr = DstrDataText.Substring(DiIndex, CiInterlockMuteRestart);

            if (Dstr == "00")
            {
                DbRestartMuteInterlock = false;
            }
            else
            {
                DbRestartMuteInterlock = true;
            }

            DiIndex += CiInterlockMuteRestart;
        }
    }
}

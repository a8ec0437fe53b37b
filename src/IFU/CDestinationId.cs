/*
 * Maps a command type, and for some commands a channel number, to the two-character destination ID
 * string of the module that should answer it. The one static method switches over the command enum
 * in three groups: commands addressed to "01", commands always addressed to "11", and commands
 * whose receiver ID ("11", "12" or "13") is picked from the channel. Any command type not listed
 * in a case matches nothing and yields an empty string, not an exception. No instance state is
 * involved; the four IDs are private static fields read only by this method.
 */
using SDManager2.Common.Setting;

namespace SDManager2.IFU
{

    /// <summary>
    /// 透光チェック機能のモジュールIDを管理するクラス
    /// </summary>
    public class CDestinationId
    {
        /// <summary>
        /// IDs are kept as two-character strings; "01" is returned only for the small control group
        /// at the top of the switch.
        /// </summary>
        private static string CstrIFU = "01";             //照射機
        /// <summary>
        /// "11" is used twice: for the fixed first-receiver group and for channel 0 in the
        /// channel-dependent group.
        /// </summary>
        private static string CstrPrimReceiver = "11";    //第１受光器
        private static string CstrSecondReceiver = "12";  //第２受光器
        private static string CstrThirdReceiver = "13";   //第３受光器

        /// <summary>
        /// 応答データがあるCommandTypeからDestinationIdを解析して返す
        /// </summary>
        public static string GetDestinationId(ECommandType DeCommandType, int DiChannel)
        {
            // Starting from an empty string makes an unmapped command type return "" instead of
            // throwing, so a caller that needs a real ID has to treat "" as no match.
            string strDestinationId = "";
            // DiChannel only matters in the last case group; for the "01" and fixed "11" groups
            // the result depends on the command type alone.
            switch (DeCommandType)
            {

                //IFU向けのコマンド（CtrlID=01）
                case ECommandType.CMD_CTRL_STTS_READ:
                // Stacked case labels share one body, so adding a command to a group only needs a
                // new label above that group's assignment.
                case ECommandType.CMD_ECHO_BACK:
                case ECommandType.CMD_CTRL_INFORMATION_READ:
                    strDestinationId = CstrIFU;
                    break;

                //1st受光器向けのコマンド（CtrlID=11）
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC:
                // Every command in this group goes to "11" whatever the channel; for example,
                // CMD_PARAM_AREA_PNPNPN with DiChannel 2 still returns "11".
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_ERROR_LOG:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_WERNING_LOG:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_MUT_DATA:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_STOP:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_DEVELOP:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_FACTORY:
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK:
                case ECommandType.CMD_OPE_C_ADMIN_PASS_ENABLE:
                case ECommandType.CMD_STR_WRITE_ADMIN_PASS:
                case ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON:
                case ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON:
                case ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON:
                case ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON:
                case ECommandType.CMD_PARAM_AREA_MUT_DATA_MON:
                case ECommandType.CMD_PARAM_AREA_MUT_DATA:
                case ECommandType.CMD_PARAM_AREA_MUT_DATA_COUNT:
                case ECommandType.CMD_PARAM_AREA_RATED_RESPONSE_TIME:
                case ECommandType.CMD_PARAM_AREA_PRERESET:
                case ECommandType.CMD_PARAM_AREA_EDM:
                case ECommandType.CMD_PARAM_AREA_INTERLOCK:
                case ECommandType.CMD_PARAM_AREA_MUT:
                case ECommandType.CMD_PARAM_AREA_AUX_OUTPUT:
                case ECommandType.CMD_PARAM_AREA_RESPONSE_TIME:
                case ECommandType.CMD_PARAM_AREA_END_CAP_LAMP:
                case ECommandType.CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG:
                case ECommandType.CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT:
                case ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO:
                case ECommandType.CMD_PARAM_AREA_LIGHT_RECEP:
                case ECommandType.CMD_PARAM_AREA_OPE_RANGE:
                case ECommandType.CMD_PARAM_AREA_PSDI:
                case ECommandType.CMD_PARAM_AREA_DIP:
                case ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC:
                case ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC:
                case ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM:
                case ECommandType.CMD_PARAM_AREA_PNPNPN:
                    strDestinationId = CstrPrimReceiver;
                    break;

                //2ndまたは3rd受光器向けのコマンド（CtrlID=12, 13）
                case ECommandType.CMD_OPE_C_DATA_ENABLE:                        //0000：指定データの利用を許可する
                // Commands from here through CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON share the
                // channel-based choice below, so the same command can address any of the three
                // receivers.
                case ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME:           //0001：積算通電時間データのクリアを指定
                case ECommandType.CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE:         //0002：積算開閉回数データのクリアを指定
                case ECommandType.CMD_OPE_C_DATA_CLEAR_ADMIN_PASS:              //0003：管理者パスワードのクリアを指定
                case ECommandType.CMD_OPE_C_MUTING_STATISTICS:                  //0010：ミューティング時間の測定開始開始と測定結果出力の指示
                case ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS:                 //0012：出荷時設定の復旧指示
                case ECommandType.CMD_STR_READ_MODEL:
                case ECommandType.CMD_STR_READ_SOFT_MODEL:
                case ECommandType.CMD_STR_READ_SOFT_VER:
                case ECommandType.CMD_STR_READ_SERIAL_NUM:
                case ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO: // 読み込み
                case ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON:
                case ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON:
                case ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON:
                case ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON:
                case ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON:
                case ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON:
                case ECommandType.CMD_PARAM_AREA_ERROR_LOG:
                case ECommandType.CMD_PARAM_AREA_WARNING_LOG:
                case ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD:
                case ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG:
                case ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG:
                case ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD:
                case ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG:
                case ECommandType.CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG:
                case ECommandType.CMD_PARAM_AREA_MUT_ZONE:
                case ECommandType.CMD_PARAM_AREA_FIX_BLANKING:
                case ECommandType.CMD_PARAM_AREA_FLT_BLANKING:
                case ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM:
                case ECommandType.CMD_PARAM_AREA_WARNING_ZONE:
                case ECommandType.CMD_PARAM_AREA_SERIAL_NUM_MON:
                case ECommandType.CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON:




                    // Channel 0 selects "11" and channel 1 selects "12"; every other value falls
                    // to "13", including 2, negative numbers and anything above 2. For example,
                    // DiChannel -1 or 5 both give "13", and this code does no range check.
                    if (DiChannel == 0)
                    {
                        strDestinationId = CstrPrimReceiver;
                    }
                    else if (DiChannel == 1)
                    {
                        strDestinationId = CstrSecondReceiver;
                    }
                    else
                    {
                        strDestinationId = CstrThirdReceiver;
                    }
                    // Without this break the group would not compile, since C# does not allow
                    // falling through from one non-empty case section into the next.
                    break;
            }
            // The value is returned as chosen, with no check on the channel or on whether the ID
            // is one the hardware accepts.
            return strDestinationId;
        }
    }
}

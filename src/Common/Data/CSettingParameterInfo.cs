/*
 * Holds one set of device settings with an error code beside it, and checks whether every held
 * setting equals its reference value. The constructor starts with a fresh settings object and the
 * NORMAL code, and SetSettingParameter replaces that object, so later gets and checks use
 * whichever object was set last. CheckParameter first runs IsEqual on each setting kept per beam
 * unit, then on each setting kept for the whole device, and folds every result into one flag. The
 * error code is only stored and returned here; CheckParameter neither reads nor changes it.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /**
    * @brief 通信データ格納クラス
    * @date 2015.xx.xx
    */
    public class CSettingParameterInfo
    {

        /// <summary>
        /// GetSettingParameter returns this same field, and CheckParameter reads from it. It holds
        /// the object built in the constructor until SetSettingParameter replaces it.
        /// </summary>
        private CSettingParameter DclSettingParameter;                              //! 設定項目格納クラスインスタンス
        /// <summary>
        /// Starts as NORMAL, and only SetErrorCode changes it.
        /// </summary>
        private EErrorCode DeErrCode;			                                    //! エラーコード

        /**
        * @brief コンストラクタ
        * @date 2015.xx.xx 新規作成
        */
        public CSettingParameterInfo()
        {
            // Gives GetSettingParameter and CheckParameter an object to work on before any call to
            // SetSettingParameter.
            DclSettingParameter = new CSettingParameter();
            // An object that has just been built reports no error until a caller sets one.
            DeErrCode = EErrorCode.NORMAL;
        }

        /**
        * @brief 設定項目格納クラスインスタンスGET
        * @date 2015.xx.xx 新規作成
        * @return CSettingParameter 設定項目格納クラスインスタンス
        */
        public CSettingParameter GetSettingParameter()
        {
            // Returns the field as it is held, which is the constructor's object when
            // SetSettingParameter has not been called.
            return DclSettingParameter;
        }

        /**
        * @brief 設定項目格納クラスインスタンスSET
        * @date 2015.xx.xx 新規作成
        * @param DclInSettingParameter 設定項目格納クラスインスタンス
        */
        public void SetSettingParameter(CSettingParameter DclInSettingParameter)
        {
            // The next CheckParameter call compares the values of the object passed here, and the
            // previous object is no longer held by this class.
            DclSettingParameter = DclInSettingParameter;
        }

        /*
        * @brief 設定項目格納クラスの設定項目がファイルの設定項目と同一であるか
        * @date 2015.xx.xx 新規作成
        * @param DiConnection 通信方法
        * @param DbIsFileOpen ファイルオープン有無
        * @param DiTarget ファイルで設定値を変更した赤外線ビーム
        * @return true :設定値全て一致 false : 設定値が一つでも誤っている
        */
        public bool CheckParameter( int DiConnection, bool DbIsFileOpen, int DiTarget )
        {
            // Starts true and can only become false, so every check still runs after a mismatch,
            // and the method returns true only when all of them pass. When DiConnection is zero or
            // less the beam loop does not run, and only the device-wide settings decide the
            // result.
            bool blRet = true;

            //------------ 赤外線ビーム別設定値 ------------
            for ( int i = 0; i < DiConnection; i++ )
            {
                // With no file open, every unit index from 0 to DiConnection - 1 is checked; with
                // a file open, only DiTarget is checked. For example, with DiConnection 3 and a
                // file open, DiTarget 1 checks unit 1 alone, while a DiTarget of 5 or -1 checks no
                // unit at all. Blanking areas pass the area index first (0 for TOP, 1 and 2 for
                // MID) and the unit index second.
                if ( DbIsFileOpen == false || ( DbIsFileOpen == true && i == DiTarget ) )
                {
                    //パワーオンロック解除時間
                    if ( !DclSettingParameter.GetPowerOnTime( i ).IsEqual( i ) ) blRet = false;
                    //ミューティングゾーン
                    if ( !DclSettingParameter.GetMutZone( i ).IsEqual( i ) ) blRet = false;
                    //固定ブランキングエリアTOP
                    if ( !DclSettingParameter.GetFixBlanking_0( i ).IsEqual( 0, i ) ) blRet = false;
                    //固定ブランキングエリアMID.1
                    if ( !DclSettingParameter.GetFixBlanking_1( i ).IsEqual( 1, i ) ) blRet = false;
                    //固定ブランキングエリアMID.2
                    if ( !DclSettingParameter.GetFixBlanking_2( i ).IsEqual( 2, i ) ) blRet = false;
                    //浮動ブランキングエリアTOP
                    if ( !DclSettingParameter.GetFltBlanking_0( i ).IsEqual( 0, i ) ) blRet = false;
                    //浮動ブランキングエリアMID.1
                    if ( !DclSettingParameter.GetFltBlanking_1( i ).IsEqual( 1, i ) ) blRet = false;
                    //浮動ブランキングエリアMID.2
                    if ( !DclSettingParameter.GetFltBlanking_2( i ).IsEqual( 2, i ) ) blRet = false;
                    //浮動ブランキングエリアBOTTOM
                    if ( !DclSettingParameter.GetFltBlanking_3( i ).IsEqual( 3, i ) ) blRet = false;

                    //警告ゾーン機能
                    if ( !DclSettingParameter.GetWarningZoneFunc( i ).IsEqual( i ) ) blRet = false;
                    //限定ビーム設定
                    if ( !DclSettingParameter.GetSpecifiedBeamSetting( i ).IsEqual( i ) ) blRet = false;
      
                }
            }
            
            //------------ インターロック設定 ------------
            //インターロック設定
            if ( DclSettingParameter.GetInterlockSetting().IsEqual() == false ) blRet = false;

            //------------ プリリセット設定 ------------
            //プリリセット設定
            if ( DclSettingParameter.GetPreReset().IsEqual() == false ) blRet = false;

            //------------ PSDI機能設定 ------------
            //PSDI機能設定
            if ( DclSettingParameter.GetPsdiFunc().IsEqual() == false ) blRet = false;

            //------------ EDM設定 ------------
            //EDM設定
            if ( DclSettingParameter.GetEDMSetting().IsEqual() == false ) blRet = false;

            //------------ リモート入力ラインON/OFFカウント数 ------------
            //リモート入力ラインON/OFFカウント数
            if ( DclSettingParameter.GetLoadOpenCloseCnt().IsEqual() == false ) blRet = false;

            //------------ 動作範囲 ------------
            //動作範囲
            if ( DclSettingParameter.GetOperatingRange().IsEqual() == false ) blRet = false;
     
            //------------ ミューティング機能 ------------
            //ミューティン機能
            if ( DclSettingParameter.GetMutFunc().IsEqual() == false ) blRet = false;

            //------------ 補助出力設定 ------------
            //補助出力設定
            if ( DclSettingParameter.GetAuxiliaryOutput().IsEqual() == false ) blRet = false;

            //------------ エンドキャップランプ ------------
            //エンドキャップランプ設定
            if ( DclSettingParameter.GetEndCapLampInfo().IsEqual() == false ) blRet = false;

            //------------ 固定ブランキング機能 ------------
            //固定ブランキング機能
            if ( DclSettingParameter.GetFixBlankingFunc().IsEqual() == false ) blRet = false;

            //------------ 浮動ブランキング機能 ------------
            //浮動ブランキング機能
            if ( DclSettingParameter.GetFltBlankingFunc().IsEqual() == false ) blRet = false;

            //------------ 応答時間選択設定 ------------
            //応答時間選択
            if ( DclSettingParameter.GetResponseTimeSelectionSetting().IsEqual() == false ) blRet = false;

            //------------ PNP/NPN選択設定 ------------
            //PNP/NPN選択
            if ( DclSettingParameter.GetPnpNpnSelectionSetting().IsEqual() == false ) blRet = false;

            // Returns false if any per-unit or device-wide check failed, and true otherwise.
            return blRet;
        }

        /**
        * @brief エラーコードGET
        * @date 2015.xx.xx 新規作成
        * @return EErrorCode エラーコード
        */
        public EErrorCode GetErrorCode()
        {
            // Returns NORMAL unless SetErrorCode has stored another code.
            return DeErrCode;
        }

        /**
        * @brief エラーコードSET
        * @date 2015.xx.xx 新規作成
        * @param DeInErrCode エラーコード
        */
        public void SetErrorCode( EErrorCode DeInErrCode )
        {
            // Overwrites the stored code with no check, and does not depend on any result from
            // CheckParameter.
            DeErrCode = DeInErrCode;
        }
    }
}

namespace SDManager2.Common
{
    /// <summary>
    /// ファイル複数行テキストアドレスクラス
    /// </summary>
    public class CFileAddrress
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFileAddrress()
        {
        }

        //--------------------■アドレス■------------------------------------
        /// <summary>
        /// センサー基本情報のアドレス
        /// </summary>
        protected static int CiSensorBasicFileAddr = 0;                       //( 24byte) センサ基本情報

        /// <summary>
        /// シリアル文字列のアドレス
        /// </summary>
        protected static int CiSerialStrFileAddr = 24;	                      //( 20byte) シリアル文字列領域

        /// <summary>
        /// 型式文字列のアドレス
        /// </summary>
        protected static int CiFormStrFileAddr = 44;		                  //( 60byte) 型式文字列領域

        /// <summary>
        /// ソフト型式文字列のアドレス
        /// </summary>
        protected static int CiSoftModelStrFileAddr = 104;	                  //( 40byte) ソフト型式文字列領域

        /// <summary>
        /// バージョン文字列のアドレス
        /// </summary>
        protected static int CiVerStrFileAddr = 144;			              //( 14byte) バージョン文字列領域

        /// <summary>
        /// 稼働時間のアドレス
        /// </summary>
        protected static int CiOperationTimeFileAddr = 158;		              //( 64byte) 稼働時間

        /// <summary>
        /// ミュート領域のアドレス
        /// </summary>
        protected static int CiMuteAreaFileAddr = 222;		                  //( 16byte) ミュートエリアの設定

        /// <summary>
        /// 固定ゾーン１のアドレス
        /// </summary>
        protected static int CiFixArea0FileAddr = 238;                        //(216byte) 固定ゾーン１

        /// <summary>
        /// 固定ゾーン２のアドレス
        /// </summary>
        protected static int CiFixArea1FileAddr = 454;                        //( 16byte) 固定ゾーン２

        /// <summary>
        /// 固定ゾーン３のアドレス
        /// </summary>
        protected static int CiFixArea2FileAddr = 470;                        //( 16byte) 固定ゾーン３

        /// <summary>
        /// 可変ゾーン(フロアモジュール)１のアドレス
        /// </summary>
        protected static int CiFltArea0FileAddr = 486;	                      //( 16byte) 可変ゾーン(ﾌﾛｱﾓｼﾞｭｰﾙ)１

        /// <summary>
        /// 可変ゾーン(フロアモジュール)２のアドレス
        /// </summary>
        protected static int CiFltArea1FileAddr = 502;	                      //(  6byte) 可変ゾーン(ﾌﾛｱﾓｼﾞｭｰﾙ)２

        /// <summary>
        /// 可変ゾーン(デバイスコントロール)21〜24のアドレス
        /// </summary>
        protected static int CiFltArea2FileAddr = 508;	                      //( 18byte) 可変ゾーン(ﾃﾞﾊﾞｲｽｺﾝﾄﾛｰﾙ)21〜24

        /// <summary>
        /// 可変ゾーン(デバイスコントロール)25のアドレス
        /// </summary>
        protected static int CiFltArea3FileAddr = 526;	                      //( 16byte) 可変ゾーン(ﾃﾞﾊﾞｲｽｺﾝﾄﾛｰﾙ)25

        /// <summary>
        /// 警告ゾーンのアドレス
        /// </summary>
        protected static int CiWarnAreaFileAddr = 542;		                  //(  8byte) 警告ゾーン

        /// <summary>
        /// 設置ビーム数のアドレス
        /// </summary>
        protected static int CiDesignBeamFileAddr = 550;		              //( 16byte) 設置ビーム数

        /// <summary>
        /// インターロック制御のアドレス
        /// </summary>
        protected static int CiInterLockFileAddr = 566;		                  //(  8byte) インターロック制御

        /// <summary>
        /// プリリセットのアドレス
        /// </summary>
        protected static int CiPreResetFileAddr = 574;		                  //(  8byte) プリリセット

        /// <summary>
        /// PSDIのアドレス
        /// </summary>
        protected static int CiPsdiFileAddr = 582;			                  //(  8byte) PSDIモード

        /// <summary>
        /// EDMのアドレス
        /// </summary>
        protected static int CiEdmFileAddr = 590;			                  //( 16byte) EDMモード

        /// <summary>
        /// ON/OFFカウントのアドレス
        /// </summary>
        protected static int CiOnOffCntFileAddr = 606;			              //(  6byte) ON/OFFｶｳﾝﾄ

        /// <summary>
        /// 検知センサ設置高さのアドレス
        /// </summary>
        protected static int CiDetectFileAddr = 612;			              //( 32byte) 検知センサ設置高さ

        /// <summary>
        /// ミューティング設定のアドレス
        /// </summary>
        protected static int CiMutingFileAddr = 644;			              //( 56byte) ミューティング設定

        /// <summary>
        /// 投光器補助出力端子使用のアドレス
        /// </summary>
        protected static int CiAuxFileAddr = 700;			                  //( 32byte) 投光器補助出力端子使用

        /// <summary>
        /// 内部LEDモードRのアドレス
        /// </summary>
        protected static int CiIndecatorRedFileAddr = 732;		              //( 32byte) 内部LEDﾓｰﾄﾞ(赤色)

        /// <summary>
        /// 内部LEDモードのアドレス
        /// </summary>
        protected static int CiIndecatorOrangeFileAddr = 764;	              //( 32byte) 内部LEDﾓｰﾄﾞ(橙色)

        /// <summary>
        /// 内部LEDモードGのアドレス
        /// </summary>
        protected static int CiIndecatorGreenFileAddr = 796;	              //( 32byte) 内部LEDﾓｰﾄﾞ(緑色)

        /// <summary>
        /// DIP-SWを使用のアドレス
        /// </summary>
        protected static int CiDipConfigFileAddr = 828;		                  //(  8byte) DIP-SWを使用

        /// <summary>
        /// 固定ゾーンビーム0状態のアドレス
        /// </summary>
        protected static int CiFixBrankFileAddr = 836;		                  //(  8byte) 固定ゾーンﾋﾞｰﾑ0状態

        /// <summary>
        /// 可変ゾーンビーム0状態のアドレス
        /// </summary>
        protected static int CiFltBrankFileAddr = 844;		                  //(  8byte) 可変ゾーンﾋﾞｰﾑ0状態

        /// <summary>
        /// 応答時間切替設定のアドレス
        /// </summary>
        protected static int CiResTimeFileAddr = 852;		                  //(  8byte) 応答時間切替設定
    }
}

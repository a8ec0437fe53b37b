/*
 * Holds the muting and override settings, with published defaults and bounds as static members and
 * the current values as properties. GetDataText turns the values into a hex text record: each flag
 * or mode is one byte, the beam limit is one byte, and each time is a scaled integer in two bytes
 * with the low byte first. RefreshData walks the same layout using field widths inherited from
 * CDataAddrress and turns the numbers back into strings. IsEqual compares the built record with
 * CIFUData.DstrMutFunc, and SetMutSetting copies all eighteen settings from another instance.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data {
	// ミューティング関連の設定内容クラス
	public class CMutFunc : CDataAddrress {
		// ミューティングの使用/未使用（初期値）
		public static bool CbInitMutSetting = true;
		// ミューティング解除方式の連続/単発（初期値）
		public static bool CbInitMutKey = false;
		// 途中解析結果カウント機能の使用/未使用（初期値）
		public static bool CbInitAnalysisDataFunc = true;
		// ミューティング入力仕様の設定（初期値）
		public static EMutOpeMode CeInitMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;
		// ミューティング継続時間制限値（初期値）
		public static string CstrInitMutTimeLim = "60";
		// ミューティング入力受付時間の下限値(初期値)
		public static string CstrInitMutInputTimeLimMin = 0.1m.ToString("F1");

		// ミューティング入力受付時間の上限値(初期値)
		public static string CstrInitMutInputTimeLimMax = 4m.ToString("F1");

		// ミューティング入力受付時間中の途切れの最大許容時間(初期値)
		public static string CstrInitMutInputWaveDistortionMaxTime = 0.1m.ToString("F1");

		// ミューティング終了確定待機時間(初期値)
		public static string CstrInitMutEndWaitTime = 1m.ToString("F1");

		// L字状ミューティング入力に対するミューティング開始の遅延時間(初期値)
		public static string CstrInitLShapedMutDelayTime = 4m.ToString("F1");
		// 動的ミューティング機能の使用/未使用（初期値）
		public static bool CbInitDynamicMutFunc = false;
		// 動的ミューティング時の遮光許容本数上限設定（初期値）
		public static string CstrInitDynamicMutAllowableBeam = "1";
		// 動的ミューティング時の受光レベル測定時間設定（初期値）
		public static string CstrInitDynamicMutMeasurementTime = "3";
		// オーバーライド機能の使用/未使用（初期値）
		public static bool CbInitOvrdSetting = true;
		// オーバーライドキャンセル入力本数（初期値）
		public static EOvrdCancelSensorCnt CeInitOvrdCancelSensorCnt = EOvrdCancelSensorCnt.INPUT_2_OFF; // オーバーライドキャンセル2本
		// オーバーライド制限時間（初期値）
		public static string CstrInitOvrdTimeLim = "600";
		// オーバーライド入力パルス幅（初期値）
		public static string CstrInitOvrdInputPulseWidth = 1m.ToString("F1");
		// オーバーライド入力許容時間差（初期値）
		public static string CstrInitOvrdInputTemporalDiff = 0.3m.ToString("F1");

		// ミューティングONからOFF(ミューティング継続時間)の下限値(初期値)
		public static string CstrMinMutTimeLim = "1";

		// ミューティングONからOFF(ミューティング継続時間)の上限値(初期値)
		public static string CstrMaxMutTimeLim = "600";

		// ミューティング入力受付時間の下限値の最小値
		public static string CstrMinMutInputTimeLimMin = 0.1m.ToString("F1");

		// ミューティング入力受付時間の下限値の最大値
		public static string CstrMaxMutInputTimeLimMin = 3.9m.ToString("F1");

		// ミューティング入力受付時間の上限値の最小値
		public static string CstrMinMutInputTimeLimMax = 0.2m.ToString("F1");

		// ミューティング入力受付時間の上限値の最大値
		public static string CstrMaxMutInputTimeLimMax = 4m.ToString("F1");

		// ミューティング入力受付時間中の途切れの最大許容時間の最小値
		public static string CstrMinMutInputWaveDistortionMaxTime = 0.1m.ToString("F1");

		// ミューティング入力受付時間中の途切れの最大許容時間の最大値
		public static string CstrMaxMutInputWaveDistortionMaxTime = 1m.ToString("F1");

		// ミューティング終了確定待機時間の最小値
		public static string CstrMinMutEndWaitTime = 0.1m.ToString("F1");

		// ミューティング終了確定待機時間の最大値
		public static string CstrMaxMutEndWaitTime = 1m.ToString("F1");

		// L字状ミューティング入力に対するミューティング開始の遅延時間の最小値
		public static string CstrCntLShapedMutDelayTime = 4m.ToString("F1");

		// 動的ミューティング時の遮光許容本数上限の最小値
		public static string CstrMinDynamicMutAllowableBeam = "0";

		// 動的ミューティング時の遮光許容本数上限の最大値
		public static string CstrMaxDynamicMutAllowableBeam = "3";

		// 動的ミューティング時の受光レベル測定時間の最小値
		public static string CstrMinDynamicMutMeasurementTime = 1m.ToString("F1");

		// 動的ミューティング時の受光レベル測定時間の最大値
		public static string CstrMaxDynamicMutMeasurementTime = 25m.ToString("F1");

		// オーバーライド制限時間の下限値
		public static string CstrMinOvrdTimeLim = "1";

		// オーバーライド制限時間の上限値
		public static string CstrMaxOvrdTimeLim = "600";

		// オーバーライドキャンセル入力オン時間の最小値
		public static string CstrMinOvrdInputPulseWidth = 0.1m.ToString("F1");

		// オーバーライドキャンセル入力オン時間の最大値
		public static string CstrMaxOvrdInputPulseWidth = 5m.ToString("F1");


		// ===================以下、IFUデータ格納用メンバーf===========
		// ミューティング機能の使用/未使用
		public bool DbMutSetting { get; set; }
        // ミューティング解除方式：連続モード/1回入力で解除 true：連続モード false：1回入力で解除
		public bool DbMutKey { get; set; }
        // 途中解析結果カウント機能 true：使用する false：使用しない
		public bool DbAnalysisDataFunc { get; set; }
        // ミューティング入力仕様の設定(0：モード1 1：モード2 10：モード3)
		public EMutOpeMode DeMutOpeMode { get; set; }
        // ミューティング継続時間制限値
		public string DstrMutTimeLim { get; set; }
		// ミューティング入力受付時間の下限値
		public string DstrMutInputTimeLimMin { get; set; }

		// ミューティング入力受付時間の上限値
		public string DstrMutInputTimeLimMax { get; set; }

		// ミューティング入力受付時間中の途切れの最大許容時間
		public string DstrMutInputWaveDistortionMaxTime { get; set; }

		// ミューティング終了確定待機時間
		public string DstrMutEndWaitTime { get; set; }

		// L字状ミューティング入力に対するミューティング開始の遅延時間
		public string DstrLShapedMutDelayTime { get; set; }
        // 動的ミューティングの使用（True）/未使用（False）
        public bool DbDynamicMutFunc { get; set; }
        // 動的ミューティング時の遮光許容本数上限設定
        public string DstrDynamicMutAllowableBeam { get; set; }
        // 動的ミューティング時の受光レベル測定時間設定
        public string DstrDynamicMutMeasurementTime { get; set; }
        // オーバーライド機能の使用（True）/未使用（False）
        public bool DbOvrdSetting { get; set; }
        // オーバーライド関係
        // オーバーライドキャンセル入力本数（1本 or 2本）
        public EOvrdCancelSensorCnt DeOvrdCancelSensorCnt { get; set; }        
        // オーバーライド制限時間
        public string DstrOvrdTimeLim { get; set; }
        // オーバーライド入力パルス幅
        public string DstrOvrdInputPulseWidth { get; set; }
        // オーバーライド入力許容時間差
        public string DstrOvrdInputTemporalDiff { get; set; }

		// ExcelでのInfiを表現するために必要
		// ミューティングONからOFF(ミューティング継続時間)の下限値に対する無限(ミューティング継続時間)
		public static string CstrExInfiMutTimeLim = "0";

		// ミューティング入力受付時間の上限値の最小値に対する無限
		public static string CstrExMinMutInputTimeLimMax = 4.1m.ToString("F1");

		// ミューティング入力受付時間の上限値の最大値に対する無限
		public static string CstrExMaxMutInputTimeLimMax = 60m.ToString("F1");

		// ミューティング入力受付時間の上限値(初期値=無限)
		public static string CstrExInfiMutInputTimeLimMax = 0m.ToString("F1");

		// ミューティング入力受付時間中の途切れの最大許容時間の最小値に対する無限
		public static string CstrExMinMutInputWaveDistortionMaxTime = 1.1m.ToString("F1");

		// ミューティング入力受付時間中の途切れの最大許容時間の最大値に対する無限
		public static string CstrExMaxMutInputWaveDistortionMaxTime = 4m.ToString("F1");

		// ミューティング終了確定待機時間の最小値に対する無限
		public static string CstrExMinMutEndWaitTime = 1.1m.ToString("F1");

		// ミューティング終了確定待機時間の最大値に対する無限
		public static string CstrExMaxMutEndWaitTime = 20m.ToString("F1");

		// L字状ミューティング入力に対するミューティング開始の遅延時間の最小値に対する無限
		public static string CstrExMinLShapedMutDelayTime = 4.1m.ToString("F1");

		// L字状ミューティング入力に対するミューティング開始の遅延時間の最大値に対する無限
		public static string CstrExMaxLShapedMutDelayTime = 20m.ToString("F1");

		// 動的ミューティング時の遮光許容本数上限の最小値に対する無限
		public static string CstrExMinDynamicMutAllowableBeam = "4";

		// 動的ミューティング時の遮光許容本数上限の最大値に対する無限
		public static string CstrExMaxDynamicMutAllowableBeam = "5";

		// オーバーライド制限時間の下限値に対する無限
		public static string CstrExInfiOvrdTimeLim = "0";

		// コンストラクタ
		// 本クラスをインスタンス化した場合、必ずコンストラクタが実行される
		// CMutFuncクラス(特定メーカー専用のミューティング設定クラス”別"に継承した場合は
		// CMutFuncクラスのコンストラクタが呼び出されるようにするため、複数クラスで共通利用する場合で
		// あっても、インスタンスを作成する場合は行うように設定すること（でないと初期化処理がされない)
		public CMutFunc() {
			// 各メンバーの初期化
			DbMutSetting = CbInitMutSetting;
			// Each setting starts from its public static Init value; those statics can be
			// reassigned, which affects only instances constructed afterwards.
			DbMutKey = CbInitMutKey;
			DbAnalysisDataFunc = CbInitAnalysisDataFunc;
			// The starting mode TEMPORAL_DIFF_INPUT_MODE_1 is the one GetDataText writes as "00".
			DeMutOpeMode = CeInitMutOpeMode;
			DstrMutTimeLim = CstrInitMutTimeLim;
			DstrMutInputTimeLimMin = CstrInitMutInputTimeLimMin;
			DstrMutInputTimeLimMax = CstrInitMutInputTimeLimMax;
			DstrMutInputWaveDistortionMaxTime = CstrInitMutInputWaveDistortionMaxTime;
			DstrMutEndWaitTime = CstrInitMutEndWaitTime;
			DstrLShapedMutDelayTime = CstrInitLShapedMutDelayTime;
			DbDynamicMutFunc = CbInitDynamicMutFunc;
			// The default measurement time "3" has no decimal part, unlike the F1-formatted
			// defaults, but it encodes the same as "3.0": 3 times 100 is 300.
			DstrDynamicMutAllowableBeam = CstrInitDynamicMutAllowableBeam;
			DstrDynamicMutMeasurementTime = CstrInitDynamicMutMeasurementTime;
			DbOvrdSetting = CbInitOvrdSetting;
			DeOvrdCancelSensorCnt = CeInitOvrdCancelSensorCnt;
			DstrOvrdTimeLim = CstrInitOvrdTimeLim;
			DstrOvrdInputPulseWidth = CstrInitOvrdInputPulseWidth;
			DstrOvrdInputTemporalDiff = CstrInitOvrdInputTemporalDiff;
		}

		// ミューティング機能の使用/未使用
		public bool GetMutSetting() {
			// Returns the same value DbMutSetting exposes; the other settings are read through
			// their properties.
			return DbMutSetting;
		}

		// ミューティング設定処理（他インスタンスからメンバをコピーしたい場合用）
		public void SetMutSetting(CMutFunc DclData)
		{
			// ミューティング機能の使用/未使用
			DbMutSetting = DclData.DbMutSetting;
			// ミューティング解除方式の連続/単発
			DbMutKey = DclData.DbMutKey;
			// 途中解析結果カウント機能の使用/未使用
			DbAnalysisDataFunc = DclData.DbAnalysisDataFunc;
			// ミューティング入力仕様の設定
			DeMutOpeMode = DclData.DeMutOpeMode;
			// ミューティング継続時間制限値
			DstrMutTimeLim = DclData.DstrMutTimeLim;
			// ミューティング入力受付時間の下限値
			DstrMutInputTimeLimMin = DclData.DstrMutInputTimeLimMin;
			// ミューティング入力受付時間の上限値
			DstrMutInputTimeLimMax = DclData.DstrMutInputTimeLimMax;
			// ミューティング入力受付時間中の途切れの最大許容時間
			DstrMutInputWaveDistortionMaxTime = DclData.DstrMutInputWaveDistortionMaxTime;
			// ミューティング終了確定待機時間
			DstrMutEndWaitTime = DclData.DstrMutEndWaitTime;
			// L字状ミューティング入力に対するミューティング開始の遅延時間
			DstrLShapedMutDelayTime = DclData.DstrLShapedMutDelayTime;
			// 動的ミューティング機能の使用/未使用
			DbDynamicMutFunc = DclData.DbDynamicMutFunc;
			// 動的ミューティング時の遮光許容本数上限設定
			DstrDynamicMutAllowableBeam = DclData.DstrDynamicMutAllowableBeam;
			// 動的ミューティング時の受光レベル測定時間設定
			DstrDynamicMutMeasurementTime = DclData.DstrDynamicMutMeasurementTime;
			// オーバーライド機能の使用/未使用
			DbOvrdSetting = DclData.DbOvrdSetting;
			// オーバーライドキャンセル入力本数
			DeOvrdCancelSensorCnt = DclData.DeOvrdCancelSensorCnt;
			// オーバーライド制限時間
			DstrOvrdTimeLim = DclData.DstrOvrdTimeLim;
			// オーバーライド入力パルス幅
			DstrOvrdInputPulseWidth = DclData.DstrOvrdInputPulseWidth;
			// オーバーライド入力許容時間差
			DstrOvrdInputTemporalDiff = DclData.DstrOvrdInputTemporalDiff;
		}

		// データオブジェクトテキスト化処理
		public string GetDataText() {
			// Fields are appended in a fixed order that RefreshData reads back in the same order,
			// so adding or moving a field here needs the same change there and in the width
			// constants it uses.
			string Dstr;

			// ミューティング機能の使用/未使用
			if (DbMutSetting == false) {
				Dstr = "00";
			} else {
				Dstr = "01";
			}

			// ミューティング解除方式の連続/単発
			if (DbMutKey == false) {
				Dstr += "00";
			} else {
				Dstr += "01";
			}            

			// 途中解析結果カウント機能の使用/未使用
			if (DbAnalysisDataFunc == false) {
				Dstr += "00";
			} else {
				Dstr += "01";
			}

			// ミューティング仕様切り替え処理
			if (DeMutOpeMode == EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1) {
                // Only the two temporal-difference modes have their own codes; any other mode
                // value, including SIMULTANEOUS_INPUT_MODE, is written as "03".
                Dstr += "00";
			} else if (DeMutOpeMode == EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2) {
                Dstr += "01";
			} else {
                Dstr += "03";
			}		

			// ミューティング継続時間制限値
			string DstrNum;
			// The duration limit is stored in tenths: the default "60" gives 600, 0x0258, written
			// as "5802". decimal.Parse uses the current culture, as the F1 formatting of the
			// defaults does, and the int cast truncates anything finer than tenths.
			int DiCnt = (int)(decimal.Parse(this.DstrMutTimeLim) * 10);
			DstrNum = DiCnt.ToString("X4");

			// X4 gives exactly four hex digits only while the scaled value is within 0 to 65535;
			// the low-byte pair is written first, then the high-byte pair.
			Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

			// ミューティング入力受付時間の下限値
			DiCnt = (int)(decimal.Parse(this.DstrMutInputTimeLimMin) * 100);
			// This and the following times are in hundredths: the lower input window limit 0.1
			// becomes 10, 0x000A, written as "0A00".
			DstrNum = DiCnt.ToString("X4");

			Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

			// ミューティング入力受付時間の上限値
			DiCnt = (int)(decimal.Parse(this.DstrMutInputTimeLimMax) * 100);
			// The default upper window limit 4.0 becomes 400, 0x0190, written as "9001".
			DstrNum = DiCnt.ToString("X4");

			Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

			// ミューティング入力受付時間中の途切れの最大許容時間
			DiCnt = (int)(decimal.Parse(this.DstrMutInputWaveDistortionMaxTime) * 100);
			// The default break tolerance 0.1 also becomes 10 and is written as "0A00".
			DstrNum = DiCnt.ToString("X4");

			Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

			// ミューティング終了確定待機時間
			DiCnt = (int)(decimal.Parse(this.DstrMutEndWaitTime) * 100);
			// The default end wait 1.0 becomes 100 and is written as "6400".
			DstrNum = DiCnt.ToString("X4");

			Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

			// L字状ミューティング入力に対するミューティング開始の遅延時間
			DiCnt = (int)(decimal.Parse(this.DstrLShapedMutDelayTime) * 100);
			// The default L-shaped delay 4.0 encodes like the upper window limit, as "9001".
			DstrNum = DiCnt.ToString("X4");

			Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);
            
            // 動的ミューティング機能の使用/未使用
			if (DbDynamicMutFunc == false) {
				Dstr += "00";
			} else {
				Dstr += "01";
			}

			// 動的ミューティング時の遮光許容本数上限設定
			Dstr += int.Parse(this.DstrDynamicMutAllowableBeam).ToString("X2");

            // 動的ミューティング時の受光レベル測定時間設定
			DiCnt = (int)(decimal.Parse(this.DstrDynamicMutMeasurementTime) * 100);
			// The beam limit before this is a single X2 byte with no swap, so it must be 0 to 255;
			// the measurement time uses hundredths again, so the default 3 becomes 300, 0x012C,
			// written as "2C01".
			DstrNum = DiCnt.ToString("X4");

            Dstr += DstrNum.Substring(2, 2);
			Dstr += DstrNum.Substring(0, 2);

            // オーバーライド機能の使用/未使用
			if (DbOvrdSetting == false) {
				Dstr += "00";
			} else {
				Dstr += "01";
			}
            // オーバーライドキャンセル設定
            if (DeOvrdCancelSensorCnt == EOvrdCancelSensorCnt.INPUT_1_OFF) {
				// Only INPUT_1_OFF writes "00"; any other count value writes "01".
				Dstr += "00";
			} else {
				Dstr += "01";
			}

			// オーバーライド制限時間
			DiCnt = int.Parse(this.DstrOvrdTimeLim) * 10;
			// The override limit goes through int.Parse, so it must be a whole number; the default
			// "600" becomes 6000, 0x1770, written as "7017", while "600.0" would make int.Parse
			// throw.
			DstrNum = DiCnt.ToString("X4");

            Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

            // オーバーライド入力パルス幅
            DiCnt = (int)(decimal.Parse(this.DstrOvrdInputPulseWidth) * 100);
			// The default pulse width 1.0 becomes 100 and is written as "6400".
			DstrNum = DiCnt.ToString("X4");

            Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

            // オーバーライド入力許容時間差
			DstrNum = ((int)(decimal.Parse(this.DstrOvrdInputTemporalDiff) * 100)).ToString("X4");

            // The default allowed time difference 0.3 becomes 30, 0x001E, written as "1E00".
            Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

			// With every value in range the record holds 8 one-byte and 10 two-byte fields, 28
			// bytes or 56 hex digits.
			return Dstr;
		}

		// IFUデータチェック処理
		public bool IsEqual() {
			// The check is an ordinal match of whole texts, so it is false when the stored record
			// uses other flag bytes such as "FF", even if RefreshData would decode the same
			// settings.
			return (CIFUData.DstrMutFunc.Equals(GetDataText()));
		}

		// データオブジェクトのテキスト化
		public void RefreshData(string DstrDataText) {
			// Reads fields in the order GetDataText writes them, advancing DiIndex by each width
			// constant; text shorter than the sum of those widths makes Substring throw.
			int DiIndex = 0;
			string Dstr;

			// ミューティング機能の使用/未使用
			Dstr = DstrDataText.Substring(DiIndex, CiMutFuncSetting);
			// Any flag byte other than "00" counts as true.
			if (Dstr == "00") {
				DbMutSetting = false;
			} else {
				DbMutSetting = true;
			}

			// Every later read starts from this running offset, so each width must equal the width
			// GetDataText emitted for that field.
			DiIndex = DiIndex + CiMutFuncSetting;

			// ミューティング解除方式の連続/単発
			Dstr = DstrDataText.Substring(DiIndex, CiMutKey);
			if (Dstr == "00") {
				DbMutKey = false;
			} else {
				DbMutKey = true;
			}

			DiIndex = DiIndex + CiMutKey;

			// 途中解析結果カウント機能の使用/未使用
			Dstr = DstrDataText.Substring(DiIndex, CiMutAnalysisData);
			if (Dstr == "00") {
				DbAnalysisDataFunc = false;
			} else {
				DbAnalysisDataFunc = true;
			}

			DiIndex = DiIndex + CiMutAnalysisData;

			// ミューティング仕様切り替え
			Dstr = DstrDataText.Substring(DiIndex, CiMutOperationMode);
			if (Dstr == "00") {
                DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;
			} else if (Dstr == "01") {
                DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2;
			} else {
                // Any code other than "00" or "01" maps to SIMULTANEOUS_INPUT_MODE, which is how
                // the "03" written by GetDataText reads back.
                DeMutOpeMode = EMutOpeMode.SIMULTANEOUS_INPUT_MODE;
			}
            
            DiIndex = DiIndex + CiMutOperationMode;

			// ミューティング継続時間制限値
			string DstrNum;
			int DiCnt = 0;

			// ビッグエンディアンをリトルエンディアンに変換してint型へ変換
			Dstr = DstrDataText.Substring(DiIndex, CiMutTimeLimit);
			// The two byte pairs are swapped back to high byte first, so "5802" becomes "0x0258",
			// which is 600.
			DstrNum = "0x" + Dstr.Substring(2, 2)
			              + Dstr.Substring(0, 2);
			// Convert.ToInt32 with base 16 accepts the 0x prefix; a pair that is not hex makes it
			// throw FormatException.
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			// Dividing by 10 and casting to int drops any tenth, so both 600 and 605 give "60".
			DstrMutTimeLim = ((int)(DiCnt / (decimal)(10))).ToString("D");
			DiIndex = DiIndex + CiMutTimeLimit;

			// ビッグエンディアンをリトルエンディアンに変換してint型へ変換
			Dstr = DstrDataText.Substring(DiIndex, CiMutInputTimeLimitMin);
			DstrNum = "0x" + Dstr.Substring(2, 2)
			              + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			// Hundredths become seconds with one decimal place in the current culture: 10 gives
			// "0.1" and 400 gives "4.0".
			DstrMutInputTimeLimMin = (DiCnt / (decimal)100).ToString("F1");
			DiIndex += CiMutInputTimeLimitMin;

			// ビッグエンディアンをリトルエンディアンに変換してint型へ変換
			Dstr = DstrDataText.Substring(DiIndex, CiMutInputTimeLimitMax);
			DstrNum = "0x" + Dstr.Substring(2, 2)
			              + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			DstrMutInputTimeLimMax = (DiCnt / (decimal)100).ToString("F1");
			DiIndex += CiMutInputTimeLimitMax;

			// ビッグエンディアンをリトルエンディアンに変換してint型へ変換
			Dstr = DstrDataText.Substring(DiIndex, CiMutSplitTime);
			DstrNum = "0x" + Dstr.Substring(2, 2)
			              + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			// The same hundredths decoding serves the break tolerance and, below, the end wait and
			// L-shaped delay times.
			DstrMutInputWaveDistortionMaxTime = (DiCnt / (decimal)100).ToString("F1");
			DiIndex += CiMutSplitTime;

			// ビッグエンディアンをリトルエンディアンに変換してint型へ変換
			Dstr = DstrDataText.Substring(DiIndex, CiMutEndWaitTime);
			DstrNum = "0x" + Dstr.Substring(2, 2)
			              + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			DstrMutEndWaitTime = (DiCnt / (decimal)100).ToString("F1");
			DiIndex += CiMutEndWaitTime;

			// ビッグエンディアンをリトルエンディアンに変換してint型へ変換
			Dstr = DstrDataText.Substring(DiIndex, CiMutDelayTimeLShaped);
			DstrNum = "0x" + Dstr.Substring(2, 2) + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			DstrLShapedMutDelayTime = (DiCnt / (decimal)100).ToString("F1");
			DiIndex += CiMutDelayTimeLShaped;
            
            // 動的ミューティングの機能の使用/未使用
			Dstr = DstrDataText.Substring(DiIndex, CiMutDynamicFunc);
			if (Dstr == "00") {
				DbDynamicMutFunc = false;
			} else {
				DbDynamicMutFunc = true;
			}

			DiIndex += CiMutDynamicFunc;

		  	// 動的ミューティング時の遮光許容本数上限設定
			DstrNum = "0x" + DstrDataText.Substring(DiIndex, CiMutDynamicAllowableBeam);
			// The beam limit is one byte taken as is, with no swap, so "01" gives 1, stored as
			// "1".
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			DstrDynamicMutAllowableBeam = DiCnt.ToString("D");
			DiIndex = DiIndex + CiMutDynamicAllowableBeam;

			// ビッグエンディアンをリトルエンディアンに変換してint型へ変換
			Dstr = DstrDataText.Substring(DiIndex, CiMutMeasureTime);
			DstrNum = "0x" + Dstr.Substring(2, 2) + Dstr.Substring(0, 2);
			// Measurement time returns in F1 form, so the default "3" comes back as "3.0" after a
			// round trip through the record.
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

		  	// 動的ミューティング時の受光レベル測定時間設定
			DstrDynamicMutMeasurementTime = (DiCnt / (decimal)100).ToString("F1");
			DiIndex += CiMutMeasureTime;

            // オーバーライド機能の使用/未使用
			Dstr = DstrDataText.Substring(DiIndex, CiMutOverrideFunc);
			if (Dstr == "00") {
				DbOvrdSetting = false;
			} else {
				DbOvrdSetting = true;
			}

			DiIndex += CiMutOverrideFunc;
            
            // オーバーライドキャンセル設定
			Dstr = DstrDataText.Substring(DiIndex, CiMutOverrideCancelSensorCnt);
			if (Dstr == "00") {
                DeOvrdCancelSensorCnt = EOvrdCancelSensorCnt.INPUT_1_OFF;             
			} else {
                // Any code other than "00" becomes INPUT_2_OFF.
                DeOvrdCancelSensorCnt = EOvrdCancelSensorCnt.INPUT_2_OFF;
			}

			DiIndex += CiMutOverrideCancelSensorCnt;

            // オーバーライド制限時間
			Dstr = DstrDataText.Substring(DiIndex, CiMutOverrideTimeLimit);
			// Like the other two-byte fields, the override limit is swapped back, so "7017"
			// becomes "0x1770", which is 6000.
			DstrNum = "0x" + Dstr.Substring(2, 2) + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			// Integer division by 10 turns 6000 back into "600" and discards any remaining tenth.
			DstrOvrdTimeLim = (DiCnt / 10).ToString("D");
			DiIndex = DiIndex + CiMutOverrideTimeLimit;

            // オーバーライド入力パルス幅
			Dstr = DstrDataText.Substring(DiIndex, CiMutOverrideInputPulseWidth);
			DstrNum = "0x" + Dstr.Substring(2, 2) + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			// Pulse width and time difference come back as F1 text: 100 gives "1.0" and 30 gives
			// "0.3".
			DstrOvrdInputPulseWidth = (DiCnt / (decimal)100).ToString("F1");
			DiIndex = DiIndex + CiMutOverrideInputPulseWidth;

            // オーバーライド入力許容時間差
			Dstr = DstrDataText.Substring(DiIndex, CiMutOverrideInputTmpDiff);
			DstrNum = "0x" + Dstr.Substring(2, 2) + Dstr.Substring(0, 2);
			DiCnt = System.Convert.ToInt32(DstrNum, 16);

			DstrOvrdInputTemporalDiff = (DiCnt / (decimal)100).ToString("F1");
			DiIndex = DiIndex + CiMutOverrideInputTmpDiff;
		}
	}
}

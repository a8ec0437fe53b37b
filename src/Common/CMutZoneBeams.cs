using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.Common
{
    /// <summary>
    /// ミュートゾーンビームクラス
    /// </summary>
    internal class CMutZoneBeams : CZoneBeams
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDlstBeams">ビームリスト</param>
        /// <param name="inDiTotalNumOfBeams">センサ搭載総ビーム数</param>
        public CMutZoneBeams(List<string> inDlstBeams, int inDiTotalNumOfBeams)
             : base(inDlstBeams, inDiTotalNumOfBeams)
        {}
    }
}

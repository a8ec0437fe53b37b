/*
 * Each window creates its own CSafetyDistanceCalculationViewModel and sets it as the DataContext,
 * so every opened calculation window binds to separate view model state.
 */
using System.Windows;
using System.Windows.Controls;

using SDManager2.ViewModels;
using SDManager2.Common;


namespace SDManager2.View
{
    /// <summary>
    /// 安全距離計算画面
    /// </summary>
    public partial class CSafetyDistanceCalculation : Window
    {
        /// <summary>
        /// コンストラクタ初期化
        /// </summary>
        public CSafetyDistanceCalculation()
        {
            InitializeComponent();

            CSafetyDistanceCalculationViewModel test = new CSafetyDistanceCalculationViewModel();
            this.DataContext = test;
        }
    }
}

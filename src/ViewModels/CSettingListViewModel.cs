/*
 * Builds the list of setting values shown before a write, and writes the edited setting parameters
 * to the connected sensors. The constructor decides whether writing is allowed from the sensor
 * versions, each channel's floating-blanking setting and LimitationCheck. It then fills
 * SettingParamList by comparing each current value's text with the text held in CIFUData.
 * WriteDataFunc repeats the mode and adjustment check and verifies the CRC. It switches the sensor
 * into setting mode if needed, runs the write, read-back, check and enable sequence inside a
 * waiting dialog, and reports the outcome through the shared warning-message view model held by
 * CMainWindowViewModel.
 */
using SDManager2.View;
using System;
using System.Collections.Generic;
using System.Windows;
using SDManager2.Common.Data;
using SDManager2.ViewModels.Parameter;



namespace SDManager2.ViewModels
{
  public class CSettingListViewModel : SDManager2.Common.CViewModelBase
  {
    //------------------------------------------------------------
    // Callback
    //------------------------------------------------------------
    public delegate void CloseWindow();
    /// <summary>
    /// Set by the owner of the window; CloseSettingList invokes it only when it is not null, so
    /// leaving it unset makes closing do nothing.
    /// </summary>
    public CloseWindow CloseWindowCallBack;

    //------------------------------------------------------------
    // Constructor
    //------------------------------------------------------------
    public CSettingListViewModel()
    {
      // Set through the backing field, so no property-change notice is raised here.
      this.isWriteVisible = Visibility.Visible;

      int DiConnCount = CMainWindowViewModel.DclAppInfo.DiConnection;

      // DbWriteButEnable ends false if any connected channel is not a version-0 sensor;
      // DbCheckFilterEnable ends true if any version-0 channel has its first floating blanking set
      // to LOCKOUT_DISABLED.
      bool DbWriteButEnable = true;
      bool DbCheckFilterEnable = false;
      bool DbCheckAdjus = false;

      for (int i = 0; i < DiConnCount; i++)
      {
        // Is 3-in-1 sensor ?
        if ((int)(CMainWindowViewModel.DclAppInfo.DeSensorVer[i]) == 0)
        {
          if (CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(i).GetFltMonFuncSetting() == SDManager2.Common.Setting.EFltMonFuncSetting.LOCKOUT_DISABLED)
          {
            DbCheckFilterEnable = true;
          }
        }
        else
        {
          DbWriteButEnable = false;
        }
      }

      // Overwrites the initial false; in modes other than SETTING_ADMIN and TEACHING_TOOL this is
      // always true.
      DbCheckAdjus = this.LimitationCheck();

      // Writing is blocked when every channel is version 0, at least one has lockout disabled and
      // more than one sensor is connected, or when the limitation check fails. For example, two
      // version-0 sensors with CH2 lockout disabled give false, while a single such sensor stays
      // enabled if the limitation check passes.
      if ((DbWriteButEnable && DbCheckFilterEnable && DiConnCount > 1) || DbCheckAdjus == false)
      {
        this.IsWriteEnable = false;
      }
      else
      {
        this.IsWriteEnable = true;
      }

      // Built only here, so later edits to the parameters are not reflected in this list.
      this.SettingParamList = CreateSettingParamList(CMainWindowViewModel.DclSettingParameter, DiConnCount);
    }

    /// <summary>
    /// 書き込む設定の一覧 (チャンネル, 機能, 設定値, 読込時から変更があるか)
    /// </summary>
    public List<CSettingParamListItemInfo> SettingParamList { get; private set; }

    /// <summary>
    /// 設定の一覧を作る: 各機能のデータを読込時のデータ (CIFUData) と比べる
    /// </summary>
    /// <param name="DclParam">設定パラメータ</param>
    /// <param name="DiConnCount">接続数</param>
    /// <returns>一覧</returns>
    public static List<CSettingParamListItemInfo> CreateSettingParamList(CSettingParameter DclParam, int DiConnCount)
    {
      // Items come in this order: eleven per-channel entries for each connection, labelled CH1,
      // CH2 and so on, then fourteen shared entries with an empty channel, plus PNP / NPN when
      // IsRRSensor(0) is true. Two connections give 2 × 11 + 14 = 36 items, or 37. Each
      // per-channel CIFUData array is indexed by connection number, so it must hold at least
      // DiConnCount entries.
      List<CSettingParamListItemInfo> DlstItem = new List<CSettingParamListItemInfo>();
      for (int i = 0; i < DiConnCount; i++)
      {
        string DstrChannel = "CH" + (i + 1);
        AddItem(DlstItem, DstrChannel, "Power-on time threshold", DclParam.GetPowerOnTime(i).GetDataText(), CIFUData.DstrPowerOnTime[i]);
        AddItem(DlstItem, DstrChannel, "Muting zone", DclParam.GetMutZone(i).GetDataText(), CIFUData.DstrMutZone[i]);
        AddItem(DlstItem, DstrChannel, "Fixed blanking 1", DclParam.GetFixBlanking_0(i).GetDataText(), CIFUData.DstrFixBlanking0[i]);
        AddItem(DlstItem, DstrChannel, "Fixed blanking 2", DclParam.GetFixBlanking_1(i).GetDataText(), CIFUData.DstrFixBlanking1[i]);
        AddItem(DlstItem, DstrChannel, "Fixed blanking 3", DclParam.GetFixBlanking_2(i).GetDataText(), CIFUData.DstrFixBlanking2[i]);
        AddItem(DlstItem, DstrChannel, "Floating blanking 1", DclParam.GetFltBlanking_0(i).GetDataText(), CIFUData.DstrFltBlanking0[i]);
        AddItem(DlstItem, DstrChannel, "Floating blanking 2", DclParam.GetFltBlanking_1(i).GetDataText(), CIFUData.DstrFltBlanking1[i]);
        AddItem(DlstItem, DstrChannel, "Floating blanking 3", DclParam.GetFltBlanking_2(i).GetDataText(), CIFUData.DstrFltBlanking2[i]);
        AddItem(DlstItem, DstrChannel, "Floating blanking 4", DclParam.GetFltBlanking_3(i).GetDataText(), CIFUData.DstrFltBlanking3[i]);
        AddItem(DlstItem, DstrChannel, "Warning zone", DclParam.GetWarningZoneFunc(i).GetDataText(), CIFUData.DstrWarningZoneFunc[i]);
        AddItem(DlstItem, DstrChannel, "Specified beams", DclParam.GetSpecifiedBeamSetting(i).GetDataText(), CIFUData.DstrSpecifiedBeamSetting[i]);
      }
      AddItem(DlstItem, "", "Interlock", DclParam.GetInterlockSetting().GetDataText(), CIFUData.DstrInterlockSetting);
      AddItem(DlstItem, "", "Pre-reset", DclParam.GetPreReset().GetDataText(), CIFUData.DstrPreReset);
      AddItem(DlstItem, "", "PSDI", DclParam.GetPsdiFunc().GetDataText(), CIFUData.DstrPsdiFunc);
      AddItem(DlstItem, "", "EDM", DclParam.GetEDMSetting().GetDataText(), CIFUData.DstrEDMSetting);
      AddItem(DlstItem, "", "Load switching count threshold", DclParam.GetLoadOpenCloseCnt().GetDataText(), CIFUData.DstrLoadOpenCloseCnt);
      AddItem(DlstItem, "", "Operating range", DclParam.GetOperatingRange().GetDataText(), CIFUData.DstrOperatingRange);
      AddItem(DlstItem, "", "Muting", DclParam.GetMutFunc().GetDataText(), CIFUData.DstrMutFunc);
      AddItem(DlstItem, "", "Auxiliary output", DclParam.GetAuxiliaryOutput().GetDataText(), CIFUData.DstrAuxiliaryOutput);
      AddItem(DlstItem, "", "End cap lamp (red)", DclParam.GetEndCapLampInfo().GetEndCapLampRed().GetDataText(), CIFUData.DstrEndCapLampRed);
      AddItem(DlstItem, "", "End cap lamp (orange)", DclParam.GetEndCapLampInfo().GetEndCapLampOrange().GetDataText(), CIFUData.DstrEndCapLampOrange);
      AddItem(DlstItem, "", "End cap lamp (green)", DclParam.GetEndCapLampInfo().GetEndCapLampGreen().GetDataText(), CIFUData.DstrEndCapLampGreen);
      AddItem(DlstItem, "", "Fixed blanking function", DclParam.GetFixBlankingFunc().GetDataText(), CIFUData.DstrFixBlankingFunc);
      AddItem(DlstItem, "", "Floating blanking function", DclParam.GetFltBlankingFunc().GetDataText(), CIFUData.DstrFltBlankingFunc);
      AddItem(DlstItem, "", "Response time", DclParam.GetResponseTimeSelectionSetting().GetDataText(), CIFUData.DstrResponseTimeSelectionSetting);
      // Only the first sensor is tested, and the PNP / NPN row is then added last.
      if (CMainWindowViewModel.IsRRSensor(0))
      {
        AddItem(DlstItem, "", "PNP / NPN", DclParam.GetPnpNpnSelectionSetting().GetDataText(), CIFUData.DstrPnpNpnFunc);
      }
      return DlstItem;
    }

    private static void AddItem(List<CSettingParamListItemInfo> DlstItem, string DstrChannel, string DstrFunc, string DstrNew, string DstrHeld)
    {
      // The changed flag uses ordinal string inequality on display texts, so equal texts give
      // false and any textual difference, including case or spacing, gives true.
      DlstItem.Add(new CSettingParamListItemInfo(DstrChannel, DstrFunc, DstrNew, DstrNew != DstrHeld));
    }

    //------------------------------------------------------------
    // Public Methods
    //------------------------------------------------------------
    public void CloseSettingList()
    {
      if (this.CloseWindowCallBack != null)
      {
        this.CloseWindowCallBack();
      }
    }

    //write setting parameter
    public bool WriteDataFunc()
    {
      // Returns true only when the limitation check, CRC check, mode change, write, read-back,
      // parameter check and the enabling of every connection all succeed. It posts a warning
      // message on every path except a rejection by CheckFunctionLimitation, which adds none here.
      SDManager2.Common.Setting.EErrorCode enError = SDManager2.Common.Setting.EErrorCode.NORMAL;
      SDManager2.Common.Data.CSettingParameterInfo cSettingParamInfo;
      Action WaitAsyncClick = null;
      bool DbCanWrite = false;
      bool DbResult = false;
      bool DbResultLimit = true;

      //----------------------------------------------------------
      // Operation Limitation
      int DiConnectCnt = CMainWindowViewModel.DclAppInfo.DiConnection;

      // Same rule as LimitationCheck, but the missing-adjustment case also posts a warning; other
      // modes skip the check and keep DbResultLimit true.
      if ((CMainWindowViewModel.DclAppInfo.DeSensorMode == SDManager2.Common.Setting.ESensorMode.SETTING_ADMIN) ||
          (CMainWindowViewModel.DclAppInfo.DeSensorMode == SDManager2.Common.Setting.ESensorMode.TEACHING_TOOL))
      {
        if (CMainWindowViewModel.DclAppInfo.IsFltAdjustment == true)
        {
          string strclassname = this.GetType().Name;

          ViewModels.Parameter.CFunctionLimitation ChangeFuncLimit = new ViewModels.Parameter.CFunctionLimitation();

          DbResultLimit = ChangeFuncLimit.CheckFunctionLimitation(strclassname);
        }
        else
        {
          CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.WarMess_Please_Execute_Zone_Ajustment);
          DbResultLimit = false;
        }
      }

      if (DbResultLimit)
      {
        //----------------------------------------------------------
        // Write start
        // CRC Check
        enError = CMainWindowViewModel.DclSettingParameterCtrl.CheckCRCforWrite(CMainWindowViewModel.DclSettingParameter, DiConnectCnt);


        // A CRC error stops here with the CRC message and no write to the sensors.
        if (enError == SDManager2.Common.Setting.EErrorCode.NORMAL)
        {

          // Mode Change to Setting Mode
          if ((CMainWindowViewModel.DclAppInfo.DeSensorMode == SDManager2.Common.Setting.ESensorMode.SETTING_USER) ||
            (CMainWindowViewModel.DclAppInfo.DeSensorMode == SDManager2.Common.Setting.ESensorMode.SETTING_ADMIN) ||
            (CMainWindowViewModel.DclAppInfo.DeSensorMode == SDManager2.Common.Setting.ESensorMode.TEACHING_TOOL))
          {
            DbCanWrite = true;
          }
          else
          {
            // In any other mode the user must confirm. On OK the sensor is switched to
            // SETTING_USER, and the cached mode is updated only if that succeeds; on Cancel or
            // failure DbCanWrite stays false.
            if (MessageBox.Show(SDManager2.Properties.Resources.Msg_Sensor_Mode_Change_To_Setting, "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
              // Change to Setting Mode
              enError = CMainWindowViewModel.DclIFU.SetSensorMode(SDManager2.Common.Setting.ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");

              if (enError == SDManager2.Common.Setting.EErrorCode.NORMAL)
              {
                CMainWindowViewModel.DclAppInfo.DeSensorMode = SDManager2.Common.Setting.ESensorMode.SETTING_USER;
                DbCanWrite = true;
              }
            }
          }

          string DstrWait = SDManager2.Properties.Resources.Msg_Please_Wait;
          if (WaitAsyncClick == null)
          {
            // The lambda captures enError, DbCanWrite, cSettingParamInfo and DbResult as variables
            // of this method, so the code after ShowDialog reads what it stored. When DbCanWrite
            // is false it does nothing and DbResult stays false, so a cancelled mode change also
            // ends in the communication-fail message.
            WaitAsyncClick = () =>
            {
              if (DbCanWrite)
              {

                enError = CMainWindowViewModel.DclIFU.WriteSettingParameter(CMainWindowViewModel.DclSettingParameter, CMainWindowViewModel.DclAppInfo.DeSensorMode, DiConnectCnt);

                if (enError == SDManager2.Common.Setting.EErrorCode.NORMAL)
                {
                  cSettingParamInfo = CMainWindowViewModel.DclIFU.ReadSettingParameter(CMainWindowViewModel.DclAppInfo.DiConnection,
                                                                                        CMainWindowViewModel.DclAppInfo.DeSensorMode,
                                                                                        CMainWindowViewModel.DclAppInfo.DeSensorVer[0]);
                  /// setting parameter check
                  SDManager2.Common.Data.CSettingParameterInfo cCheckParaInfo = new SDManager2.Common.Data.CSettingParameterInfo();

                  // cCheckParaInfo wraps the edited parameters held by the application, not the
                  // read-back ones; CheckParameter runs on them after the UI refresh.
                  cCheckParaInfo.SetSettingParameter(CMainWindowViewModel.DclSettingParameter);

                  if (cSettingParamInfo.GetErrorCode() == SDManager2.Common.Setting.EErrorCode.NORMAL)
                  {
                    //sensor status reload
                    CMainWindowViewModel.UpdateUISettingParamDelegate(false, 0);

                    if (cCheckParaInfo.CheckParameter(DiConnectCnt, false, 0))
                    {
                      //write success
                      //write & save enable
                      for (int nConnectCount = 0; nConnectCount < DiConnectCnt; nConnectCount++)
                      {
                        // Enables connections in order 0, 1 and so on. The first failure stops the
                        // loop and leaves enError non-NORMAL, so the CRC is not saved and DbResult
                        // stays false even if earlier connections were enabled.
                        enError = CMainWindowViewModel.DclIFU.ExeEnableData(nConnectCount);

                        if (enError != SDManager2.Common.Setting.EErrorCode.NORMAL)
                        {
                          break;
                        }
                      }

                      if (enError == SDManager2.Common.Setting.EErrorCode.NORMAL)
                      {
                        // The CRC is saved from the read-back parameters, and only after every
                        // connection has been enabled.
                        CMainWindowViewModel.DclSettingParameterCtrl.SaveCRCforReadWrite(cSettingParamInfo.GetSettingParameter(), CMainWindowViewModel.DclAppInfo.DiConnection);
                        DbResult = true;
                      }
                    }
                  }
                }


              }
            };
          }

          // The write sequence runs as this modal dialog's action; DbResult is examined after
          // ShowDialog returns.
          CDlgWaiting WaitDialog = new CDlgWaiting(DstrWait, WaitAsyncClick);
          WaitDialog.ShowDialog();

          //----------------------------------------------------------
          // Write end

          if (DbResult)
          {
            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.WarMess_SuccessToWrite);
          }
          else
          {
            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.WarMess_CommunicationFail);
          }

        }
        else
        {
          CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.Msg_CRC_Error);
        }
      }

      return DbResult;
    }

    /// <summary>
    /// Same mode and adjustment rule as WriteDataFunc but without a message. It returns true in any
    /// mode other than SETTING_ADMIN or TEACHING_TOOL. In those two modes it returns false when
    /// IsFltAdjustment is not set, and otherwise the result of CheckFunctionLimitation for this
    /// object's runtime class name.
    /// </summary>
    public bool LimitationCheck()
    {
      bool DbResultLimit = true;
      int DiConnectCnt = CMainWindowViewModel.DclAppInfo.DiConnection;

      if ((CMainWindowViewModel.DclAppInfo.DeSensorMode == SDManager2.Common.Setting.ESensorMode.SETTING_ADMIN) ||
          (CMainWindowViewModel.DclAppInfo.DeSensorMode == SDManager2.Common.Setting.ESensorMode.TEACHING_TOOL))
      {
        if (CMainWindowViewModel.DclAppInfo.IsFltAdjustment == true)
        {
          string strclassname = this.GetType().Name;

          ViewModels.Parameter.CFunctionLimitation ChangeFuncLimit = new ViewModels.Parameter.CFunctionLimitation();

          DbResultLimit = ChangeFuncLimit.CheckFunctionLimitation(strclassname);
        }
        else
        {
          DbResultLimit = false;
        }
      }

      return DbResultLimit;
    }

    //------------------------------------------------------------
    // Properties
    //------------------------------------------------------------
    private Visibility isWriteVisible;
    public Visibility IsWriteVisible
    {
      get
      {
        return this.isWriteVisible;
      }
      set
      {
        this.isWriteVisible = value;
        // The name passed must match the property name exactly for bound controls to refresh.
        RaisePropertyChanged("IsWriteVisible");
      }
    }

    private bool isWriteEnable;
    public bool IsWriteEnable
    {
      get
      {
        return this.isWriteEnable;
      }
      set
      {
        this.isWriteEnable = value;
        RaisePropertyChanged("IsWriteEnable");
      }
    }
  }
}

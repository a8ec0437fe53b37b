/*
 * Keeps a running log of warning messages for display, newest first, each prefixed with a sequence
 * number, and lets the log be cleared.
 */
using System;

namespace SDManager2.ViewModels
{
  public class CWarningMessageViewModel : SDManager2.Common.CViewModelBase
  {
    // Constructor
    public CWarningMessageViewModel()
    {
      // An empty value adds nothing, so warningMessage stays null until the first message; the
      // static counter is reset to 0 for every instance.
      this.WarningMessage = "";

      nWarningMessageIndex = 0;

    }

    /// <summary>
    /// 경구 출력 메시지
    /// </summary>
    private string warningMessage;
    public string WarningMessage
    {
      get { return warningMessage; }
      set
      {
        // A non-empty value is numbered and prepended: after "A" then "B" the text is
        // "2:B\r\n1:A\r\n".
        if (value.Length > 0)
        {
          // At UInt32.MaxValue the counter restarts, so the next number is 1.
          if (nWarningMessageIndex >= UInt32.MaxValue)
          {
            nWarningMessageIndex = 0;
          }

          nWarningMessageIndex++;

          warningMessage = nWarningMessageIndex.ToString() + ":" + value + "\r\n" + warningMessage;

          RaisePropertyChanged("WarningMessage");
        }

        // An empty value only clears the log when ClearWarningMessage has set isInitialize.
        if (isInitialize)
        {
          nWarningMessageIndex = 0;

          warningMessage = "";
          isInitialize = false;
          RaisePropertyChanged("WarningMessage");
        }
      }
    }

    /// <summary>
    /// 경고 메시지 번호
    /// </summary>
    private static UInt32 nWarningMessageIndex;

    /// <summary>
    /// WarningMessage 초기화를 알려주는 Flag
    /// </summary>
    private bool isInitialize;

    //------------------------------------------------------------
    // Public Methods
    //------------------------------------------------------------
    public void SetWarningMessage(string DstrMsg)
    {
      WarningMessage = DstrMsg;
    }

    public void SetWarningMessage(string DstrMsg, string DstrReason)
    {
      WarningMessage = DstrMsg + ":" + DstrReason;
    }

    /// <summary>
    /// The counter is static, so clearing here restarts numbering for all instances.
    /// </summary>
    public void ClearWarningMessage()
    {
      isInitialize = true;

      this.WarningMessage = "";

      nWarningMessageIndex = 0;
    }
  }
}

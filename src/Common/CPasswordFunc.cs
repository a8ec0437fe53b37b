/*
 * Checks password entry in two places: IsValidKey filters single key presses, and IsValidPass
 * checks a finished string. Both accept letters and digits. The key check also lets editing and
 * navigation keys through, while the string check allows only ASCII letters and digits.
 */
using System.Windows.Input;

//----------------------------------------------------------------------------------------------------
/// <summary>
/// パスワード関連共通メソッドクラス
/// </summary>
namespace SDManager2.Common
{
    /// <summary>
    /// パスワード関連共通メソッドクラス
    /// </summary>
    public class CPasswordFunc
    {
        /// <summary>
        /// Key(キー)の判定
        /// </summary>
        /// <param name="pushedKey">PushedKey</param>
        /// <returns>true：有効　false：無効</returns>
        /// <remarks>
        /// Enableキー:
        ///     A～Zキー
        ///     0～9キー
        ///     Deleteキー
        ///     BackSpaceキー
        ///     Tabキー
        ///     Enterキー
        ///     上下左右キー
        /// </remarks>
        public bool IsValidKey(Key pushedKey)
        {
            // A～Z
            if (Key.A <= pushedKey && pushedKey <= Key.Z)
            {
                return true;
            }
            // Keyboard.Modifiers gives the Shift state at the time of the call, so this should run
            // during the key event. Shift blocks only the top-row digits: Shift+D1 is refused,
            // while Shift+A (accepted above) and Shift+NumPad1 pass.
            bool isShiftKey = false;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                isShiftKey = true;
            }
            // 0～9 
            if (((Key.D0 <= pushedKey && pushedKey <= Key.D9) && !isShiftKey) ||
                (Key.NumPad0 <= pushedKey && pushedKey <= Key.NumPad9))
            {
                return true;
            }
            // Delete, BackSpace, Tab, Enter, 上下左右キー
            if (Key.Delete == pushedKey || Key.Back == pushedKey ||
                Key.Tab == pushedKey || Key.Return == pushedKey ||
                Key.Up == pushedKey || Key.Down == pushedKey ||
                Key.Left == pushedKey || Key.Right == pushedKey)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// パスワードの判定
        /// </summary>
        /// <param name="DstrPass">パスワード</param>
        /// <returns>true：有効
        /// false：無効 </returns>
        public bool IsValidPass(string DstrPass)
        {
            // ToCharArray throws on a null string. An empty string skips the loop and returns
            // true, so length is not checked here.
            char[] DclTmpPass = DstrPass.ToCharArray();

            for (int DiCount = 0; DiCount < DstrPass.Length; DiCount++)
            {
                // A character fails only when it is outside all three ASCII ranges A-Z, a-z and
                // 0-9. "Ab3" returns true, "a_b" returns false at the underscore, and accented or
                // full-width letters fail too.
                if (DclTmpPass[DiCount] < 'A' || DclTmpPass[DiCount] > 'Z')
                {
                    if (DclTmpPass[DiCount] < 'a' || DclTmpPass[DiCount] > 'z')
                    {
                        if (DclTmpPass[DiCount] < '0' || DclTmpPass[DiCount] > '9')
                        {
                            return false;
                        }
                    }
                }
            }

            return true;

        }
    }
}

/*
 * Lets XAML turn a TextBox into a number-only box through the attached IsNumeric property. Setting
 * the property runs IsNumericChanged, which attaches OnKeyDown and OnTextChanged to that TextBox's
 * events when the value is true and detaches them when it is false. OnKeyDown then decides, for
 * each key press, whether the key goes through, by leaving Handled false or setting it true. All
 * state lives in the attached property on each TextBox, and the class itself keeps none.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace SDManager2.Common.Behaviors
{
    /// <summary>
    /// This class defines behaviors of the TextBox type.
    /// </summary>
    public class CTextBoxBehaviors
    {
        /// <summary>
		/// Definitions of the attached properties.
		/// </summary>
        #region attached property

        /// <summary>
        /// Numeric input specification
        /// </summary>
        public static readonly DependencyProperty IsNumericProperty =
            DependencyProperty.RegisterAttached("IsNumeric", typeof(bool), typeof(CTextBoxBehaviors),
                new UIPropertyMetadata(false, IsNumericChanged));

        #endregion // attached property

        /// <summary>
        /// Gets the value of attached property IsNumeric.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>The value of the IsNnumeric property</returns>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static bool GetIsNumeric(DependencyObject obj)
        {
            // The cast unboxes the stored value. The metadata default is false, so a box that was
            // never set reads as non-numeric.
            return (bool)obj.GetValue(IsNumericProperty);
        }

        /// <summary>
        /// Sets the value of attached property IsNumeric.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value">An attached property value to be set.</param>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static void SetIsNumeric(DependencyObject obj, bool value)
        {
            obj.SetValue(IsNumericProperty, value);
        }
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// A callback method called when the IsNumeric property value changes.
        /// Register methods to call when key entries are detected, or cancel registration
        /// </summary>
        /// <param name="DclSender">An object that initiates the event of the attached property.</param>
        /// <param name="DclEventArgs">A data structure of the arguments for the event of the attached property.</param>
        private static void IsNumericChanged(DependencyObject DclSender, DependencyPropertyChangedEventArgs DclEventArgs)
        {
            // On anything other than a TextBox the value is still stored, but the callback returns
            // here, so the property has no effect.
            var DclTextBox = DclSender as TextBox;
            if (DclTextBox == null)
            {
                return;
            }
            // First, cancel the registration of the method.
            DclTextBox.KeyDown -= OnKeyDown;
            DclTextBox.TextChanged -= OnTextChanged;
            // Registers the method to be called if the attached property value is true.
            var bNewValue = ((bool)DclEventArgs.NewValue);
            // Because the handlers were just removed, false leaves the box with no filtering. True
            // attaches them exactly once, even when true is set again and again, and removing a
            // handler that was never added does nothing.
            if (bNewValue)
            {
                DclTextBox.KeyDown += OnKeyDown;
                DclTextBox.TextChanged += OnTextChanged;
            }
        }
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Detect key input (a method called via the event of the key input registered in IsNunericChanged)
        /// </summary>
        /// <param name="DclSender">An object that initiates the event of the attached property.</param>
        /// <param name="DclEventArgs">A data structure of the arguments for the event of the attached property.</param>
        private static void OnKeyDown(object DclSender, KeyEventArgs DclEventArgs)
        {
            var DclTextBox = DclSender as TextBox;
            if (DclTextBox == null)
            {
                return;
            }
            // Check numeric input
            if (((Key.D0 <= DclEventArgs.Key) && (DclEventArgs.Key <= Key.D9) ||
                 (Key.NumPad0 <= DclEventArgs.Key) && (DclEventArgs.Key <= Key.NumPad9)) &&
                     DclEventArgs.KeyboardDevice.IsKeyUp(Key.LeftShift) &&
                     DclEventArgs.KeyboardDevice.IsKeyUp(Key.RightShift) ||
                     Key.Delete == DclEventArgs.Key || Key.Back == DclEventArgs.Key ||
                     Key.Decimal == DclEventArgs.Key ||
                     Key.Left == DclEventArgs.Key || Key.Right == DclEventArgs.Key || Key.Tab == DclEventArgs.Key ||
                     (Key.OemPeriod == DclEventArgs.Key || Key.OemComma == DclEventArgs.Key) &&
                     DclEventArgs.KeyboardDevice.IsKeyUp(Key.LeftShift) &&
                     DclEventArgs.KeyboardDevice.IsKeyUp(Key.RightShift))
            {
                // Allowed key: pass the input through
                DclEventArgs.Handled = false;
                return;
            }
            // Reached only by keys outside the test above, which is marked handled and so dropped.
            // Because && binds tighter than ||, the test groups as: a top-row or numpad digit with
            // neither Shift key down; or Delete, Back, Decimal, Left, Right or Tab with any
            // modifiers; or OemPeriod or OemComma with Shift up. So Shift+5 is blocked, Shift+Tab
            // passes, and letters, Space and the minus keys are dropped.
            DclEventArgs.Handled = true;

        }
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Detects a change of TextBox input (a method that is called by the change event of the TextChange
        /// TextChange to handle blank space input, etc., registered in the IsNunericChanged method)
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEventArgs"></param>
        private static void OnTextChanged(object DclSender, TextChangedEventArgs DclEventArgs)
        {
            var DclTextBox = DclSender as TextBox;
            if (DclTextBox == null)
            {
                return;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CTextBoxBehaviors()
        {
        }

    }
}

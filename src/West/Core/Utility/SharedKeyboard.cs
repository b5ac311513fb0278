/*
 * Reports whether Shift is currently held down.
 */
using System.Windows.Forms;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// キーボードの共通処理
    /// </summary>
    public static class SharedKeyboard
    {
        /// <summary>
        /// Shiftキーが押されているか判定します。
        /// </summary>
        public static bool ShiftKeyDown()
        {
            // The mask test is also true when Control or Alt is held together with Shift.
            return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
        }
    }
}

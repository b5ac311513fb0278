using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// チェックボックスの基本クラス
    /// </summary>
    public class CheckBoxExBase : CheckBox
    {
    }
}

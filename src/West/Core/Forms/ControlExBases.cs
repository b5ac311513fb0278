using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// 画像コントロールの基本クラス
    /// </summary>
    public class PictureBoxExBase : PictureBox
    {
    }

    /// <summary>
    /// ラジオボタンの基本クラス
    /// </summary>
    public class RadioButtonExBase : RadioButton
    {
    }

    /// <summary>
    /// 印刷プレビューのコンポーネントの基本クラス
    /// </summary>
    public class PrintManager : Component
    {
    }
}

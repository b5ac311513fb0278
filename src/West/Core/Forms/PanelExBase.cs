using System.Windows.Forms;

namespace Norroto.West.Core.Forms
{
    /// <summary>
    /// パネルの基本クラス
    /// </summary>
    public class PanelExBase : Panel
    {
    }
}

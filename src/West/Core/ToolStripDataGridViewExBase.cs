using System.Windows.Forms;
using Norroto.West.Core.Forms;

namespace Norroto.West.Core
{
    /// <summary>
    /// ツールストリップに載せる DataGridViewExBase
    /// </summary>
    public class ToolStripDataGridViewExBase : ToolStripControlHost
    {
        /// <summary>DataGridViewExBase を載せます。</summary>
        public ToolStripDataGridViewExBase() : base(new DataGridViewExBase())
        {
        }
    }
}

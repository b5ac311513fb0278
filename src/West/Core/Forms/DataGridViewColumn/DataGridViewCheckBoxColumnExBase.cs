/*
 * A grid check box column that stores plain true and false values and adds a must-check flag and a
 * tab-stop flag. It treats an unchecked cell as empty, and Clone copies the added properties as
 * well.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Norroto.West.Core.Intfs;

namespace Norroto.West.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// 必須チェックを持つチェックボックス列（値は True / False）
    /// </summary>
    public class DataGridViewCheckBoxColumnExBase : DataGridViewCheckBoxColumn, IDeleteEmptyRows, IInputGridColumn
    {
        /// <summary>
        /// チェックボックス列を初期化します。
        /// </summary>
        public DataGridViewCheckBoxColumnExBase() : base()
        {
            // Setting TrueValue and FalseValue makes the cells hand bool values to the bound data.
            this.TrueValue = true;
            this.FalseValue = false;
        }

        /// <summary>どれか1行はチェックが必要か</summary>
        [Category("Extend - エラーチェック")]
        [DefaultValue(false)]
        public bool IsMustCheck { get; set; }

        /// <summary>Enter・Tabキーの移動で止まるか</summary>
        [Category("Extend - 入力")]
        [DefaultValue(true)]
        public bool CellTabStop { get; set; } = true;

        /// <summary>未チェックは空です。</summary>
        public bool IsEmptyValue(object value)
        {
            // Null and false count as empty. True, or any other value, does not.
            return value == null || false.Equals(value);
        }

        /// <summary>拡張したプロパティを含めて複製します。</summary>
        public override object Clone()
        {
            // base.Clone copies only the base column's settings, so CopyProperties carries the
            // added properties over to the clone.
            return ExBaseColumn.CopyProperties(this, (DataGridViewCheckBoxColumnExBase)base.Clone());
        }
    }
}

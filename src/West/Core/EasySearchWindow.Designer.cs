using Microsoft.VisualBasic;
namespace Norroto.West.Core
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class EasySearchWindow : Norroto.West.Core.Forms.FormExBase
	{
		private System.ComponentModel.IContainer components;

		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasySearchWindow));
			this.dgvResult = new Norroto.West.Core.Forms.DataGridViewExBase();
			this.LabelExBase4 = new Norroto.West.Core.Forms.LabelExBase();
			this.LabelExBase1 = new Norroto.West.Core.Forms.LabelExBase();
			((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MyErrProvider)).BeginInit();
			this.SuspendLayout();
			//
			//dgvResult
			//
			this.dgvResult.AllowUserToAddRows = false;
			this.dgvResult.AllowUserToDeleteRows = false;
			DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.dgvResult.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle1;
			this.dgvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.dgvResult.ColumnHeadersHeight = 30;
			this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvResult.Location = new System.Drawing.Point(6, 85);
			this.dgvResult.Name = "dgvResult";
			this.dgvResult.ReadOnly = true;
			this.dgvResult.RowTemplate.Height = 30;
			this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvResult.Size = new System.Drawing.Size(761, 242);
			this.dgvResult.TabIndex = 64;
			this.dgvResult.ViewItemName = "検索結果";
			//
			//LabelExBase4
			//
			this.LabelExBase4.BackColor = System.Drawing.Color.Transparent;
			this.LabelExBase4.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LabelExBase4.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
			this.LabelExBase4.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
			this.LabelExBase4.Location = new System.Drawing.Point(6, 7);
			this.LabelExBase4.Name = "LabelExBase4";
			this.LabelExBase4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.LabelExBase4.PatternBackColorB = System.Drawing.Color.DimGray;
			this.LabelExBase4.PatternBackColorC = System.Drawing.Color.Black;
			this.LabelExBase4.PatternBackColorD = System.Drawing.Color.DimGray;
			this.LabelExBase4.PatternBorderColorA = System.Drawing.Color.DimGray;
			this.LabelExBase4.PatternBorderColorB = System.Drawing.Color.Black;
			this.LabelExBase4.PatternBorderColorC = System.Drawing.Color.Black;
			this.LabelExBase4.PatternBorderColorD = System.Drawing.Color.DimGray;
			this.LabelExBase4.PatternBorderSizeA = 2F;
			this.LabelExBase4.PatternForeColorA = System.Drawing.Color.WhiteSmoke;
			this.LabelExBase4.Size = new System.Drawing.Size(761, 32);
			this.LabelExBase4.TabIndex = 66;
			this.LabelExBase4.Text = "絞込み条件 ･･･ 入力された内容で絞込みが実行されます(部分一致)";
			this.LabelExBase4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//LabelExBase1
			//
			this.LabelExBase1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LabelExBase1.BackColor = System.Drawing.Color.Transparent;
			this.LabelExBase1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LabelExBase1.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
			this.LabelExBase1.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
			this.LabelExBase1.Location = new System.Drawing.Point(6, 50);
			this.LabelExBase1.Name = "LabelExBase1";
			this.LabelExBase1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.LabelExBase1.PatternBackColorB = System.Drawing.Color.DimGray;
			this.LabelExBase1.PatternBackColorC = System.Drawing.Color.Black;
			this.LabelExBase1.PatternBackColorD = System.Drawing.Color.DimGray;
			this.LabelExBase1.PatternBorderColorA = System.Drawing.Color.DimGray;
			this.LabelExBase1.PatternBorderColorB = System.Drawing.Color.Black;
			this.LabelExBase1.PatternBorderColorC = System.Drawing.Color.Black;
			this.LabelExBase1.PatternBorderColorD = System.Drawing.Color.DimGray;
			this.LabelExBase1.PatternBorderSizeA = 2F;
			this.LabelExBase1.PatternForeColorA = System.Drawing.Color.WhiteSmoke;
			this.LabelExBase1.Size = new System.Drawing.Size(761, 32);
			this.LabelExBase1.TabIndex = 67;
			this.LabelExBase1.Text = "絞込み結果 ･･･ 表示された一覧より目的の内容を選択してください";
			this.LabelExBase1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//EasySearchWindow
			//
			this.ClientSize = new System.Drawing.Size(774, 333);
			this.Controls.Add(this.LabelExBase1);
			this.Controls.Add(this.LabelExBase4);
			this.Controls.Add(this.dgvResult);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.EscKeyAction = Norroto.West.Core.Forms.FormExBase.EscKeyActionList.CloseNoMessage;
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EasySearchWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "簡易検索";
			((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MyErrProvider)).EndInit();
			this.ResumeLayout(false);
		}
		private Norroto.West.Core.Forms.DataGridViewExBase _dgvResult;
		internal virtual Norroto.West.Core.Forms.DataGridViewExBase dgvResult {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _dgvResult; }
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler value1 = dgvResult_Leave;
				System.EventHandler value2 = dgvResult_Enter;
				Norroto.West.Core.Forms.DataGridViewExBase.UserRowSelectEventHandler value3 = dgvResult_UserRowSelect;
				if (_dgvResult != null) {
					_dgvResult.Leave -= value1;
					_dgvResult.Enter -= value2;
					_dgvResult.UserRowSelect -= value3;
				}
				_dgvResult = value;
				if (_dgvResult != null) {
					_dgvResult.Leave += value1;
					_dgvResult.Enter += value2;
					_dgvResult.UserRowSelect += value3;
				}
			}
		}
		
		private Norroto.West.Core.Forms.LabelExBase _LabelExBase4;
		internal virtual Norroto.West.Core.Forms.LabelExBase LabelExBase4 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _LabelExBase4; }
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _LabelExBase4 = value; }
		}
		
		private Norroto.West.Core.Forms.LabelExBase _LabelExBase1;
		internal virtual Norroto.West.Core.Forms.LabelExBase LabelExBase1 {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _LabelExBase1; }
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _LabelExBase1 = value; }
		}
	}
}

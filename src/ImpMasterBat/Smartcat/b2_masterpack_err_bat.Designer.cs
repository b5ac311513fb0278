namespace Norroto.ImpMasterBat.Smartcat
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class b2_masterpack_err_bat
        : Norroto.ImpMasterBat.Smartcat.Forms.FormEx
    {
        //Form は、コンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Windows フォーム デザイナで必要です。
        private System.ComponentModel.IContainer components;

        //メモ : 以下のプロシージャは、Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使用して変更してください。  
        //コード エディタは使用しないでください。
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing1 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing2 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing3 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing4 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing5 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing6 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing7 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing8 = new Norroto.West.Core.Forms.LinkControlSetteing();
            Norroto.West.Core.Forms.LinkControlSetteing linkControlSetteing9 = new Norroto.West.Core.Forms.LinkControlSetteing();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(b2_masterpack_err_bat));
            Norroto.West.Core.Forms.InputAreaPanelsSetting inputAreaPanelsSetting1 = new Norroto.West.Core.Forms.InputAreaPanelsSetting();
            this.lblBeforeTenms = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblBeforeMasterpack = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblAfterTenms = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblAfterMasterpack = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblDbName = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblDbPort = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblDbHost = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblDbPassword = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblDbUser = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.pnlExec1 = new Norroto.ImpMasterBat.Smartcat.Forms.PanelEx();
            this.btnUpd = new Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx();
            this.chkReTenms = new Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx();
            this.txtBeforeTenms = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.chkReMasterpack = new Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx();
            this.txtBeforeMasterpack = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.btnClose = new Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx();
            this.txtAfterTenms = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.lblTenmstLastupdate = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.txtAfterMasterpack = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.lblMasterpackLastupdate = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.pnlOption = new Norroto.ImpMasterBat.Smartcat.Forms.PanelEx();
            this.btnPath = new Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx();
            this.btnClear = new Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx();
            this.txtDbName = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.txtDbPort = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.txtDbHost = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.txtDbPassword = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.txtDbUser = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.chkSkipPostgres = new Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx();
            this.txtInstallPath = new Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx();
            this.lblInstallPath = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.lblOption = new Norroto.ImpMasterBat.Smartcat.Forms.LabelEx();
            this.btnExec1 = new Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx();
            this.fbdPath = new System.Windows.Forms.FolderBrowserDialog();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pnlExec1.SuspendLayout();
            this.pnlOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MyErrProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBeforeTenms
            // 
            this.lblBeforeTenms.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblBeforeTenms.IsDefaultTitleLabel = false;
            this.lblBeforeTenms.IsMustTitleLabel = true;
            this.lblBeforeTenms.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblBeforeTenms.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblBeforeTenms.Location = new System.Drawing.Point(15, 169);
            this.lblBeforeTenms.Name = "lblBeforeTenms";
            this.lblBeforeTenms.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblBeforeTenms.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblBeforeTenms.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblBeforeTenms.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblBeforeTenms.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblBeforeTenms.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblBeforeTenms.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblBeforeTenms.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblBeforeTenms.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblBeforeTenms.PatternBorderSizeA = 2F;
            this.lblBeforeTenms.PatternBorderSizeB = 2F;
            this.lblBeforeTenms.Size = new System.Drawing.Size(127, 23);
            this.lblBeforeTenms.TabIndex = 9;
            this.lblBeforeTenms.Text = "前回日付";
            this.lblBeforeTenms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBeforeTenms.Visible = false;
            // 
            // lblBeforeMasterpack
            // 
            this.lblBeforeMasterpack.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblBeforeMasterpack.IsDefaultTitleLabel = false;
            this.lblBeforeMasterpack.IsMustTitleLabel = true;
            this.lblBeforeMasterpack.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblBeforeMasterpack.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblBeforeMasterpack.Location = new System.Drawing.Point(15, 66);
            this.lblBeforeMasterpack.Name = "lblBeforeMasterpack";
            this.lblBeforeMasterpack.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblBeforeMasterpack.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblBeforeMasterpack.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblBeforeMasterpack.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblBeforeMasterpack.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblBeforeMasterpack.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblBeforeMasterpack.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblBeforeMasterpack.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblBeforeMasterpack.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblBeforeMasterpack.PatternBorderSizeA = 2F;
            this.lblBeforeMasterpack.PatternBorderSizeB = 2F;
            this.lblBeforeMasterpack.Size = new System.Drawing.Size(127, 23);
            this.lblBeforeMasterpack.TabIndex = 3;
            this.lblBeforeMasterpack.Text = "前回日付";
            this.lblBeforeMasterpack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBeforeMasterpack.Visible = false;
            // 
            // lblAfterTenms
            // 
            this.lblAfterTenms.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblAfterTenms.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblAfterTenms.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblAfterTenms.Location = new System.Drawing.Point(15, 140);
            this.lblAfterTenms.Name = "lblAfterTenms";
            this.lblAfterTenms.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblAfterTenms.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblAfterTenms.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblAfterTenms.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblAfterTenms.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblAfterTenms.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblAfterTenms.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblAfterTenms.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblAfterTenms.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblAfterTenms.PatternBorderSizeA = 2F;
            this.lblAfterTenms.PatternBorderSizeB = 2F;
            this.lblAfterTenms.Size = new System.Drawing.Size(127, 23);
            this.lblAfterTenms.TabIndex = 7;
            this.lblAfterTenms.Text = "設定日付";
            this.lblAfterTenms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAfterMasterpack
            // 
            this.lblAfterMasterpack.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblAfterMasterpack.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblAfterMasterpack.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblAfterMasterpack.Location = new System.Drawing.Point(15, 36);
            this.lblAfterMasterpack.Name = "lblAfterMasterpack";
            this.lblAfterMasterpack.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblAfterMasterpack.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblAfterMasterpack.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblAfterMasterpack.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblAfterMasterpack.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblAfterMasterpack.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblAfterMasterpack.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblAfterMasterpack.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblAfterMasterpack.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblAfterMasterpack.PatternBorderSizeA = 2F;
            this.lblAfterMasterpack.PatternBorderSizeB = 2F;
            this.lblAfterMasterpack.Size = new System.Drawing.Size(127, 23);
            this.lblAfterMasterpack.TabIndex = 1;
            this.lblAfterMasterpack.Text = "設定日付";
            this.lblAfterMasterpack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDbName
            // 
            this.lblDbName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblDbName.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblDbName.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblDbName.Location = new System.Drawing.Point(12, 145);
            this.lblDbName.Name = "lblDbName";
            this.lblDbName.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDbName.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblDbName.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblDbName.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblDbName.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblDbName.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblDbName.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblDbName.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblDbName.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblDbName.PatternBorderSizeA = 2F;
            this.lblDbName.PatternBorderSizeB = 2F;
            this.lblDbName.Size = new System.Drawing.Size(127, 23);
            this.lblDbName.TabIndex = 8;
            this.lblDbName.Text = "DB名";
            this.lblDbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDbPort
            // 
            this.lblDbPort.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblDbPort.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblDbPort.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblDbPort.Location = new System.Drawing.Point(12, 204);
            this.lblDbPort.Name = "lblDbPort";
            this.lblDbPort.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDbPort.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblDbPort.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblDbPort.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblDbPort.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblDbPort.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblDbPort.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblDbPort.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblDbPort.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblDbPort.PatternBorderSizeA = 2F;
            this.lblDbPort.PatternBorderSizeB = 2F;
            this.lblDbPort.Size = new System.Drawing.Size(127, 23);
            this.lblDbPort.TabIndex = 12;
            this.lblDbPort.Text = "DBポート";
            this.lblDbPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDbHost
            // 
            this.lblDbHost.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblDbHost.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblDbHost.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblDbHost.Location = new System.Drawing.Point(12, 175);
            this.lblDbHost.Name = "lblDbHost";
            this.lblDbHost.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDbHost.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblDbHost.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblDbHost.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblDbHost.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblDbHost.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblDbHost.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblDbHost.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblDbHost.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblDbHost.PatternBorderSizeA = 2F;
            this.lblDbHost.PatternBorderSizeB = 2F;
            this.lblDbHost.Size = new System.Drawing.Size(127, 23);
            this.lblDbHost.TabIndex = 10;
            this.lblDbHost.Text = "DBホスト";
            this.lblDbHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDbPassword
            // 
            this.lblDbPassword.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblDbPassword.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblDbPassword.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblDbPassword.Location = new System.Drawing.Point(12, 116);
            this.lblDbPassword.Name = "lblDbPassword";
            this.lblDbPassword.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDbPassword.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblDbPassword.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblDbPassword.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblDbPassword.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblDbPassword.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblDbPassword.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblDbPassword.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblDbPassword.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblDbPassword.PatternBorderSizeA = 2F;
            this.lblDbPassword.PatternBorderSizeB = 2F;
            this.lblDbPassword.Size = new System.Drawing.Size(127, 23);
            this.lblDbPassword.TabIndex = 6;
            this.lblDbPassword.Text = "DBパスワード";
            this.lblDbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDbUser
            // 
            this.lblDbUser.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblDbUser.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblDbUser.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblDbUser.Location = new System.Drawing.Point(12, 87);
            this.lblDbUser.Name = "lblDbUser";
            this.lblDbUser.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDbUser.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblDbUser.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblDbUser.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblDbUser.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblDbUser.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblDbUser.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblDbUser.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblDbUser.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblDbUser.PatternBorderSizeA = 2F;
            this.lblDbUser.PatternBorderSizeB = 2F;
            this.lblDbUser.Size = new System.Drawing.Size(127, 23);
            this.lblDbUser.TabIndex = 4;
            this.lblDbUser.Text = "DBユーザ";
            this.lblDbUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlExec1
            // 
            this.pnlExec1.AutoSize = true;
            this.pnlExec1.Controls.Add(this.btnUpd);
            this.pnlExec1.Controls.Add(this.chkReTenms);
            this.pnlExec1.Controls.Add(this.lblBeforeTenms);
            this.pnlExec1.Controls.Add(this.txtBeforeTenms);
            this.pnlExec1.Controls.Add(this.lblAfterTenms);
            this.pnlExec1.Controls.Add(this.chkReMasterpack);
            this.pnlExec1.Controls.Add(this.lblBeforeMasterpack);
            this.pnlExec1.Controls.Add(this.txtBeforeMasterpack);
            this.pnlExec1.Controls.Add(this.lblAfterMasterpack);
            this.pnlExec1.Controls.Add(this.btnClose);
            this.pnlExec1.Controls.Add(this.txtAfterTenms);
            this.pnlExec1.Controls.Add(this.lblTenmstLastupdate);
            this.pnlExec1.Controls.Add(this.txtAfterMasterpack);
            this.pnlExec1.Controls.Add(this.lblMasterpackLastupdate);
            this.pnlExec1.Controls.Add(this.pnlOption);
            this.pnlExec1.Controls.Add(this.btnExec1);
            this.pnlExec1.Location = new System.Drawing.Point(11, 12);
            this.pnlExec1.Name = "pnlExec1";
            this.pnlExec1.Size = new System.Drawing.Size(672, 514);
            this.pnlExec1.TabIndex = 0;
            // 
            // btnUpd
            // 
            this.btnUpd.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUpd.Location = new System.Drawing.Point(224, 464);
            this.btnUpd.Name = "btnUpd";
            this.btnUpd.ShowWaitWindow = Norroto.West.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
            this.btnUpd.Size = new System.Drawing.Size(200, 43);
            this.btnUpd.TabIndex = 14;
            this.btnUpd.Text = "更新";
            this.btnUpd.UseVisualStyleBackColor = true;
            // 
            // chkReTenms
            // 
            this.chkReTenms.AutoSize = true;
            this.chkReTenms.Checked = true;
            this.chkReTenms.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReTenms.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkReTenms.Location = new System.Drawing.Point(370, 176);
            this.chkReTenms.Name = "chkReTenms";
            this.chkReTenms.Size = new System.Drawing.Size(154, 16);
            this.chkReTenms.TabIndex = 11;
            this.chkReTenms.Text = "更新日時を戻します。";
            this.chkReTenms.UseVisualStyleBackColor = true;
            this.chkReTenms.Visible = false;
            // 
            // txtBeforeTenms
            // 
            this.txtBeforeTenms.ControlFromToTarget = null;
            this.txtBeforeTenms.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing1.LinkControl = this.lblBeforeTenms;
            this.txtBeforeTenms.LinkControl.Add(linkControlSetteing1);
            this.txtBeforeTenms.Location = new System.Drawing.Point(148, 169);
            this.txtBeforeTenms.MaxLength = 20;
            this.txtBeforeTenms.Name = "txtBeforeTenms";
            this.txtBeforeTenms.ReadOnly = true;
            this.txtBeforeTenms.Size = new System.Drawing.Size(187, 23);
            this.txtBeforeTenms.TabIndex = 10;
            this.txtBeforeTenms.Text = "YYYY/MM/DD HH:mm:ss";
            this.txtBeforeTenms.Visible = false;
            // 
            // chkReMasterpack
            // 
            this.chkReMasterpack.AutoSize = true;
            this.chkReMasterpack.Checked = true;
            this.chkReMasterpack.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReMasterpack.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkReMasterpack.Location = new System.Drawing.Point(370, 73);
            this.chkReMasterpack.Name = "chkReMasterpack";
            this.chkReMasterpack.Size = new System.Drawing.Size(154, 16);
            this.chkReMasterpack.TabIndex = 5;
            this.chkReMasterpack.Text = "更新日時を戻します。";
            this.chkReMasterpack.UseVisualStyleBackColor = true;
            this.chkReMasterpack.Visible = false;
            // 
            // txtBeforeMasterpack
            // 
            this.txtBeforeMasterpack.ControlFromToTarget = null;
            this.txtBeforeMasterpack.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing2.LinkControl = this.lblBeforeMasterpack;
            this.txtBeforeMasterpack.LinkControl.Add(linkControlSetteing2);
            this.txtBeforeMasterpack.Location = new System.Drawing.Point(148, 66);
            this.txtBeforeMasterpack.MaxLength = 20;
            this.txtBeforeMasterpack.Name = "txtBeforeMasterpack";
            this.txtBeforeMasterpack.ReadOnly = true;
            this.txtBeforeMasterpack.Size = new System.Drawing.Size(187, 23);
            this.txtBeforeMasterpack.TabIndex = 4;
            this.txtBeforeMasterpack.Text = "YYYY/MM/DD HH:mm:ss";
            this.txtBeforeMasterpack.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.IsExitButton = true;
            this.btnClose.Location = new System.Drawing.Point(446, 217);
            this.btnClose.Name = "btnClose";
            this.btnClose.ShowWaitWindow = Norroto.West.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
            this.btnClose.Size = new System.Drawing.Size(200, 43);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "終了";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // txtAfterTenms
            // 
            this.txtAfterTenms.ControlFromToTarget = null;
            this.txtAfterTenms.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing3.LinkControl = this.lblAfterTenms;
            this.txtAfterTenms.LinkControl.Add(linkControlSetteing3);
            this.txtAfterTenms.Location = new System.Drawing.Point(148, 140);
            this.txtAfterTenms.MaxLength = 20;
            this.txtAfterTenms.Name = "txtAfterTenms";
            this.txtAfterTenms.ReadOnly = true;
            this.txtAfterTenms.Size = new System.Drawing.Size(187, 23);
            this.txtAfterTenms.TabIndex = 8;
            this.txtAfterTenms.Text = "YYYY/MM/DD HH:mm:ss";
            // 
            // lblTenmstLastupdate
            // 
            this.lblTenmstLastupdate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblTenmstLastupdate.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblTenmstLastupdate.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblTenmstLastupdate.Location = new System.Drawing.Point(15, 111);
            this.lblTenmstLastupdate.Name = "lblTenmstLastupdate";
            this.lblTenmstLastupdate.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTenmstLastupdate.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblTenmstLastupdate.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblTenmstLastupdate.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblTenmstLastupdate.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblTenmstLastupdate.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblTenmstLastupdate.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblTenmstLastupdate.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblTenmstLastupdate.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblTenmstLastupdate.PatternBorderSizeA = 2F;
            this.lblTenmstLastupdate.PatternBorderSizeB = 2F;
            this.lblTenmstLastupdate.Size = new System.Drawing.Size(628, 23);
            this.lblTenmstLastupdate.TabIndex = 6;
            this.lblTenmstLastupdate.Text = "営業所マスタ更新日付";
            this.lblTenmstLastupdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAfterMasterpack
            // 
            this.txtAfterMasterpack.ControlFromToTarget = null;
            this.txtAfterMasterpack.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing4.LinkControl = this.lblAfterMasterpack;
            this.txtAfterMasterpack.LinkControl.Add(linkControlSetteing4);
            this.txtAfterMasterpack.Location = new System.Drawing.Point(148, 36);
            this.txtAfterMasterpack.MaxLength = 20;
            this.txtAfterMasterpack.Name = "txtAfterMasterpack";
            this.txtAfterMasterpack.ReadOnly = true;
            this.txtAfterMasterpack.Size = new System.Drawing.Size(187, 23);
            this.txtAfterMasterpack.TabIndex = 2;
            this.txtAfterMasterpack.Text = "YYYY/MM/DD HH:mm:ss";
            // 
            // lblMasterpackLastupdate
            // 
            this.lblMasterpackLastupdate.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblMasterpackLastupdate.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblMasterpackLastupdate.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblMasterpackLastupdate.Location = new System.Drawing.Point(15, 7);
            this.lblMasterpackLastupdate.Name = "lblMasterpackLastupdate";
            this.lblMasterpackLastupdate.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblMasterpackLastupdate.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblMasterpackLastupdate.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblMasterpackLastupdate.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblMasterpackLastupdate.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblMasterpackLastupdate.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblMasterpackLastupdate.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblMasterpackLastupdate.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblMasterpackLastupdate.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblMasterpackLastupdate.PatternBorderSizeA = 2F;
            this.lblMasterpackLastupdate.PatternBorderSizeB = 2F;
            this.lblMasterpackLastupdate.Size = new System.Drawing.Size(628, 23);
            this.lblMasterpackLastupdate.TabIndex = 0;
            this.lblMasterpackLastupdate.Text = "マスタパック更新日付";
            this.lblMasterpackLastupdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlOption
            // 
            this.pnlOption.Controls.Add(this.btnPath);
            this.pnlOption.Controls.Add(this.btnClear);
            this.pnlOption.Controls.Add(this.lblDbName);
            this.pnlOption.Controls.Add(this.txtDbName);
            this.pnlOption.Controls.Add(this.txtDbPort);
            this.pnlOption.Controls.Add(this.lblDbPort);
            this.pnlOption.Controls.Add(this.txtDbHost);
            this.pnlOption.Controls.Add(this.lblDbHost);
            this.pnlOption.Controls.Add(this.txtDbPassword);
            this.pnlOption.Controls.Add(this.lblDbPassword);
            this.pnlOption.Controls.Add(this.txtDbUser);
            this.pnlOption.Controls.Add(this.lblDbUser);
            this.pnlOption.Controls.Add(this.chkSkipPostgres);
            this.pnlOption.Controls.Add(this.txtInstallPath);
            this.pnlOption.Controls.Add(this.lblInstallPath);
            this.pnlOption.Controls.Add(this.lblOption);
            this.pnlOption.Location = new System.Drawing.Point(3, 222);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(643, 236);
            this.pnlOption.TabIndex = 12;
            this.pnlOption.TabStop = true;
            this.pnlOption.Visible = false;
            // 
            // btnPath
            // 
            this.btnPath.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPath.Location = new System.Drawing.Point(594, 36);
            this.btnPath.Name = "btnPath";
            this.btnPath.ShowWaitWindow = Norroto.West.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
            this.btnPath.Size = new System.Drawing.Size(46, 19);
            this.btnPath.TabIndex = 15;
            this.btnPath.TabStop = false;
            this.btnPath.Text = "参照";
            this.btnPath.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear.Location = new System.Drawing.Point(594, 61);
            this.btnClear.Name = "btnClear";
            this.btnClear.ShowWaitWindow = Norroto.West.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
            this.btnClear.Size = new System.Drawing.Size(46, 19);
            this.btnClear.TabIndex = 14;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "クリア";
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // txtDbName
            // 
            this.txtDbName.ControlFromToTarget = null;
            this.txtDbName.ControlSetting.ViewItemName = "DB名";
            this.txtDbName.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing5.LinkControl = this.lblDbName;
            this.txtDbName.LinkControl.Add(linkControlSetteing5);
            this.txtDbName.Location = new System.Drawing.Point(145, 145);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(267, 23);
            this.txtDbName.TabIndex = 9;
            this.txtDbName.Text = "OK";
            // 
            // txtDbPort
            // 
            this.txtDbPort.ControlFromToTarget = null;
            this.txtDbPort.ControlSetting.ViewItemName = "DBポート";
            this.txtDbPort.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing6.LinkControl = this.lblDbPort;
            this.txtDbPort.LinkControl.Add(linkControlSetteing6);
            this.txtDbPort.Location = new System.Drawing.Point(145, 204);
            this.txtDbPort.Name = "txtDbPort";
            this.txtDbPort.Size = new System.Drawing.Size(267, 23);
            this.txtDbPort.TabIndex = 13;
            this.txtDbPort.Text = "OK";
            // 
            // txtDbHost
            // 
            this.txtDbHost.ControlFromToTarget = null;
            this.txtDbHost.ControlSetting.ViewItemName = "DBホスト";
            this.txtDbHost.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing7.LinkControl = this.lblDbHost;
            this.txtDbHost.LinkControl.Add(linkControlSetteing7);
            this.txtDbHost.Location = new System.Drawing.Point(145, 175);
            this.txtDbHost.Name = "txtDbHost";
            this.txtDbHost.Size = new System.Drawing.Size(267, 23);
            this.txtDbHost.TabIndex = 11;
            this.txtDbHost.Text = "OK";
            // 
            // txtDbPassword
            // 
            this.txtDbPassword.ControlFromToTarget = null;
            this.txtDbPassword.ControlSetting.ViewItemName = "DBパスワード";
            this.txtDbPassword.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing8.LinkControl = this.lblDbPassword;
            this.txtDbPassword.LinkControl.Add(linkControlSetteing8);
            this.txtDbPassword.Location = new System.Drawing.Point(145, 116);
            this.txtDbPassword.Name = "txtDbPassword";
            this.txtDbPassword.Size = new System.Drawing.Size(267, 23);
            this.txtDbPassword.TabIndex = 7;
            this.txtDbPassword.Text = "OK";
            // 
            // txtDbUser
            // 
            this.txtDbUser.ControlFromToTarget = null;
            this.txtDbUser.ControlSetting.ViewItemName = "DBユーザ";
            this.txtDbUser.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            linkControlSetteing9.LinkControl = this.lblDbUser;
            this.txtDbUser.LinkControl.Add(linkControlSetteing9);
            this.txtDbUser.Location = new System.Drawing.Point(145, 87);
            this.txtDbUser.Name = "txtDbUser";
            this.txtDbUser.Size = new System.Drawing.Size(267, 23);
            this.txtDbUser.TabIndex = 5;
            this.txtDbUser.Text = "OK";
            // 
            // chkSkipPostgres
            // 
            this.chkSkipPostgres.AutoSize = true;
            this.chkSkipPostgres.Location = new System.Drawing.Point(145, 65);
            this.chkSkipPostgres.Name = "chkSkipPostgres";
            this.chkSkipPostgres.Size = new System.Drawing.Size(168, 16);
            this.chkSkipPostgres.TabIndex = 3;
            this.chkSkipPostgres.Text = "PostgreSQL接続をスキップ";
            this.chkSkipPostgres.UseVisualStyleBackColor = true;
            // 
            // txtInstallPath
            // 
            this.txtInstallPath.ControlFromToTarget = null;
            this.txtInstallPath.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtInstallPath.Location = new System.Drawing.Point(145, 36);
            this.txtInstallPath.Name = "txtInstallPath";
            this.txtInstallPath.ReadOnly = true;
            this.txtInstallPath.Size = new System.Drawing.Size(443, 19);
            this.txtInstallPath.TabIndex = 2;
            this.txtInstallPath.Text = "OK";
            // 
            // lblInstallPath
            // 
            this.lblInstallPath.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblInstallPath.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblInstallPath.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblInstallPath.Location = new System.Drawing.Point(12, 36);
            this.lblInstallPath.Name = "lblInstallPath";
            this.lblInstallPath.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblInstallPath.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblInstallPath.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblInstallPath.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblInstallPath.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblInstallPath.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblInstallPath.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblInstallPath.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblInstallPath.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblInstallPath.PatternBorderSizeA = 2F;
            this.lblInstallPath.PatternBorderSizeB = 2F;
            this.lblInstallPath.Size = new System.Drawing.Size(127, 23);
            this.lblInstallPath.TabIndex = 1;
            this.lblInstallPath.Text = "接続情報パス";
            this.lblInstallPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOption
            // 
            this.lblOption.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblOption.IsDefaultTitleLabel = false;
            this.lblOption.IsNamesLabel = true;
            this.lblOption.LabelFillMode = Norroto.West.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
            this.lblOption.LabelStyle = Norroto.West.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
            this.lblOption.Location = new System.Drawing.Point(12, 10);
            this.lblOption.Name = "lblOption";
            this.lblOption.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOption.PatternBackColorA = System.Drawing.Color.LightCyan;
            this.lblOption.PatternBackColorB = System.Drawing.Color.LightCyan;
            this.lblOption.PatternBackColorC = System.Drawing.Color.LightCyan;
            this.lblOption.PatternBackColorD = System.Drawing.Color.LightCyan;
            this.lblOption.PatternBorderColorA = System.Drawing.Color.DarkCyan;
            this.lblOption.PatternBorderColorB = System.Drawing.Color.DarkCyan;
            this.lblOption.PatternBorderColorC = System.Drawing.Color.DarkCyan;
            this.lblOption.PatternBorderColorD = System.Drawing.Color.DarkCyan;
            this.lblOption.PatternBorderSizeA = 2F;
            this.lblOption.PatternBorderSizeB = 2F;
            this.lblOption.Size = new System.Drawing.Size(628, 23);
            this.lblOption.TabIndex = 0;
            this.lblOption.Text = "実行オプション";
            this.lblOption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnExec1
            // 
            this.btnExec1.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExec1.Location = new System.Drawing.Point(18, 464);
            this.btnExec1.Name = "btnExec1";
            this.btnExec1.ShowWaitWindow = Norroto.West.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
            this.btnExec1.Size = new System.Drawing.Size(200, 43);
            this.btnExec1.TabIndex = 13;
            this.btnExec1.Text = "接続/取得";
            this.btnExec1.UseVisualStyleBackColor = true;
            // 
            // fbdPath
            // 
            this.fbdPath.Description = "接続情報パス";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVersion.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblVersion.Location = new System.Drawing.Point(617, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(71, 11);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Ver:0.0.0.0";
            // 
            // b2_masterpack_err_bat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(687, 534);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pnlExec1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            inputAreaPanelsSetting1.InputPanel = this.pnlExec1;
            this.InputAreaPanels.Add(inputAreaPanelsSetting1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "b2_masterpack_err_bat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "(コ・コ・コ・コ・コケッコー・コード内で設定)";
            this.pnlExec1.ResumeLayout(false);
            this.pnlExec1.PerformLayout();
            this.pnlOption.ResumeLayout(false);
            this.pnlOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MyErrProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx _btnExec1;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx btnExec1
        {
            get
            {
                return this._btnExec1;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value_default = new global::System.EventHandler(this.btnExec1_Click);
                if (this._btnExec1 != null)
                {
                    this._btnExec1.Click -= value_default;
                }

                this._btnExec1 = value;
                if (this._btnExec1 != null)
                {
                    this._btnExec1.Click += value_default;
                }
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.PanelEx _pnlExec1;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.PanelEx pnlExec1
        {
            get
            {
                return this._pnlExec1;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._pnlExec1 = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.PanelEx _pnlOption;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.PanelEx pnlOption
        {
            get
            {
                return this._pnlOption;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._pnlOption = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx _chkSkipPostgres;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx chkSkipPostgres
        {
            get
            {
                return this._chkSkipPostgres;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value_default = new global::System.EventHandler(this.chkSkipPostgres_CheckedChanged);
                if (this._chkSkipPostgres != null)
                {
                    this._chkSkipPostgres.CheckedChanged -= value_default;
                }

                this._chkSkipPostgres = value;
                if (this._chkSkipPostgres != null)
                {
                    this._chkSkipPostgres.CheckedChanged += value_default;
                }
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtInstallPath;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtInstallPath
        {
            get
            {
                return this._txtInstallPath;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtInstallPath = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblDbName;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblDbName
        {
            get
            {
                return this._lblDbName;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblDbName = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblDbPort;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblDbPort
        {
            get
            {
                return this._lblDbPort;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblDbPort = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblDbHost;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblDbHost
        {
            get
            {
                return this._lblDbHost;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblDbHost = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblDbPassword;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblDbPassword
        {
            get
            {
                return this._lblDbPassword;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblDbPassword = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblDbUser;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblDbUser
        {
            get
            {
                return this._lblDbUser;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblDbUser = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblInstallPath;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblInstallPath
        {
            get
            {
                return this._lblInstallPath;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblInstallPath = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblOption;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblOption
        {
            get
            {
                return this._lblOption;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblOption = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtDbUser;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtDbUser
        {
            get
            {
                return this._txtDbUser;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtDbUser = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtDbPassword;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtDbPassword
        {
            get
            {
                return this._txtDbPassword;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtDbPassword = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtDbPort;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtDbPort
        {
            get
            {
                return this._txtDbPort;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtDbPort = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtDbHost;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtDbHost
        {
            get
            {
                return this._txtDbHost;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtDbHost = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtDbName;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtDbName
        {
            get
            {
                return this._txtDbName;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtDbName = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx _btnClose;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx btnClose
        {
            get
            {
                return this._btnClose;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._btnClose = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtAfterMasterpack;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtAfterMasterpack
        {
            get
            {
                return this._txtAfterMasterpack;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtAfterMasterpack = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblMasterpackLastupdate;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblMasterpackLastupdate
        {
            get
            {
                return this._lblMasterpackLastupdate;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblMasterpackLastupdate = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtAfterTenms;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtAfterTenms
        {
            get
            {
                return this._txtAfterTenms;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtAfterTenms = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblTenmstLastupdate;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblTenmstLastupdate
        {
            get
            {
                return this._lblTenmstLastupdate;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblTenmstLastupdate = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx _btnClear;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx btnClear
        {
            get
            {
                return this._btnClear;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value_default = new global::System.EventHandler(this.btnClear_Click);
                if (this._btnClear != null)
                {
                    this._btnClear.Click -= value_default;
                }

                this._btnClear = value;
                if (this._btnClear != null)
                {
                    this._btnClear.Click += value_default;
                }
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblAfterMasterpack;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblAfterMasterpack
        {
            get
            {
                return this._lblAfterMasterpack;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblAfterMasterpack = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblBeforeMasterpack;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblBeforeMasterpack
        {
            get
            {
                return this._lblBeforeMasterpack;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblBeforeMasterpack = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtBeforeMasterpack;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtBeforeMasterpack
        {
            get
            {
                return this._txtBeforeMasterpack;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtBeforeMasterpack = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx _chkReMasterpack;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx chkReMasterpack
        {
            get
            {
                return this._chkReMasterpack;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._chkReMasterpack = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx _chkReTenms;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx chkReTenms
        {
            get
            {
                return this._chkReTenms;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._chkReTenms = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblBeforeTenms;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblBeforeTenms
        {
            get
            {
                return this._lblBeforeTenms;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblBeforeTenms = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx _txtBeforeTenms;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx txtBeforeTenms
        {
            get
            {
                return this._txtBeforeTenms;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtBeforeTenms = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.LabelEx _lblAfterTenms;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.LabelEx lblAfterTenms
        {
            get
            {
                return this._lblAfterTenms;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblAfterTenms = value;
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx _btnUpd;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx btnUpd
        {
            get
            {
                return this._btnUpd;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value_default = new global::System.EventHandler(this.btnUpd_Click);
                if (this._btnUpd != null)
                {
                    this._btnUpd.Click -= value_default;
                }

                this._btnUpd = value;
                if (this._btnUpd != null)
                {
                    this._btnUpd.Click += value_default;
                }
            }
        }

        private Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx _btnPath;

        internal virtual Norroto.ImpMasterBat.Smartcat.Forms.ButtonEx btnPath
        {
            get
            {
                return this._btnPath;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value_default = new global::System.EventHandler(this.btnPath_Click);
                if (this._btnPath != null)
                {
                    this._btnPath.Click -= value_default;
                }

                this._btnPath = value;
                if (this._btnPath != null)
                {
                    this._btnPath.Click += value_default;
                }
            }
        }

        private global::System.Windows.Forms.FolderBrowserDialog _fbdPath;

        internal virtual global::System.Windows.Forms.FolderBrowserDialog fbdPath
        {
            get
            {
                return this._fbdPath;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._fbdPath = value;
            }
        }

        private global::System.Windows.Forms.Label _lblVersion;

        internal virtual global::System.Windows.Forms.Label lblVersion
        {
            get
            {
                return this._lblVersion;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._lblVersion = value;
            }
        }
    }
}

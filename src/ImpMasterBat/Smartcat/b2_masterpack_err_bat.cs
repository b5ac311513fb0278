/*
 * Runs a window that opens a PostgreSQL or Oracle connection and then reads and rewrites two
 * last-update values kept in the M_HANYO_M row with HANYO_CODE 'B2_MASTERPACK_LASTUPDATE'. On
 * load, ConnectDatabase looks for a connection text file in a fixed list of candidate folders and
 * tries to open one of the two database managers. btnExec1_Click then reads the two values into
 * the "After" fields and text boxes. btnUpd_Click writes the chosen values back through
 * MasterpackLastupdateUpdate and reads them again. SharedInfo holds the connection settings, DB
 * type and manager references, and btnExec1.Enabled also serves as the flag that ChangeSize sets
 * for the expanded option panel. Any failure to connect, read or write logs a fatal message and
 * closes the form.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Norroto.ImpMasterBat.Smartcat.My;
using Norroto.ImpMasterBat.Smartcat.Utility;
using Norroto.West.Core.Utility;

namespace Norroto.ImpMasterBat.Smartcat
{
    public partial class b2_masterpack_err_bat : Norroto.ImpMasterBat.Smartcat.Forms.FormEx
    {

        /// <summary>
        /// テクニカルセンターTEL
        /// </summary>
        /// <remarks></remarks>
        private const string SUPPORT_TEL = "000-000-0000";
        /// <summary>
        /// Executable file names with a leading backslash, so that they can be appended straight to
        /// a directory path. ConnectDatabase reads the file version of the first one, and it
        /// compares the chosen name against EXSPS_EXE to tell the two modes apart.
        /// </summary>
        private const string SMARTCAT_EXE = @"\SmartCat.exe";
        private const string EXSPS_EXE = @"\ExSPS.exe";
        /// <summary>
        /// データディレクトリ第１階層
        /// </summary>
        /// <remarks></remarks>
        private const string APP_DATA_COMPANY = @"\YamatoSystem";

        /// <summary>
        /// データディレクトリ第２階層
        /// </summary>
        /// <remarks></remarks>
        public const string APP_DATA_SYSTEM1 = @"\SlipPrintSystem";
        /// <summary>
        /// Path segments appended after APP_DATA_COMPANY to the local application-data folder.
        /// SYSTEM1 is searched for the connect.txt/connectSp.txt style of file and SYSTEM2 for the
        /// connect2.txt/connect2Sp.txt style.
        /// </summary>
        public const string APP_DATA_SYSTEM2 = @"\SmartCat2";


        /// <summary>
        /// After ConnectDatabase succeeds, exactly one of these is non-null, because a successful
        /// PostgreSQL open returns before Oracle is tried. The button handlers treat "both null" as
        /// "not connected" and reconnect in that case.
        /// </summary>
        private Norroto.ImpMasterBat.Smartcat.DataAccess.MyPostgresManager _pgMgr;  //PostgreSQLマネージャ
        private Norroto.ImpMasterBat.Smartcat.DataAccess.MyOracleManager _oraMgr;    // Oracleマネージャ

        /// <summary>
        /// Local time as a 14-digit yyyyMMddHHmmss string. It is refreshed at the start of each
        /// fetch and each update.
        /// </summary>
        private string _SysDate;

        /// <summary>
        /// Rolling buffer of the last alphanumeric keys typed, checked by MyKeyPress for hidden
        /// commands. It starts null, and C# string concatenation treats that null as empty.
        /// </summary>
        private string _strCommand;

        /// <summary>
        /// The After pair holds the values last read from the database, and a pair stays "" when
        /// the column was empty. The Before pair is only ever reset to "" in this class.
        /// btnUpd_Click writes the Before value for each checked box.
        /// </summary>
        private string _strAfterMstTimeStamp;
        private string _strAfterEigyoTimeStamp;
        private string _strBeforeMstTimeStamp;
        private string _strBeforeEigyoTimeStamp;


        /// <summary>
        /// The handlers are attached before InitializeComponent runs. This is harmless because none
        /// of these events can fire until the form is shown.
        /// </summary>
        public b2_masterpack_err_bat()
            : base()
        {
            FormClosed += b2_masterpack_err_bat_FormClosed;
            KeyPress += MyKeyPress;
            Load += b2_masterpack_err_bat_Load;

            // Set here so that the field has a value before the first fetch. btnExec1_Click and
            // btnUpd_Click overwrite it.
            this._SysDate = DateAndTime.Now.ToString("yyyyMMddHHmmss");

            this._strAfterMstTimeStamp = "";
            this._strAfterEigyoTimeStamp = "";
            this._strBeforeMstTimeStamp = "";
            this._strBeforeEigyoTimeStamp = "";

            //この呼出は、Windows フォーム デザイナで必要です。
            InitializeComponent();

        }




        #region  共通エラー情報



        /// <summary>
        /// Builds the text for a fatal dialog: the optional caller text and a blank line, followed
        /// by two fixed lines asking the user to contact support. When ins is null only the fixed
        /// lines appear.
        /// </summary>
        private string FatalErrorMessage(string ins = null)
        {
            StringBuilder sb = new StringBuilder();
            if ((ins != null))
            {
                sb.AppendLine(ins);
                sb.AppendLine();
            }
            sb.AppendLine("エラーが発生しました。");
            sb.AppendLine("お手数ですがサポートまでお問い合わせください。");
            return sb.ToString();
        }

        /// <summary>
        /// Returns one of three fixed labels used in the window title. IsExSps takes precedence, so
        /// isShort matters only when IsExSps is false.
        /// </summary>
        private string ServiceName(bool isShort = false)
        {
            if (SharedInfo.IsExSps)
            {
                return @"エキスプレス　";
            }
            else if (isShort)
            {
                return @"スマートCat　";

            }
            else
            {
                return @"スマートCat（イージー出荷）";
            }
        }

        /// <summary>
        /// Returns "(EX)" when IsExSps is true, otherwise "(SP)" when IsSpMode is true, otherwise
        /// an empty string. The order of the checks means that EX wins when both flags are set.
        /// </summary>
        private string ServiceTag()
        {
            if (SharedInfo.IsExSps)
            {
                return "(EX)";
            }

            if (SharedInfo.IsSpMode)
            {
                return "(SP)";
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion


        #region  基本処理メソッド


        /// <summary>
        /// Startup sequence: clear state, connect automatically, fetch the two values, then choose
        /// the compact or expanded layout. At this point btnExec1 is disabled, so the
        /// btnExec1_Click call below skips its confirmation prompt, does not reconnect (a manager
        /// is already open), and shows no completion dialog.
        /// </summary>
        private void b2_masterpack_err_bat_Load(object sender, System.EventArgs e)
        {

            //PostgreSQL,Oracleマネージャーの初期化
            this._pgMgr = null;
            // Both managers start null, so the DisconnectManager call inside ConnectDatabase has
            // nothing to close on the first run.
            this._oraMgr = null;

            //基本コントロールの初期化
            ControlInit();


            //'データベース接続情報の初期化
            txtInstallPath.Text = string.Empty;

            // Emptying the user box is what makes ConnectDatabase take its auto-discovery branch
            // instead of using typed parameters.
            txtDbUser.Text = string.Empty;
            txtDbPassword.Text = string.Empty;
            txtDbName.Text = string.Empty;
            txtDbHost.Text = string.Empty;
            txtDbPort.Text = string.Empty;

            //btnExec1
            btnExec1.Enabled = false;


            //タイトル
            Text = ServiceName() + "マスタ更新日付変更ツール";
            if (SharedInfo.IsSpMode)
            {
                Text = Text + "　セキュリティーパッケージ版";
            }
            // In this mode the Oracle path always fails (see ConnectDatabase), so the user is not
            // allowed to switch to it here.
            if (SharedInfo.IsExSps)
            {
                chkSkipPostgres.Enabled = false;
            }

            lblVersion.Text = "Ver:" + Norroto.West.Core.Utility.SharedApplication.GetVersionForAssembly();

            // On failure the form is closed at once, and the fetch below is never reached.
            if (!(ConnectDatabase()))
            {
                LogMessageUtility.InfoMessage(FatalErrorMessage("接続に失敗しました。"), true);
                this.Close();
                return;
            }

            //データベース接続情報取得
            btnExec1_Click(sender, e);

            // Holding Shift while the form loads opens the option panel and enables btnExec1. The
            // connection that was just opened is then dropped, so the next btnExec1 click
            // reconnects from whatever the user enters in the fields.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ChangeSize(true);
                DisconnectManager();
            }
            else
            {
                ChangeSize(false);
            }
        }



        /// <summary>
        /// DisconnectManager rethrows any exception from Close. This handler swallows it so that
        /// closing the window cannot raise an error.
        /// </summary>
        private void b2_masterpack_err_bat_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                DisconnectManager();
            }
            catch (Exception ex)
            {
                // なにもしない
            }
        }




        /// <summary>
        /// Hidden key commands. The form has KeyPreview set in the designer, so it receives every
        /// key press before the focused control does. Only letters and digits are buffered; other
        /// keys neither reset nor break the sequence.
        /// </summary>
        private void MyKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //英数っぽいのを入れる
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                _strCommand = _strCommand + e.KeyChar.ToString();

                //4文字を超えたら序文削る
                if (Strings.Len(_strCommand) > 4)
                {
                    // The buffer is cut back to four characters. For example, typing x, C, o, n, n
                    // gives "xConn" (5 chars), which becomes "Conn" and matches the command below.
                    _strCommand = SharedString.RightSubstring(_strCommand, 4);
                }

                //"Conn"が来たら表示/非表示
                string command = this._strCommand.ToUpper();
                // The comparison ignores case because both sides are upper-cased, so "conn" or
                // "CONN" also matches. The buffer is not cleared after a match; the next
                // alphanumeric key shifts it on.
                if (command == "Conn".ToUpper())
                {
                    switch (pnlOption.Visible)
                    {
                        case false:
                            ChangeSize(true);
                            break;
                        case true:
                            ChangeSize(false);
                            break;
                    }
                }

                string r = _strCommand.ToUpper();
                // "ChRe" shows or hides both revert checkboxes together. They are hidden by the
                // designer but start checked, so btnUpd_Click reverts both columns unless the user
                // reveals them and unchecks one.
                if (r == "ChRe".ToUpper())
                {
                    if (chkReMasterpack.Visible == false)
                    {
                        chkReMasterpack.Visible = true;
                        chkReTenms.Visible = true;
                    }
                    else
                    {
                        chkReMasterpack.Visible = false;
                        chkReTenms.Visible = false;
                    }
                }
            }
        }


        /// <summary>
        /// Switches the connection fields between PostgreSQL mode (DB name, host, port) and Oracle
        /// mode (a single connection string in the DB name box, with host and port disabled). The
        /// event also fires when ConnectDatabase sets Checked, but only when the value actually
        /// changes.
        /// </summary>
        private void chkSkipPostgres_CheckedChanged(object sender, System.EventArgs e)
        {
            Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx chk = ((Norroto.ImpMasterBat.Smartcat.Forms.CheckBoxEx)sender);
            if (chk.Checked)
            {
                lblDbName.Text = "DB接続文字列";
                txtDbName.ControlSetting.ViewItemName = "DB接続文字列";
                txtDbHost.Enabled = false;
                txtDbPort.Enabled = false;
            }
            else
            {
                lblDbName.Text = "DB名";
                txtDbName.ControlSetting.ViewItemName = "DB名";
                txtDbHost.Enabled = true;
                txtDbPort.Enabled = true;
            }
        }

        #endregion

        #region メインボタン処理メソッド



        /// <summary>
        /// Fetch. This runs in two modes, chosen by btnExec1.Enabled. When the option panel is open
        /// (Enabled), it asks for confirmation, always reconnects from the fields and shows a
        /// completion dialog. When the panel is closed (called from Load or btnUpd_Click), it
        /// connects only when no manager exists and stays silent.
        /// </summary>
        private void btnExec1_Click(object sender, System.EventArgs e)
        {

            LogMessageUtility.InfoMessage("取得処理を開始します。", false);

            //コントロールチェック
            if (!BodyErrorCheck())
            {
                MyErrorShow();
                return;
            }

            this._SysDate = DateAndTime.Now.ToString("yyyyMMddHHmmss");

            // All four stored values are reset before the read, so a column that comes back empty
            // leaves its value as "".
            this._strBeforeMstTimeStamp = "";
            this._strBeforeEigyoTimeStamp = "";
            this._strAfterMstTimeStamp = "";
            this._strAfterEigyoTimeStamp = "";

            //確認
            if (btnExec1.Enabled)
            {
                // This prompt only appears when the option panel is open. When the user answers
                // No, the method returns with the stored values already cleared and btnUpd left as
                // it was.
                if (Norroto.West.Core.Forms.MessageBoxExBase.ShowQues(Norroto.West.Core.EnumType.MsgEnumQuestion.Excute) == DialogResult.No)
                {
                    return;
                }
            }

            //基本コントロールの初期化
            ControlInit();

            //データベース接続
            if (btnExec1.Enabled || (this._oraMgr == null && this._pgMgr == null))
            {
                // A failed connection closes the whole form, the same as in Load.
                if (!(ConnectDatabase()))
                {
                    LogMessageUtility.InfoMessage(FatalErrorMessage("接続に失敗しました。"), true);
                    this.Close();
                    return;
                }
                LogMessageUtility.InfoMessage("インストール先:" + txtInstallPath.Text, false);
            }

            //マスタパック更新日付取得
            try
            {
                // MasterpackLastupdateEntitys only signals failure by throwing. The catch turns
                // any read error, including an index error on a short result list, into the fatal
                // message and closes the form.
                if (!(MasterpackLastupdateEntitys()))
                {
                    LogMessageUtility.InfoMessage(FatalErrorMessage("マスタパック更新日付の取得に失敗しました。"), true);
                    this.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessageUtility.InfoMessage(FatalErrorMessage("マスタパック更新日付取得に失敗しました。"), true);
                this.Close();
                return;
            }

            //全ての処理が終了し、
            if (btnExec1.Enabled)
            {
                //全ての処理が終了し、正常終了のメッセージ
                LogMessageUtility.InfoMessage("取得処理が終了しました。", true);
            }

            // btnUpd is enabled when either read value differs from its Before counterpart. The
            // Before values are only set to "" here, so in practice btnUpd is enabled when at
            // least one column was read as non-empty. The single & evaluates both comparisons,
            // which gives the same result as &&.
            if (this._strAfterMstTimeStamp == this._strBeforeMstTimeStamp & this._strAfterEigyoTimeStamp == this._strBeforeEigyoTimeStamp)
            {
                btnUpd.Enabled = false;
            }
            else
            {
                btnUpd.Enabled = true;
            }
        }


        /// <summary>
        /// Update. It validates, requires at least one revert checkbox, confirms, connects if
        /// needed, writes both columns, and then calls btnExec1_Click to read them back and refresh
        /// btnUpd.
        /// </summary>
        private void btnUpd_Click(object sender, System.EventArgs e)
        {
            LogMessageUtility.InfoMessage("更新処理を開始します。", false);

            //コントロールチェック
            if (!BodyErrorCheck())
            {
                MyErrorShow();
                return;
            }

            // At least one revert box must be checked. Otherwise the update would only rewrite the
            // same two values that were read.
            if (!chkReMasterpack.Checked & !chkReTenms.Checked)
            {
                Norroto.West.Core.Forms.MessageBoxExBase.ShowWarning("いづれか１つを選択してください。");
                chkReMasterpack.Focus();
                return;
            }

            this._SysDate = DateAndTime.Now.ToString("yyyyMMddHHmmss");


            //確認
            if (Norroto.West.Core.Forms.MessageBoxExBase.ShowQues(Norroto.West.Core.EnumType.MsgEnumQuestion.DataUpdate) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            //データベース接続
            if ((this._oraMgr == null && this._pgMgr == null))
            {
                // The connection is reused when either manager is still open. A new one is made
                // only after a Shift-start disconnect or a failed earlier attempt.
                if (!(ConnectDatabase()))
                {
                    LogMessageUtility.InfoMessage(FatalErrorMessage("接続に失敗しました。"), true);
                    this.Close();
                    return;
                }
                LogMessageUtility.InfoMessage("インストール先:" + txtInstallPath.Text, false);
            }

            //マスタパック更新日付更新
            try
            {
                string strMstPk = string.Empty;
                string strTerms = string.Empty;

                // Each column is chosen on its own. A checked box writes the Before value, and an
                // unchecked box writes back the After value that was read, so that column is left
                // as it was. Both columns are always written in the single UPDATE.
                if (this.chkReMasterpack.Checked)
                {
                    strMstPk = this._strBeforeMstTimeStamp;
                }
                else
                {
                    strMstPk = this._strAfterMstTimeStamp;
                }
                if (this.chkReTenms.Checked)
                {
                    strTerms = this._strBeforeEigyoTimeStamp;
                }
                else
                {
                    strTerms = this._strAfterEigyoTimeStamp;
                }

                // MasterpackLastupdateUpdate returns true unless it throws. SQL errors therefore
                // surface through the catch, which logs the fatal message and closes the form.
                if (!(MasterpackLastupdateUpdate(strMstPk, strTerms)))
                {
                    LogMessageUtility.InfoMessage(FatalErrorMessage("マスタパック更新日付の更新に失敗しました。"), true);
                    this.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessageUtility.InfoMessage(FatalErrorMessage("マスタパック更新日付更新に失敗しました。"), true);
                this.Close();
                return;
            }

            // This refreshes the displayed values and recomputes btnUpd.Enabled. If the option
            // panel is open, it also shows btnExec1_Click's confirmation prompt and reconnects.
            btnExec1_Click(null, null);


            //全ての処理が終了し、
            if (btnUpd.Enabled)
            {
                //全ての処理が終了し、正常終了のメッセージ
                LogMessageUtility.InfoMessage("更新処理が終了しました。", true);
            }

        }


        /// <summary>
        /// Opens the folder picker at the current install path, or at this application's own folder
        /// when the path box is empty. A cancelled or empty selection leaves the box unchanged.
        /// </summary>
        private void btnPath_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtInstallPath.Text))
            {
                fbdPath.SelectedPath = txtInstallPath.Text;
            }
            else
            {
                fbdPath.SelectedPath = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
            }
            if (fbdPath.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(fbdPath.SelectedPath))
            {
                txtInstallPath.Text = fbdPath.SelectedPath;
            }
            // Reset returns the dialog's properties to their defaults, so the next call starts
            // only from the SelectedPath set above.
            fbdPath.Reset();
        }


        /// <summary>
        /// Resets the connection inputs to the state Load starts from. An empty user box makes the
        /// next ConnectDatabase call use auto-discovery again. Open managers are not closed here.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {

            txtInstallPath.Text = "";
            txtInstallPath.Select();
            // Unchecking also fires chkSkipPostgres_CheckedChanged when it was checked, which
            // restores the PostgreSQL field labels and re-enables host and port.
            chkSkipPostgres.Checked = false;


            //'データベース接続情報の初期化

            txtInstallPath.Text = string.Empty;
            txtDbUser.Text = string.Empty;
            txtDbPassword.Text = string.Empty;
            txtDbName.Text = string.Empty;
            txtDbHost.Text = string.Empty;
            txtDbPort.Text = string.Empty;

            // Clearing these stops a later ConnectDatabase or manager open from reusing the
            // credentials from the previous attempt.
            SharedInfo.DbUserName = string.Empty;
            SharedInfo.DbPassWord = string.Empty;
            SharedInfo.DbName = string.Empty;
            SharedInfo.DbAddress = string.Empty;
            SharedInfo.DbPort = string.Empty;

        }



        #endregion

        #region 基本機能



        /// <summary>
        /// Empties the four displayed timestamp boxes. The stored fields are cleared separately in
        /// btnExec1_Click.
        /// </summary>
        private void ControlInit()
        {

            //コントロールの初期化
            txtAfterMasterpack.Text = string.Empty;
            txtBeforeMasterpack.Text = string.Empty;
            txtAfterTenms.Text = string.Empty;
            txtBeforeTenms.Text = string.Empty;

        }




        /// <summary>
        /// Opens a fresh connection and returns true on success. A typed DB user means "parameter
        /// mode"; an empty one means auto-discovery of a connection text file. On success it
        /// records DbType ("1" PostgreSQL, "2" Oracle) and the manager in SharedInfo, and copies
        /// the settings back into the text boxes. The log masks the password.
        /// </summary>
        private bool ConnectDatabase()
        {
            //前回の接続を閉じる
            this.DisconnectManager();

            //settingfile
            string strConn = txtInstallPath.Text;
            // This stays false in parameter mode. In discovery mode it becomes true only when no
            // connect file was found at the folder the search ended on, which selects the first
            // connection branch below.
            bool bolError = false;
            //setting
            string strFolderPath;
            string strText;
            string strExe;
            string strFullPath;
            System.Diagnostics.FileVersionInfo objInfo;
            string strVersion;

            // Parameter mode: the typed values are copied into SharedInfo, and the whole discovery
            // block is skipped.
            if (txtDbUser.Text.Length > 0)
            {
                // DB接続の初期化
                {
                    SharedInfo.DbUserName = txtDbUser.Text;
                    SharedInfo.DbPassWord = txtDbPassword.Text;
                    SharedInfo.DbName = txtDbName.Text;
                    SharedInfo.DbAddress = txtDbHost.Text;
                    SharedInfo.DbPort = txtDbPort.Text;
                }
            }
            else
            {
                // DB接続の初期化
                SharedInfo.DbUserName = string.Empty;
                SharedInfo.DbPassWord = string.Empty;
                SharedInfo.DbName = string.Empty;
                SharedInfo.DbAddress = string.Empty;
                SharedInfo.DbPort = string.Empty;




                // FullPath
                strFolderPath = "";
                // In discovery mode, the name of the connect file that is found decides which
                // database is tried. connect.txt and connectSp.txt check chkSkipPostgres (Oracle);
                // connect2.txt and connect2Sp.txt uncheck it (PostgreSQL).
                strText = @"\connect.txt";
                strExe = SMARTCAT_EXE;
                if (SharedInfo.IsExSps)
                {
                    strExe = EXSPS_EXE;
                }

                // The executable's version is read only outside IsExSps mode and only when the
                // file sits next to this application. Otherwise the generic search in the else
                // branch below runs.
                strFullPath = MyProject.Application.Info.DirectoryPath + strExe;
                if ((strExe != EXSPS_EXE && System.IO.File.Exists(strFullPath)))
                {
                    //バージョンの取得
                    objInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strFullPath);
                    // Only the first character of FileVersion is used. For example, a version
                    // starting with "2" selects the connect2 file names and the second folder
                    // list. A leading character other than 1, 2 or 3 matches no branch,
                    // strFolderPath stays "", and bolError becomes true.
                    strVersion = objInfo.FileVersion.Substring(0, 1);
                    if ((strVersion == "1"))
                    {
                        // Version "1" uses the Oracle-style file. When the path box already has
                        // text, only that folder is checked; otherwise the application folder is
                        // tried first, then two fixed install folders, then the local
                        // application-data folder.
                        if (SharedInfo.IsSpMode)
                        {
                            strText = @"\connectSp.txt";
                        }

                        if (!string.IsNullOrEmpty(txtInstallPath.Text))
                        {
                            strFolderPath = txtInstallPath.Text;
                            if (CheckDirFile(strFolderPath, strText))
                            {
                                chkSkipPostgres.Checked = true;
                            }
                        }
                        else
                        {
                            strFolderPath = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
                            if (CheckDirFile(strFolderPath, strText))
                            {
                                txtInstallPath.Text = strFolderPath;
                                chkSkipPostgres.Checked = true;
                            }
                            else
                            {
                                // Each candidate is tried in order, and the first one containing
                                // the file is written to txtInstallPath. When none match,
                                // strFolderPath keeps the last candidate, so the final existence
                                // check sets bolError.
                                strFolderPath = @"C:\Program Files (x86)\YSD\SmartCat";
                                string strFolderPathA = @"C:\Program Files\NORROTO\SmartCat";
                                if (CheckDirFile(strFolderPath, strText))
                                {
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = true;
                                }
                                else if (CheckDirFile(strFolderPathA, strText))
                                {
                                    strFolderPath = strFolderPathA;
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = true;
                                }
                                else
                                {
                                    strFolderPath = SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM1;
                                    if (CheckDirFile(strFolderPath, strText))
                                    {
                                        txtInstallPath.Text = strFolderPath;
                                        chkSkipPostgres.Checked = true;
                                    }
                                }
                            }
                        }
                    }
                    else if ((strVersion == "2"))
                    {
                        // Versions "2" and "3" use the PostgreSQL-style connect2 files and search
                        // their own folder lists. The branches differ only in which fixed folders
                        // they try.
                        if (SharedInfo.IsSpMode)
                        {
                            strText = @"\connect2Sp.txt";
                        }
                        else
                        {
                            strText = @"\connect2.txt";
                        }

                        if (SharedInfo.IsExSps)
                        {
                            strText = @"\connect.txt";
                        }

                        if (!string.IsNullOrEmpty(txtInstallPath.Text))
                        {
                            strFolderPath = txtInstallPath.Text;
                            if (CheckDirFile(strFolderPath, strText))
                            {
                                chkSkipPostgres.Checked = false;
                            }
                        }
                        else
                        {
                            strFolderPath = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
                            if (CheckDirFile(strFolderPath, strText))
                            {
                                txtInstallPath.Text = strFolderPath;
                                chkSkipPostgres.Checked = false;
                            }
                            else
                            {
                                strFolderPath = @"C:\Program Files (x86)\YSD\SmartCat2";
                                string strFolderPathA = @"C:\Program Files\NORROTO\SmartCat2";
                                string strFolderPathB = @"C:\WelteVio\SmartCat2";

                                if (CheckDirFile(strFolderPath, strText))
                                {
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = false;
                                }
                                else if (CheckDirFile(strFolderPathA, strText))
                                {
                                    strFolderPath = strFolderPathA;
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = false;
                                }
                                else if (CheckDirFile(strFolderPathB, strText))
                                {
                                    strFolderPath = strFolderPathB;
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = false;
                                }
                                else
                                {
                                    strFolderPath = @"C:\WelteVio\scUserData";
                                    string strFolderPathLocal = SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM2;
                                    if (CheckDirFile(strFolderPath, strText))
                                    {
                                        txtInstallPath.Text = strFolderPath;
                                        chkSkipPostgres.Checked = false;
                                    }
                                    else if (CheckDirFile(strFolderPathLocal, strText))
                                    {
                                        strFolderPath = strFolderPathLocal;
                                        txtInstallPath.Text = strFolderPath;
                                        chkSkipPostgres.Checked = false;
                                    }
                                }

                            }
                        }

                    }
                    else if ((strVersion == "3"))
                    {
                        // This search is the same as for version "2" apart from the fixed folder
                        // names; it ends with the local application-data folder.
                        if (SharedInfo.IsSpMode)
                        {
                            strText = @"\connect2Sp.txt";
                        }
                        else
                        {
                            strText = @"\connect2.txt";
                        }

                        if (SharedInfo.IsExSps)
                        {
                            strText = @"\connect.txt";
                        }

                        if (!string.IsNullOrEmpty(txtInstallPath.Text))
                        {
                            strFolderPath = txtInstallPath.Text;
                            if (CheckDirFile(strFolderPath, strText))
                            {
                                chkSkipPostgres.Checked = false;
                            }
                        }
                        else
                        {
                            strFolderPath = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
                            if (CheckDirFile(strFolderPath, strText))
                            {
                                txtInstallPath.Text = strFolderPath;
                                chkSkipPostgres.Checked = false;
                            }
                            else
                            {
                                strFolderPath = @"C:\WelteVio\SmartCat3";
                                if (CheckDirFile(strFolderPath, strText))
                                {
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = false;
                                }
                                else
                                {
                                    strFolderPath = @"C:\WelteVio\scUserData3";
                                    string strFolderPathLocal = SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM2;
                                    if (CheckDirFile(strFolderPath, strText))
                                    {
                                        txtInstallPath.Text = strFolderPath;
                                        chkSkipPostgres.Checked = false;
                                    }
                                    else if (CheckDirFile(strFolderPathLocal, strText))
                                    {
                                        strFolderPath = strFolderPathLocal;
                                        txtInstallPath.Text = strFolderPath;
                                        chkSkipPostgres.Checked = false;
                                    }
                                }

                            }
                        }
                    }



                }
                else
                {
                    // Fallback when the executable is missing or IsExSps is set. The application
                    // folder is checked first for the Oracle-style file, then for the
                    // PostgreSQL-style file.
                    bool bolPath = false;
                    // 探す
                    strText = @"\connect.txt";
                    if (SharedInfo.IsSpMode)
                    {
                        strText = @"\connectSp.txt";
                    }
                    strFolderPath = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
                    if (CheckDirFile(strFolderPath, strText))
                    {
                        txtInstallPath.Text = strFolderPath;
                        chkSkipPostgres.Checked = true;
                        bolPath = true;
                    }
                    else
                    {
                        if (SharedInfo.IsSpMode)
                        {
                            strText = @"\connect2Sp.txt";
                        }
                        else
                        {
                            strText = @"\connect2.txt";
                        }

                        if (SharedInfo.IsExSps)
                        {
                            strText = @"\connect.txt";
                        }
                        strFolderPath = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
                        if (CheckDirFile(strFolderPath, strText))
                        {
                            txtInstallPath.Text = strFolderPath;
                            chkSkipPostgres.Checked = false;
                            bolPath = true;
                        }
                    }

                    // Neither file was found next to the application, so the fixed folder lists
                    // are searched. The Oracle list is skipped in IsExSps mode, and the PostgreSQL
                    // list runs only if the Oracle search left chkSkipPostgres unchecked.
                    if ((bolPath == false))
                    {
                        if ((strExe != EXSPS_EXE))
                        {
                            strText = @"\connect.txt";
                            if (SharedInfo.IsSpMode)
                            {
                                strText = @"\connectSp.txt";
                            }

                            if (!string.IsNullOrEmpty(txtInstallPath.Text))
                            {
                                strFolderPath = txtInstallPath.Text;
                                if (CheckDirFile(strFolderPath, strText))
                                {
                                    chkSkipPostgres.Checked = true;
                                }
                            }
                            else
                            {
                                strFolderPath = @"C:\Program Files (x86)\YSD\SmartCat";
                                string strFolderPathA = @"C:\Program Files\NORROTO\SmartCat";
                                if (CheckDirFile(strFolderPath, strText))
                                {
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = true;
                                }
                                else if (CheckDirFile(strFolderPathA, strText))
                                {
                                    strFolderPath = strFolderPathA;
                                    txtInstallPath.Text = strFolderPathA;
                                    chkSkipPostgres.Checked = true;
                                }
                                else
                                {
                                    strFolderPath = SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM1;
                                    if (CheckDirFile(strFolderPath, strText))
                                    {
                                        txtInstallPath.Text = strFolderPath;
                                        chkSkipPostgres.Checked = true;
                                    }
                                }
                            }

                        }

                        // chkSkipPostgres is still unchecked, either because the Oracle search
                        // found nothing or because it was skipped. This list merges the version 2
                        // and 3 candidates and checks them one by one.
                        if ((chkSkipPostgres.Checked == false))
                        {
                            if (SharedInfo.IsSpMode)
                            {
                                strText = @"\connect2Sp.txt";
                            }
                            else
                            {
                                strText = @"\connect2.txt";
                            }

                            if (SharedInfo.IsExSps)
                            {
                                strText = @"\connect.txt";
                            }

                            if (!string.IsNullOrEmpty(txtInstallPath.Text))
                            {
                                strFolderPath = txtInstallPath.Text;
                                if (CheckDirFile(strFolderPath, strText))
                                {
                                    chkSkipPostgres.Checked = false;
                                }
                            }
                            else
                            {
                                strFolderPath = @"C:\Program Files (x86)\YSD\SmartCat2";
                                string strFolderPathA = @"C:\Program Files\NORROTO\SmartCat2";
                                string strFolderPathB = @"C:\WelteVio\SmartCat2";
                                string strFolderPathC = @"C:\WelteVio\SmartCat3";
                                if (CheckDirFile(strFolderPath, strText))
                                {
                                    txtInstallPath.Text = strFolderPath;
                                    chkSkipPostgres.Checked = false;
                                }
                                else if (CheckDirFile(strFolderPathA, strText))
                                {
                                    strFolderPath = strFolderPathA;
                                    txtInstallPath.Text = strFolderPathA;
                                    chkSkipPostgres.Checked = false;
                                }
                                else if (CheckDirFile(strFolderPathB, strText))
                                {
                                    strFolderPath = strFolderPathB;
                                    txtInstallPath.Text = strFolderPathB;
                                    chkSkipPostgres.Checked = false;
                                }
                                else if (CheckDirFile(strFolderPathC, strText))
                                {
                                    strFolderPath = strFolderPathC;
                                    txtInstallPath.Text = strFolderPathC;
                                    chkSkipPostgres.Checked = false;
                                }
                                else
                                {
                                    strFolderPath = @"C:\WelteVio\scUserData";
                                    string strFolderPathD = @"C:\WelteVio\scUserData3";
                                    string strFolderPathLocal = SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM2;
                                    if (CheckDirFile(strFolderPath, strText))
                                    {
                                        txtInstallPath.Text = strFolderPath;
                                        chkSkipPostgres.Checked = false;
                                    }
                                    else if (CheckDirFile(strFolderPathD, strText))
                                    {
                                        strFolderPath = strFolderPathD;
                                        txtInstallPath.Text = strFolderPathD;
                                        chkSkipPostgres.Checked = false;
                                    }
                                    else if (CheckDirFile(strFolderPathLocal, strText))
                                    {
                                        strFolderPath = strFolderPathLocal;
                                        txtInstallPath.Text = strFolderPathLocal;
                                        chkSkipPostgres.Checked = false;
                                    }
                                }

                            }
                        }


                    }

                }


                // The search result is checked against the folder and file name the search ended
                // on. When both exist, bolError stays false and the parameter-mode branch below
                // runs using the discovered path.
                if ((System.IO.Directory.Exists(strFolderPath) && System.IO.File.Exists(strFolderPath + strText)))
                {
                    bolError = false;
                }
                else
                {
                    bolError = true;
                }
            }

            // This is reached only when discovery found no connect file. The managers are then
            // asked to open with the empty SharedInfo settings: PostgreSQL first unless
            // chkSkipPostgres is checked, then Oracle.
            if (bolError && string.IsNullOrEmpty(txtDbUser.Text))
            {

                //PostgreSQLに接続する
                if (!chkSkipPostgres.Checked)
                {
                    LogMessageUtility.InfoMessage("PosgreSQLに繋ぎます", false);
                    this._pgMgr = new Norroto.ImpMasterBat.Smartcat.DataAccess.MyPostgresManager();
                    try
                    {
                        try
                        {
                            // The two string arguments are passed to MyPostgresManager unchanged.
                            // When the first open fails, the credentials are cleared and the
                            // second call is made. If that also fails, the outer catch handles it.
                            this._pgMgr.MyOpen(SharedInfo, "59625");
                        }
                        catch (Exception ePOSTGRES)
                        {

                            //ユーザー名とパスワードが未定義状態でエラーんなったら、未定義のまま継続する。
                            SharedInfo.DbUserName = string.Empty;
                            SharedInfo.DbPassWord = string.Empty;
                            SharedInfo.DbName = string.Empty;

                            this._pgMgr.MyOpen(SharedInfo, "59626");
                        }

                        LogMessageUtility.InfoMessage("接続成功しました", false);
                        // On success SharedInfo receives the type code and manager. The settings
                        // that the manager left in SharedInfo are copied into the text boxes so
                        // that the user can see what was used.
                        SharedInfo.DbType = "1";
                        SharedInfo.MyPostgres = this._pgMgr;

                        txtDbUser.Text = SharedInfo.DbUserName;
                        txtDbPassword.Text = SharedInfo.DbPassWord;
                        txtDbName.Text = SharedInfo.DbName;
                        txtDbHost.Text = SharedInfo.DbAddress;
                        txtDbPort.Text = SharedInfo.DbPort;

                        var sb = new StringBuilder();
                        sb.Append("接続DB: ").AppendLine("PostgreSQL");
                        sb.Append("接続先アドレス: ").AppendLine(SharedInfo.DbAddress);
                        sb.Append("接続先ポート: ").AppendLine(SharedInfo.DbPort);
                        sb.Append("データベース名: ").AppendLine(SharedInfo.DbName);
                        sb.Append("DBユーザ: ").AppendLine(SharedInfo.DbUserName);
                        sb.Append("DBパスワード: ").AppendLine("*** 非表示 ***");
                        LogMessageUtility.InfoMessage(sb.ToString(), false);

                        return true;
                    }
                    catch (Exception ePOSTGRES)
                    {

                        if (!chkSkipPostgres.Checked)
                        {
                            LogMessageUtility.InfoMessage("接続失敗しました", false);
                        }

                        // The credentials are cleared so that the Oracle attempt below does not
                        // reuse PostgreSQL values.
                        this._pgMgr = null;
                        SharedInfo.DbUserName = string.Empty;
                        SharedInfo.DbPassWord = string.Empty;
                        SharedInfo.DbName = string.Empty;
                    }
                }

                //Oracleに接続する
                LogMessageUtility.InfoMessage("Oracleに繋ぎます", false);
                try
                {
                    // If the Oracle manager reports an application folder different from the path
                    // box, the box is updated to match it. Checking chkSkipPostgres also switches
                    // the field labels to Oracle mode through its CheckedChanged handler.
                    this._oraMgr = new Norroto.ImpMasterBat.Smartcat.DataAccess.MyOracleManager();
                    this._oraMgr.MyOpen(SharedInfo);
                    if ((SharedInfo.ApplicationFolderPath != txtInstallPath.Text))
                    {
                        txtInstallPath.Text = SharedInfo.ApplicationFolderPath;
                    }

                    LogMessageUtility.InfoMessage("接続成功しました", false);
                    SharedInfo.DbType = "2";
                    SharedInfo.MyOracle = this._oraMgr;
                    // Host and port are blanked because the Oracle connection is described only by
                    // the connection string shown in the DB name box.
                    chkSkipPostgres.Checked = true;
                    txtDbUser.Text = SharedInfo.DbUserName;
                    txtDbPassword.Text = SharedInfo.DbPassWord;
                    txtDbName.Text = SharedInfo.DbName;
                    txtDbHost.Text = string.Empty;
                    txtDbPort.Text = string.Empty;

                    var sb = new StringBuilder();
                    sb.Append("接続DB: ").AppendLine("Oracle");
                    sb.Append("DBユーザ: ").AppendLine(SharedInfo.DbUserName);
                    sb.Append("DBパスワード: ").AppendLine("*** 非表示 ***");
                    sb.Append("接続文字列: ").AppendLine(SharedInfo.DbName);
                    LogMessageUtility.InfoMessage(sb.ToString(), false);
                    return true;
                }
                catch (Exception eORA)
                {
                    LogMessageUtility.InfoMessage("接続失敗しました", false);
                    this._oraMgr = null;
                    return false;
                }

            }
            else
            {
                //パラメータです。
                if (!chkSkipPostgres.Checked)
                {

                    // Parameter or discovered-file branch. PostgreSQL is tried only when
                    // chkSkipPostgres is unchecked. If that attempt fails, the Oracle block below
                    // throws straight into its catch because the box is still unchecked, so the
                    // method returns false without trying Oracle.
                    LogMessageUtility.InfoMessage("PosgreSQLに繋ぎます", false);
                    try
                    {
                        SharedInfo.DbUserName = txtDbUser.Text;
                        SharedInfo.DbPassWord = txtDbPassword.Text;

                        if (chkSkipPostgres.Checked)
                        {
                            throw new System.Exception();
                        }

                        string strText2;
                        if (SharedInfo.IsSpMode)
                        {
                            strText2 = @"\connect2Sp.txt";
                        }
                        else
                        {
                            strText2 = @"\connect2.txt";
                        }

                        if (SharedInfo.IsExSps)
                        {
                            strText2 = @"\connect.txt";
                        }

                        string strFolderPath2 = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
                        // A typed path that does not exist is dropped. An empty path then falls
                        // back to the application folder, but only when the connect2-style file is
                        // there.
                        if (!string.IsNullOrEmpty(txtInstallPath.Text) && !(System.IO.Directory.Exists(txtInstallPath.Text)))
                        {
                            txtInstallPath.Text = string.Empty;
                        }

                        if (string.IsNullOrEmpty(txtInstallPath.Text) && System.IO.Directory.Exists(strFolderPath2) && System.IO.File.Exists(strFolderPath2 + strText2))
                        {
                            txtInstallPath.Text = strFolderPath2;
                        }

                        // Trailing backslashes are removed so that the manager can append file
                        // names that start with a backslash. For example, a path ending in "\"
                        // followed by "\connect2.txt" does not produce a doubled separator.
                        SharedInfo.ApplicationFolderPath = txtInstallPath.Text.TrimEnd('\\');

                        this._pgMgr = new Norroto.ImpMasterBat.Smartcat.DataAccess.MyPostgresManager();
                        try
                        {
                            this._pgMgr.MyOpen(SharedInfo, "59625");
                        }
                        catch (Exception ePOSTGRES)
                        {
                            // A retry is made only when the manager reports UseConnectText. It
                            // then sets NoDecrypt and opens again with the same arguments;
                            // otherwise the original exception is rethrown to the outer catch.
                            if (!this._pgMgr.UseConnectText)
                            {
                                throw;
                            }
                            this._pgMgr.NoDecrypt = true;
                            this._pgMgr.MyOpen(SharedInfo, "59625");
                        }

                        LogMessageUtility.InfoMessage("接続成功しました", false);
                        SharedInfo.DbType = "1";
                        SharedInfo.MyPostgres = this._pgMgr;

                        txtDbUser.Text = SharedInfo.DbUserName;
                        txtDbPassword.Text = SharedInfo.DbPassWord;
                        txtDbName.Text = SharedInfo.DbName;
                        txtDbHost.Text = SharedInfo.DbAddress;
                        txtDbPort.Text = SharedInfo.DbPort;

                        var sb = new StringBuilder();
                        sb.Append("接続DB: ").AppendLine("PostgreSQL");
                        sb.Append("接続先アドレス: ").AppendLine(SharedInfo.DbAddress);
                        sb.Append("接続先ポート: ").AppendLine(SharedInfo.DbPort);
                        sb.Append("データベース名: ").AppendLine(SharedInfo.DbName);
                        sb.Append("DBユーザ: ").AppendLine(SharedInfo.DbUserName);
                        sb.Append("DBパスワード: ").AppendLine("*** 非表示 ***");
                        LogMessageUtility.InfoMessage(sb.ToString(), false);

                        return true;
                    }
                    catch (Exception ePOSTGRES)
                    {
                        if (!chkSkipPostgres.Checked)
                        {
                            LogMessageUtility.InfoMessage("接続失敗しました", false);
                        }

                        this._pgMgr = null;
                        // On failure the path box is restored to the value it had when
                        // ConnectDatabase was entered, which undoes the path changes made above.
                        txtInstallPath.Text = strConn;
                    }
                }


                //パラメータですが、なければテキストも見てみます。
                if (txtDbUser.Text.Length > 0)
                {

                    // Oracle uses the typed user, password and connection string when a user is
                    // present. Otherwise it uses empty values and relies on the connect file.
                    SharedInfo.DbUserName = txtDbUser.Text;
                    SharedInfo.DbPassWord = txtDbPassword.Text;
                    SharedInfo.DbName = txtDbName.Text;
                }
                else
                {
                    // パラメータなしから来たのであれば、本当にないかもしれないテキストファイルがないか探す。
                    SharedInfo.DbUserName = string.Empty;
                    SharedInfo.DbPassWord = string.Empty;
                    SharedInfo.DbName = string.Empty;
                }


                //Oracleに接続する
                LogMessageUtility.InfoMessage("Oracleに繋ぎます", false);
                try
                {
                    // Oracle is attempted only in Oracle mode. The deliberate throw sends the
                    // unchecked case to the catch, which logs a failure and returns false.
                    if (!chkSkipPostgres.Checked)
                    {
                        throw new System.Exception();
                    }

                    string strText2;

                    if (SharedInfo.IsSpMode)
                    {
                        strText2 = @"\connectSp.txt";
                    }
                    else
                    {
                        strText2 = @"\connect.txt";
                    }

                    // In IsExSps mode the Oracle path is refused and false is returned. Because
                    // this return is inside the try, the catch does not run.
                    if (SharedInfo.IsExSps)
                    {
                        LogMessageUtility.InfoMessage("エキスプレスはOracleに繋げません", false);
                        return false;
                    }

                    string strFolderPath2 = Norroto.ImpMasterBat.Smartcat.My.MyProject.Application.Info.DirectoryPath;
                    if (!string.IsNullOrEmpty(txtInstallPath.Text) && !(System.IO.Directory.Exists(txtInstallPath.Text)))
                    {
                        txtInstallPath.Text = string.Empty;
                    }

                    if (string.IsNullOrEmpty(txtInstallPath.Text) && System.IO.Directory.Exists(strFolderPath2) && System.IO.File.Exists(strFolderPath2 + strText2))
                    {
                        txtInstallPath.Text = strFolderPath2;
                    }

                    SharedInfo.ApplicationFolderPath = txtInstallPath.Text.TrimEnd('\\');
                    this._oraMgr = new Norroto.ImpMasterBat.Smartcat.DataAccess.MyOracleManager();
                    // The path preparation is the same as in the PostgreSQL branch, except that it
                    // looks for the Oracle-style connect file.
                    this._oraMgr.MyOpen(SharedInfo);
                    LogMessageUtility.InfoMessage("接続成功しました", false);
                    SharedInfo.DbType = "2";
                    SharedInfo.MyOracle = this._oraMgr;
                    chkSkipPostgres.Checked = true;
                    txtDbUser.Text = SharedInfo.DbUserName;
                    txtDbPassword.Text = SharedInfo.DbPassWord;
                    txtDbName.Text = SharedInfo.DbName;
                    txtDbHost.Text = string.Empty;
                    txtDbPort.Text = string.Empty;

                    var sb = new StringBuilder();
                    sb.Append("接続DB: ").AppendLine("Oracle");
                    sb.Append("DBユーザ: ").AppendLine(SharedInfo.DbUserName);
                    sb.Append("DBパスワード: ").AppendLine("*** 非表示 ***");
                    sb.Append("接続文字列: ").AppendLine(SharedInfo.DbName);
                    LogMessageUtility.InfoMessage(sb.ToString(), false);

                    return true;
                }
                catch (Exception eORA)
                {
                    LogMessageUtility.InfoMessage("接続失敗しました", false);
                    this._oraMgr = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Closes the Oracle manager first and then PostgreSQL, nulling each field. If Close
        /// throws, that field keeps its reference, any later manager is left untouched, and the
        /// exception reaches the caller. The references stored in SharedInfo are not cleared here.
        /// </summary>
        private void DisconnectManager()
        {

            try
            {
                if ((this._oraMgr) != null)
                {
                    this._oraMgr.Close();
                    this._oraMgr = null;
                }
                if ((this._pgMgr) != null)
                {
                    this._pgMgr.Close();
                    this._pgMgr = null;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged. FormClosed swallows it, while
                // ConnectDatabase and Load let it propagate.
                throw;
            }

        }




        /// <summary>
        /// サイズを変える
        /// </summary>
        /// <param name="blnOption">オプションの表示フラグ</param>
        /// <remarks></remarks>
        private void ChangeSize(bool blnOption)
        {

            // Compact layout: the panel is hidden and the window is shrunk to 322 pixels high.
            // btnUpd moves to the place btnExec1 occupies in the expanded layout, and btnExec1
            // itself falls below the visible area.
            if ((blnOption == false))
            {
                this.pnlOption.Visible = false;
                this.Size = new System.Drawing.Size(703, 322);
                this.btnUpd.Location = new Point(18, 217);
                this.btnClose.Location = new Point(446, 217);
                // Disabling btnExec1 also tells btnExec1_Click to skip its prompt and completion
                // message and to reuse any open connection.
                btnExec1.Enabled = false;
            }
            else if ((blnOption == true))
            {
                this.pnlOption.Visible = true;
                this.Size = new System.Drawing.Size(703, 567);
                this.btnUpd.Location = new Point(224, 464);
                this.btnClose.Location = new Point(446, 464);
                // Expanded layout: the option panel is shown, the window is 567 pixels high, the
                // buttons return to the bottom row, and btnExec1 is enabled, which switches
                // btnExec1_Click to prompt-and-reconnect mode.
                btnExec1.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the two values through the entity manager that matches SharedInfo's database
        /// flags. If both flags are set, the Oracle result replaces the PostgreSQL one. The method
        /// always returns true, and read problems surface as exceptions that btnExec1_Click
        /// handles.
        /// </summary>
        private bool MasterpackLastupdateEntitys()
        {
            List<string> strResult = new List<string>();

            LogMessageUtility.InfoMessage("マスタパック更新日付を取得します", false);
            // The list starts empty rather than null. If neither flag is set, strResult[0] below
            // throws, and btnExec1_Click reports that as a fatal read error.
            if (SharedInfo.IsPostgres)
            {
                var pgEntMgr = new Norroto.ImpMasterBat.Smartcat.Manager.DatabaseEntityManagerBase.PgEntityManagerPub(SharedInfo);
                strResult = pgEntMgr.ReadLastupdateEntitys(1);
            }

            if (SharedInfo.IsOracle)
            {
                var oraEntMgr = new Norroto.ImpMasterBat.Smartcat.Manager.DatabaseEntityManagerBase.OraEntityManagerPub(SharedInfo);
                strResult = oraEntMgr.ReadLastupdateEntitys(1);
            }


            // Index 0 is the master pack value and index 1 the other value shown in the Tenms
            // boxes. The list must have at least two entries, or the indexing throws.
            if ((strResult != null))
            {

                // An empty value shows a placeholder text but leaves the stored After field as "".
                // This keeps the comparison in btnExec1_Click on real values only.
                if (string.IsNullOrEmpty(strResult[0]))
                {
                    this.txtAfterMasterpack.Text = "更新日付なし";
                }
                else
                {
                    this.txtAfterMasterpack.Text = strResult[0];
                    this._strAfterMstTimeStamp = strResult[0];
                }

                if (string.IsNullOrEmpty(strResult[1]))
                {
                    this.txtAfterTenms.Text = "更新日付なし";
                }
                else
                {
                    this.txtAfterTenms.Text = strResult[1];
                    this._strAfterEigyoTimeStamp = strResult[1];
                }

            }
            else
            {
                this.txtAfterMasterpack.Text = "更新日付なし";
                this.txtAfterTenms.Text = "更新日付なし";
            }

            return true;
        }

        /// <summary>
        /// Writes both columns of the one M_HANYO_M row in a single UPDATE. MstPk goes to
        /// NAIYO1_CHAR and Terms to NAIYO2_CHAR, in the order btnUpd_Click passes them. The method
        /// always returns true; database errors surface as exceptions.
        /// </summary>
        private bool MasterpackLastupdateUpdate(string MstPk, string Terms)
        {
            LogMessageUtility.InfoMessage("マスタパック更新日付を更新します", false);


            Norroto.West.Core.DataAccess.SqlBuilder sb = new Norroto.West.Core.DataAccess.SqlBuilder();
            sb.AddSqlLine("UPDATE M_HANYO_M");
            // Values are embedded as SQL string literals. A null is treated as empty, and each
            // single quote is doubled so that the literal stays closed; for example, a'b becomes
            // 'a''b'.
            sb.AddSqlLine("   SET NAIYO1_CHAR = '" + (MstPk ?? string.Empty).Replace("'", "''") + "'");
            sb.AddSqlLine("     , NAIYO2_CHAR = '" + (Terms ?? string.Empty).Replace("'", "''") + "'");
            sb.AddSqlLine(" WHERE HANYO_CODE = 'B2_MASTERPACK_LASTUPDATE'");


            // As in the read, the statement runs on whichever manager the SharedInfo flags select.
            // If neither flag is set, nothing is executed and true is still returned.
            if (SharedInfo.IsPostgres)
            {
                var pgEntMgr = new Norroto.ImpMasterBat.Smartcat.Manager.DatabaseEntityManagerBase.PgEntityManagerPub(SharedInfo);
                pgEntMgr.ExecuteSql(sb.ToSql());
            }

            if (SharedInfo.IsOracle)
            {
                var oraEntMgr = new Norroto.ImpMasterBat.Smartcat.Manager.DatabaseEntityManagerBase.OraEntityManagerPub(SharedInfo);
                oraEntMgr.ExecuteSql(sb.ToSql());
            }



            return true;
        }



        /// <summary>
        /// ボディ部チェック
        /// </summary>
        /// <remarks></remarks>
        private bool BodyErrorCheck()
        {

            //エラークリア
            MyErrorClear();

            // The base form's generic check runs first. Then the rules below depend on whether a
            // DB user is entered and on the database mode, and the first error found is reported
            // on its control.
            if (!MyErrorCheck(this))
            {
                return false;
            }

            // With a user entered in PostgreSQL mode, password, name, host and port are all
            // required. In Oracle mode only the password is required, because host and port are
            // disabled there.
            if (!string.IsNullOrEmpty(txtDbUser.Text))
            {
                if (!chkSkipPostgres.Checked)
                {
                    if (string.IsNullOrEmpty(txtDbPassword.Text))
                    {
                        MyErrorAdd("DBパスワードは入力必須です。", txtDbPassword);
                        return false;
                    }

                    if (string.IsNullOrEmpty(txtDbName.Text))
                    {
                        MyErrorAdd("DB名は入力必須です。", txtDbName);
                        return false;
                    }

                    if (string.IsNullOrEmpty(txtDbHost.Text))
                    {
                        MyErrorAdd("DBホストは入力必須です。", txtDbHost);
                        return false;
                    }

                    if (string.IsNullOrEmpty(txtDbPort.Text))
                    {
                        MyErrorAdd("DBポートは入力必須です。", txtDbPort);
                        return false;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(txtDbPassword.Text))
                    {
                        MyErrorAdd("DBパスワードは入力必須です。", txtDbPassword);
                        return false;
                    }

                }
            }
            else
            {
                // With no user, ConnectDatabase uses auto-discovery, so any other connection value
                // that was filled in is rejected as invalid rather than silently ignored.
                if (!chkSkipPostgres.Checked)
                {
                    if (!string.IsNullOrEmpty(txtDbPassword.Text))
                    {
                        MyErrorAdd("不正です。", txtDbPassword);
                        return false;
                    }

                    if (!string.IsNullOrEmpty(txtDbName.Text))
                    {
                        MyErrorAdd("不正です。", txtDbName);
                        return false;
                    }

                    if (!string.IsNullOrEmpty(txtDbHost.Text))
                    {
                        MyErrorAdd("不正です。", txtDbHost);
                        return false;
                    }

                    if (!string.IsNullOrEmpty(txtDbPort.Text))
                    {
                        MyErrorAdd("不正です。", txtDbPort);
                        return false;
                    }
                }
                else
                {
                    // In Oracle mode only the password and connection string are checked, because
                    // host and port are disabled and cleared by ConnectDatabase.
                    if (!string.IsNullOrEmpty(txtDbPassword.Text))
                    {
                        MyErrorAdd("不正です。", txtDbPassword);
                        return false;
                    }

                    if (!string.IsNullOrEmpty(txtDbName.Text))
                    {
                        MyErrorAdd("不正です。", txtDbName);
                        return false;
                    }

                }
            }

            return true;
        }



        /// <summary>
        /// Returns true only when the folder exists and the file also exists. The file name must
        /// begin with a backslash because it is appended directly; for example, a folder "C:\x"
        /// with "\connect.txt" checks "C:\x\connect.txt".
        /// </summary>
        private bool CheckDirFile(string strPath, string strConnectText)
        {
            if (System.IO.Directory.Exists(strPath) && System.IO.File.Exists(strPath + strConnectText))
            {
                return true;
            }

            return false;
        }


        #endregion




    }
}

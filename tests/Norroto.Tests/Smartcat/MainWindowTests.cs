/*
 * Drives the master update date tool form end to end against the test database. Each test writes a
 * connect file beside the test binaries and opens the form with SharedInformation command-line
 * arguments. It then types hidden key sequences, sets controls and clicks buttons, while
 * WinFormsTest answers message boxes in order. Every test starts from a reset schema with one
 * M_HANYO_M row holding the two dates. Dispose deletes the connect files and the form so tests do
 * not see each other's leftovers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norroto.ImpMasterBat.Smartcat;
using Norroto.ImpMasterBat.Smartcat.MyApplication;
using Norroto.West.Core.EnumType;
using Norroto.West.Core.Forms;
using Xunit;

namespace Norroto.Tests.Smartcat
{
    /// <summary>
    /// マスタ更新日付変更ツールの画面（プログラムのフォルダ＝テストの出力フォルダに接続ファイルを置く）
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// The trailing separator is removed because the form is expected to show the install path
        /// in txtInstallPath without it.
        /// </summary>
        private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        /// <summary>
        /// connect.txt holds an Oracle-style connection string and connect2.txt a Postgres one;
        /// connect2Sp.txt is read when the "sp" argument is given.
        /// </summary>
        private static readonly string[] ConnectFiles = { "connect.txt", "connect2.txt", "connect2Sp.txt" };

        private b2_masterpack_err_bat _form;
        private SharedInformation _info;

        public MainWindowTests()
        {
            PgTest.ResetSchema();
            SetDates("'2024/01/02 03:04:05'", "NULL");
            // Dispose runs here while _form is still null, so it only deletes connect files left
            // behind before this test writes its own.
            this.Dispose();
        }

        public void Dispose()
        {
            foreach (string file in ConnectFiles)
            {
                File.Delete(Path.Combine(Folder, file));
            }
            if (_form != null && !_form.IsDisposed)
            {
                _form.Dispose();
            }
        }

        private static void SetDates(string naiyo1, string naiyo2)
        {
            // The arguments are spliced in as SQL literals, so callers pass quoted text or NULL.
            // naiyo1 is shown in txtAfterMasterpack and naiyo2 in txtAfterTenms.
            PgTest.Execute("DELETE FROM M_HANYO_M; INSERT INTO M_HANYO_M VALUES ('B2_MASTERPACK_LASTUPDATE', '1', " + naiyo1 + ", " + naiyo2 + ")");
        }

        private static void WriteFile(string name, string text)
        {
            File.WriteAllText(Path.Combine(Folder, name), text);
        }

        private static string PostgresText()
        {
            return "Host=" + PgTest.Host + ";Port=" + PgTest.Port + ";Database=" + PgTest.Database + ";Username=" + PgTest.User + ";Password=" + PgTest.Password;
        }

        /// <summary>画面を開き、読込み中のメッセージを返します。</summary>
        private List<string> Open(params string[] args)
        {
            // The first element stands for the program name, so the test arguments follow it as
            // the form would receive them.
            _info = new SharedInformation { CommandLineArgs = new[] { "Norroto.ImpMasterBat.Smartcat.exe" }.Concat(args).ToArray() };
            _form = new b2_masterpack_err_bat { SharedInfo = _info };
            // Returns only the messages raised while the form is shown and loads, which is when
            // the connect file is read.
            return WinFormsTest.AnswerMessageBoxes(() => WinFormsTest.Show(_form));
        }

        private T Get<T>(string name) where T : Control
        {
            // Find also searches nested containers, and Single makes a missing or duplicated name
            // fail the test at once.
            return (T)_form.Controls.Find(name, true).Single();
        }

        private string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        private void Type(string keys)
        {
            foreach (char c in keys)
            {
                // Keys reach the form one character at a time, as the hidden command detection
                // sees them.
                WinFormsTest.KeyPress(_form, c);
            }
        }

        private List<string> Click(string button, params DialogResult[] answers)
        {
            // Each answer goes to the next message box in turn, and the texts of all boxes shown
            // are returned.
            return WinFormsTest.AnswerMessageBoxes(() => Get<Button>(button).PerformClick(), answers);
        }

        [Fact]
        public void LoadConnectsWithConnect2TxtAndShowsTheDates()
        {
            WriteFile("connect2.txt", PostgresText());

            Assert.Empty(Open());

            Assert.Equal("2024/01/02 03:04:05", Text("txtAfterMasterpack"));
            // A NULL column is shown as the no-date text, not as an empty box.
            Assert.Equal("更新日付なし", Text("txtAfterTenms"));
            Assert.Equal("スマートCat（イージー出荷）マスタ更新日付変更ツール", _form.Text);
            Assert.Equal(Folder, Text("txtInstallPath"));
            Assert.Equal(PgTest.User, Text("txtDbUser"));
            Assert.Equal(PgTest.Port, Text("txtDbPort"));
            Assert.True(_info.IsPostgres);
            Assert.False(Get<Panel>("pnlOption").Visible);
            Assert.True(Get<Button>("btnUpd").Enabled);
        }

        [Fact]
        public void HiddenCommandsShowTheOptionsAndRevertBoxes()
        {
            WriteFile("connect2.txt", PostgresText());
            Open();

            // The leading x shows that a stray key before the command does not stop the match.
            // Typing the command again in another case hides the panel, so matching ignores case
            // and toggles.
            Type("xConn");
            Assert.True(Get<Panel>("pnlOption").Visible);
            Assert.True(Get<Button>("btnExec1").Enabled);
            Type("cOnN");
            Assert.False(Get<Panel>("pnlOption").Visible);
            Assert.False(Get<Button>("btnExec1").Enabled);

            Assert.False(Get<CheckBox>("chkReMasterpack").Visible);
            Type("ChRe");
            Assert.True(Get<CheckBox>("chkReMasterpack").Visible);
            Assert.True(Get<CheckBox>("chkReTenms").Visible);
            Type("chre");
            Assert.False(Get<CheckBox>("chkReTenms").Visible);
        }

        [Fact]
        public void ExecConnectsWithTypedParametersAndReads()
        {
            WriteFile("connect2.txt", PostgresText());
            Open();
            // Deleting the file after load leaves the typed connection fields as the only source
            // for the read. The changed dates make a successful read visible.
            File.Delete(Path.Combine(Folder, "connect2.txt"));
            SetDates("'2024/03/03 00:00:00'", "'2024/04/04 00:00:00'");
            Type("Conn");
            Get<TextBox>("txtDbHost").Text = PgTest.Host;

            // Answering No to the confirmation must leave the old date on screen.
            List<string> cancelled = Click("btnExec1", DialogResult.No);
            Assert.Equal(new[] { "実行してもよろしいですか？" }, cancelled);
            Assert.Equal("2024/01/02 03:04:05", Text("txtAfterMasterpack"));

            List<string> shown = Click("btnExec1", DialogResult.Yes, DialogResult.OK);
            Assert.Equal(new[] { "実行してもよろしいですか？", "取得処理が終了しました。" }, shown);
            Assert.Equal("2024/03/03 00:00:00", Text("txtAfterMasterpack"));
            Assert.Equal("2024/04/04 00:00:00", Text("txtAfterTenms"));
            Assert.Equal(PgTest.Host, _info.DbAddress);
        }

        [Fact]
        public void UserWithoutPasswordIsAnErrorAndDoesNotConnect()
        {
            WriteFile("connect2.txt", PostgresText());
            Open();
            Type("Conn");
            // A user name with no password must stop before connecting. The error provider text
            // goes on the password box, and the shown message is prefixed with the item name.
            Get<TextBox>("txtDbPassword").Text = "";

            List<string> shown = Click("btnExec1", DialogResult.OK);

            Assert.Equal(new[] { "【DBパスワード】DBパスワードは入力必須です。" }, shown);
            Assert.Equal("DBパスワードは入力必須です。", _form.MyErrProvider.GetError(Get<TextBox>("txtDbPassword")));
            Assert.Equal("2024/01/02 03:04:05", Text("txtAfterMasterpack"));
        }

        [Fact]
        public void UpdateRevertsTheCheckedDates()
        {
            SetDates("'2024/01/02 03:04:05'", "'2024/02/03 04:05:06'");
            WriteFile("connect2.txt", PostgresText());
            Open();
            CheckBox master = Get<CheckBox>("chkReMasterpack");
            CheckBox tenms = Get<CheckBox>("chkReTenms");

            // With neither box checked, the update is refused before any confirmation.
            master.Checked = false;
            tenms.Checked = false;
            Assert.Equal(new[] { "いづれか１つを選択してください。" }, Click("btnUpd", DialogResult.OK));

            master.Checked = true;
            Assert.Equal(new[] { "更新してもよろしいですか？" }, Click("btnUpd", DialogResult.No));
            Assert.Equal("2024/01/02 03:04:05", Text("txtAfterMasterpack"));
            // Only the checked masterpack date is reverted; the tenms date keeps its value.
            Assert.Equal(new[] { "更新してもよろしいですか？", "更新処理が終了しました。" }, Click("btnUpd", DialogResult.Yes, DialogResult.OK));
            Assert.Equal("更新日付なし", Text("txtAfterMasterpack"));
            Assert.Equal("2024/02/03 04:05:06", Text("txtAfterTenms"));

            tenms.Checked = true;
            Assert.Equal(new[] { "更新してもよろしいですか？" }, Click("btnUpd", DialogResult.Yes));
            Assert.Equal("更新日付なし", Text("txtAfterTenms"));
            Assert.False(Get<Button>("btnUpd").Enabled);
            // After both reverts, the single row has both date columns empty.
            Assert.Equal(1, PgTest.Count("M_HANYO_M WHERE NAIYO1_CHAR = '' AND NAIYO2_CHAR = ''"));
        }

        [Fact]
        public void ClearEmptiesTheFieldsAndSharedInformation()
        {
            WriteFile("connect2.txt", PostgresText());
            Open();
            Type("Conn");

            Click("btnClear");

            foreach (string name in new[] { "txtInstallPath", "txtDbUser", "txtDbPassword", "txtDbName", "txtDbHost", "txtDbPort" })
            {
                Assert.Equal("", Text(name));
            }
            Assert.Equal("", _info.DbUserName + _info.DbPassWord + _info.DbName + _info.DbAddress + _info.DbPort);
            Assert.False(Get<CheckBox>("chkSkipPostgres").Checked);
        }

        [Fact]
        public void SkipPostgresConnectsThroughOraclesConnectTxt()
        {
            // With only connect.txt present, the form ends up in Oracle mode with chkSkipPostgres
            // checked.
            WriteFile("connect.txt", "User Id=" + PgTest.User + ";Password=" + PgTest.Password + ";Data Source=" + PgTest.Host + ":" + PgTest.Port + "/" + PgTest.Database);

            Assert.Empty(Open());

            Assert.True(_info.IsOracle);
            Assert.Equal("2024/01/02 03:04:05", Text("txtAfterMasterpack"));
            Assert.True(Get<CheckBox>("chkSkipPostgres").Checked);
            Assert.Equal(PgTest.Host + ":" + PgTest.Port + "/" + PgTest.Database, Text("txtDbName"));
            Type("Conn");
            // In Oracle mode the name box holds the whole connection string, so its label and
            // check caption change and the host and port fields are disabled.
            Assert.Equal("DB接続文字列", Text("lblDbName"));
            Assert.Equal("DB接続文字列", Get<Norroto.ImpMasterBat.Smartcat.Forms.TextBoxEx>("txtDbName").ControlSetting.ViewItemName);
            Assert.False(Get<TextBox>("txtDbHost").Enabled);
            Assert.False(Get<Label>("lblDbHost").Enabled);
            Assert.False(Get<TextBox>("txtDbPort").Enabled);

            Get<CheckBox>("chkSkipPostgres").Checked = false;
            Assert.Equal("DB名", Text("lblDbName"));
            Assert.True(Get<TextBox>("txtDbHost").Enabled);
            Assert.True(Get<Label>("lblDbPort").Enabled);
        }

        [Fact]
        public void TitleShowsTheEdition()
        {
            WriteFile("connect2Sp.txt", PostgresText());
            // The "sp" argument makes the form read connect2Sp.txt and adds the edition suffix to
            // the title.
            Assert.Empty(Open("sp"));
            Assert.Equal("スマートCat（イージー出荷）マスタ更新日付変更ツール　セキュリティーパッケージ版", _form.Text);
            _form.Dispose();

            // エキスプレス版は Oracle を使えず、ここには接続先がないため閉じる
            _info = new SharedInformation { CommandLineArgs = new[] { "prog", "EXSPS" } };
            _form = new b2_masterpack_err_bat { SharedInfo = _info };
            // Taken before Show because the form disposes itself during load, after which the
            // control can no longer be looked up.
            CheckBox skip = Get<CheckBox>("chkSkipPostgres");
            List<string> shown = WinFormsTest.AnswerMessageBoxes(() => WinFormsTest.Show(_form));
            Assert.True(_form.IsDisposed);
            Assert.Equal("エキスプレス　マスタ更新日付変更ツール", _form.Text);
            Assert.False(skip.Enabled);
            // Line endings are normalized and trailing whitespace trimmed, so only the message
            // text is compared.
            Assert.Equal(new[] { "接続に失敗しました。\n\nエラーが発生しました。\nお手数ですがサポートまでお問い合わせください。" },
                         shown.Select(x => x.Replace("\r\n", "\n").TrimEnd()));
        }

        [Fact]
        public void CloseButtonClosesTheFormAndDisconnects()
        {
            WriteFile("connect2.txt", PostgresText());
            Open();

            Click("btnClose");

            Assert.True(_form.IsDisposed);
            // Closing must also drop the Postgres connection, so a query on it afterwards throws.
            Assert.ThrowsAny<Exception>(() => _info.MyPostgres.ExecuteNonQuery("SELECT 1", DbExecuteMode.NoBindMode));
        }
    }
}

// スタブ: VB ランタイムの My 機能(ApplicationServices、Devices、MyServices)の代替。ソースが呼ぶメンバーだけを実装する。
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.ApplicationServices
{
    /// <summary>
    /// My.Application の基本クラス
    /// </summary>
    public class ApplicationBase
    {
        /// <summary>アセンブリ情報</summary>
        private AssemblyInfo _info;

        /// <summary>
        /// アプリケーション（エントリアセンブリ）の情報を取得します。
        /// </summary>
        public AssemblyInfo Info
        {
            get
            {
                if (this._info == null)
                {
                    this._info = new AssemblyInfo(Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly());
                }
                return this._info;
            }
        }
    }

    /// <summary>
    /// アセンブリ情報
    /// </summary>
    public class AssemblyInfo
    {
        /// <summary>対象アセンブリ</summary>
        private readonly Assembly _assembly;

        public AssemblyInfo(Assembly currentAssembly)
        {
            // A null assembly is accepted here and fails only later, in DirectoryPath. The VB
            // runtime's AssemblyInfo throws ArgumentNullException in its constructor instead.
            this._assembly = currentAssembly;
        }

        /// <summary>
        /// アセンブリが格納されているフォルダを取得します。
        /// </summary>
        public string DirectoryPath
        {
            get { return Path.GetDirectoryName(this._assembly.Location); }
        }
    }

    /// <summary>
    /// My.User
    /// </summary>
    public class User
    {
    }
}

namespace Microsoft.VisualBasic.Devices
{
    /// <summary>
    /// My.Computer の基本クラス
    /// </summary>
    public class Computer
    {
        /// <summary>キーボード</summary>
        private readonly Keyboard _keyboard = new Keyboard();

        /// <summary>キーボードの状態を取得します。</summary>
        public Keyboard Keyboard
        {
            get { return this._keyboard; }
        }
    }

    /// <summary>
    /// キーボードの状態
    /// </summary>
    public class Keyboard
    {
        /// <summary>CTRL キーが押されているか</summary>
        public bool CtrlKeyDown
        {
            get { return (Control.ModifierKeys & Keys.Control) == Keys.Control; }
        }

        /// <summary>ALT キーが押されているか</summary>
        public bool AltKeyDown
        {
            get { return (Control.ModifierKeys & Keys.Alt) == Keys.Alt; }
        }

        /// <summary>SHIFT キーが押されているか</summary>
        public bool ShiftKeyDown
        {
            get { return (Control.ModifierKeys & Keys.Shift) == Keys.Shift; }
        }
    }
}

namespace Microsoft.VisualBasic.MyServices.Internal
{
    /// <summary>
    /// スレッドごとに値を保持します（My のオブジェクト用）。
    /// </summary>
    public class ContextValue<T>
    {
        /// <summary>スレッドごとの値</summary>
        private readonly ThreadLocal<T> _value = new ThreadLocal<T>();

        /// <summary>このスレッドの値を取得設定します。</summary>
        public T Value
        {
            get { return this._value.Value; }
            set { this._value.Value = value; }
        }
    }
}

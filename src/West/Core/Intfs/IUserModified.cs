namespace Norroto.West.Core.Intfs
{
    /// <summary>
    /// ユーザによる変更を判定できるコントロールのインターフェース
    /// </summary>
    public interface IUserModified
    {
        /// <summary>ユーザによって値が変更されたか</summary>
        bool UserModified { get; }

        /// <summary>現在の値を変更前の値として記憶します。</summary>
        void UserModifiedReset();
    }
}

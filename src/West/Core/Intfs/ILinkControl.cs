using System;
using System.Collections.Generic;
using Norroto.West.Core.Forms;

namespace Norroto.West.Core.Intfs
{
    /// <summary>
    /// Enabled・Visibleを他のコントロールに連動させるコントロールのインターフェース
    /// </summary>
    public interface ILinkControl
    {
        /// <summary>Enabled変更時のイベントデリゲート</summary>
        delegate void EnabledAnyChangedEventHandler(object sender, EventArgs e);

        /// <summary>Visible変更時のイベントデリゲート</summary>
        delegate void VisibleAnyChangedEventHandler(object sender, EventArgs e);

        /// <summary>Enabledが変更された時に発生します。</summary>
        event EnabledAnyChangedEventHandler EnabledAnyChanged;

        /// <summary>Visibleが変更された時に発生します。</summary>
        event VisibleAnyChangedEventHandler VisibleAnyChanged;

        /// <summary>連動させるコントロール</summary>
        List<LinkControlSetteing> LinkControl { get; }

        /// <summary>EnabledAnyChangedを発生させます。</summary>
        void OnEnabledAnyChanged(EventArgs e);

        /// <summary>VisibleAnyChangedを発生させます。</summary>
        void OnVisibleAnyChanged(EventArgs e);
    }
}

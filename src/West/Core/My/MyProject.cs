/*
 * Supplies a lazily created MyComputer object, kept in a VisualBasic ContextValue so each context
 * holds its own instance. The module attributes let the class be used like VB's My module.
 */
using Microsoft.VisualBasic.MyServices.Internal;

namespace Norroto.West.Core.My
{
    /// <summary>
    /// VB の My（My.Computer）
    /// </summary>
    [global::Microsoft.VisualBasic.HideModuleName]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class MyProject
    {
        /// <summary>スレッドごとの My.Computer</summary>
        private static readonly ContextValue<MyComputer> m_Computer = new ContextValue<MyComputer>();

        /// <summary>My.Computer を取得します。</summary>
        internal static MyComputer Computer
        {
            get
            {
                // The first read in a context creates the instance, and later reads in the same
                // context return that same object.
                if (m_Computer.Value == null)
                {
                    m_Computer.Value = new MyComputer();
                }
                return m_Computer.Value;
            }
        }
    }
}

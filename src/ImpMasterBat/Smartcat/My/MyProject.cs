/*
 * Supplies the My.MyProject.Application object that other code uses to find the program folder.
 * The application object derives from the Visual Basic ApplicationBase. It is created on first
 * access and then kept in a ContextValue store for reuse.
 */
namespace Norroto.ImpMasterBat.Smartcat.My
{
    /// <summary>
    /// MyApplication クラスは My.Application に必要なプロパティを提供します。
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal partial class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }

    /// <summary>
    /// My（My.Application）
    /// </summary>
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MyProject
    {
        /// <summary>
        /// ContextValue keeps the value per execution context rather than in one plain static
        /// field.
        /// </summary>
        private static readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<MyApplication> m_AppObjectProvider =
            new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<MyApplication>();

        /// <summary>My.Application を取得します。</summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static MyApplication Application
        {
            get
            {
                // The first read in a context finds no value, creates the application object and
                // stores it. Later reads return that same object.
                if (m_AppObjectProvider.Value == null)
                {
                    m_AppObjectProvider.Value = new MyApplication();
                }
                return m_AppObjectProvider.Value;
            }
        }
    }
}

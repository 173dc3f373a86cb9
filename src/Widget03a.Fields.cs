/*
 * Holds the backing fields for the widget's seven screen tags. Each starts at
 * ScriptTagWrapper.Default until the matching property setter in the Properties part replaces it.
 */
using Kernel;
using Kernel.SmartFunctionLibrary;
using Kernel.SmartFunctionLibrary.Attributes;
using Kernel.Services;
using Kernel.Tag;
using Graphics;
using Graphics.Objects;
using Kernel.AppClient;

namespace SmartView.CustomLogic
{
    public partial class Widget03a : Graphics.IDocumentLogic
    {
        /// <summary>
        /// The setters read _Name from the value stored here, so Default is what the first
        /// assignment is compared against.
        /// </summary>
        private Kernel.Tag.ScriptTagWrapper m_sTitle = Kernel.Tag.ScriptTagWrapper.Default;
        private Kernel.Tag.ScriptTagWrapper m_fValue = Kernel.Tag.ScriptTagWrapper.Default;
        private Kernel.Tag.ScriptTagWrapper m_sUnit = Kernel.Tag.ScriptTagWrapper.Default;
        private Kernel.Tag.ScriptTagWrapper m_iColor = Kernel.Tag.ScriptTagWrapper.Default;
        private Kernel.Tag.ScriptTagWrapper m_iBkgColor = Kernel.Tag.ScriptTagWrapper.Default;
        private Kernel.Tag.ScriptTagWrapper m_fMin = Kernel.Tag.ScriptTagWrapper.Default;
        private Kernel.Tag.ScriptTagWrapper m_fMax = Kernel.Tag.ScriptTagWrapper.Default;
    }
}

using System;
using Kernel.Services;
using Kernel.Logging;
using Kernel;
using Kernel.Tag;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.Logic;
using Kernel.Reporting;
using Kernel.SmartFunctionLibrary.Attributes;

namespace SmartView.CustomLogic
{
    public partial class Widget03a : Graphics.IDocumentLogic, IDisposable
    {
    }
}

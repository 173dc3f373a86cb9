// Stand-in for the HMI runtime's logic services: not the runtime itself.
using System.Collections.Generic;
using Kernel.Tag;

namespace Kernel.Logic
{
    // The sender of a logic function; the widget never reads it.
    public interface ILogicalUnit
    {
    }
}

namespace Kernel.AppClient
{
    public static class RunServiceClientHelper
    {
        // The names of the service clients that the runtime was asked to run, in order.
        public static readonly List<string> Requested = new List<string>();

        public static void RunServiceClient(string name)
        {
            Requested.Add(name);
        }
    }
}

namespace ScriptObjects
{
    public delegate void ScreenTagChangingHandler(string screenTag);

    public delegate void ScreenTagChangedHandler(string screenTag);

    public static class ScreenTagItem
    {
        // Reads "Name" or "Name.Member[.Member…]": the current value of the runtime tag
        // of that name, or that member of the tag. An unknown name or member throws.
        public static object NormalizeRuntimeCall(string expression)
        {
            string[] parts = expression.Split('.');
            object result = RuntimeTag.ByName[parts[0]];
            if (parts.Length == 1)
                return ((RuntimeTag)result).Value;
            for (int i = 1; i < parts.Length; i++)
                result = result.GetType().GetProperty(parts[i]).GetValue(result);
            return result;
        }
    }
}

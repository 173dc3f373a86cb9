// Stand-in for the HMI runtime's tags: the runtime tags that the host makes,
// and the wrapper that binds one of them to a widget's screen tag.
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Tag
{
    public interface ITagProperty
    {
    }

    // A runtime tag: its path (e.g. RealTimeDB/Temperature) and its current value.
    // The runtime knows each tag by its name, the last segment of its path.
    public class RuntimeTag : ITagProperty
    {
        internal static readonly Dictionary<string, RuntimeTag> ByName = new Dictionary<string, RuntimeTag>();

        public RuntimeTag(string path, object value)
        {
            Path = path;
            Value = value;
            ByName[path.Split('/').Last()] = this;
        }

        public string Path { get; }
        public dynamic Value { get; set; }
    }

    public class ScriptTagWrapper
    {
        public static readonly ScriptTagWrapper Default = new ScriptTagWrapper(null);

        private readonly RuntimeTag m_Tag;

        public ScriptTagWrapper(RuntimeTag tag)
        {
            m_Tag = tag;
        }

        public string _Name
        {
            get { return m_Tag?.Path; }
        }

        public dynamic Value
        {
            get { return m_Tag?.Value; }
        }

        // The tag's property that a function is triggered by: here, the tag's value.
        public ITagProperty GetSubscribedProperty(int index)
        {
            return m_Tag;
        }
    }
}

// Stand-in for the HMI runtime's graphics: plain objects that keep what is set on them,
// and a document that loads a view (an XML file naming each object and its kind).
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;

namespace Graphics
{
    public interface IDocumentLogic
    {
    }

    public interface IGWindow
    {
        double Width { get; set; }
        double Height { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        string Title { get; set; }
        void Maximize();
        void Minimize();
        void Restore();
        void Close();
        void Print(string title);
    }

    public interface IGDocumentWrapper
    {
        IGWindow getWindow();
        object getScriptGraphicObjectByName(string name);
    }

    public class Document : IGDocumentWrapper
    {
        private readonly Window m_Window = new Window();
        private readonly Dictionary<string, GraphicObject> m_Objects = new Dictionary<string, GraphicObject>();

        // <View><Object Name="Label1" Kind="Label" />…</View>
        public static Document Load(string path)
        {
            var document = new Document();
            foreach (XElement item in XElement.Load(path).Elements("Object"))
            {
                Type kind = Type.GetType("Graphics.Objects." + (string)item.Attribute("Kind"), true);
                var graphicObject = (GraphicObject)Activator.CreateInstance(kind);
                graphicObject.Name = (string)item.Attribute("Name");
                document.m_Objects.Add(graphicObject.Name, graphicObject);
            }
            return document;
        }

        public IGWindow getWindow()
        {
            return m_Window;
        }

        public object getScriptGraphicObjectByName(string name)
        {
            return m_Objects.TryGetValue(name, out GraphicObject graphicObject) ? graphicObject : null;
        }
    }
}

namespace Graphics.Objects.ScriptObjects
{
    public interface ILabel
    {
        string Text { get; set; }
        void Dispose();
    }

    public interface IBitmap
    {
        double Angle { get; set; }
        void Dispose();
    }

    public interface IRectangle
    {
        void Dispose();
    }
}

namespace Graphics.Objects
{
    public class Window : IGWindow
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public string Title { get; set; }

        // The host's window commands: nothing on screen to act on here.
        public void Maximize() { }
        public void Minimize() { }
        public void Restore() { }
        public void Close() { }
        public void Print(string title) { }
    }

    public class GraphicObject
    {
        public string Name { get; set; }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    public class Label : GraphicObject, ILabel
    {
        public string Text { get; set; }
    }

    public class Bitmap : GraphicObject, IBitmap
    {
        public double Angle { get; set; }
    }

    public class Rectangle : GraphicObject, IRectangle
    {
    }
}

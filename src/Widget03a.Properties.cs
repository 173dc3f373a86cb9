/*
 * Binds the widget to its host document and exposes its screen tags by name. Setting Document
 * looks up the window and seven graphic objects by name and caches them. The window goes into a
 * static field, so all instances share the last window assigned, and Dispose clears it for all of
 * them. Each screen-tag property raises ScreenTagChanging, stores the new wrapper and raises
 * ScreenTagChanged, but only when the tag's _Name differs. setScreenTag and getScreenTag route
 * string names to those properties, and getScreenTagValue turns an expression like name.member
 * into a call through ScreenTagItem.
 */
using System;
using System.Linq;
using Kernel;
using Kernel.SmartFunctionLibrary;
using Kernel.SmartFunctionLibrary.Attributes;
using Kernel.Services;
using Kernel.Logging;
using Kernel.Tag;
using Kernel.Tag.Attributes;
using Kernel.Diagnostics;
using Kernel.Utils;
using ScriptObjects;

using Graphics;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;

namespace SmartView.CustomLogic
{
    public partial class Widget03a : Graphics.IDocumentLogic
    {
        /// <summary>
        /// This field is static, so it is shared by all instances and overwritten by every Document
        /// assignment. The Window, Width, Height, Left, Top, Title and window-command helpers below
        /// dereference it directly, so they throw NullReferenceException before Document is set or
        /// after Dispose.
        /// </summary>
        private static IGWindow m_oWindow;
        private static bool IsRunningWeb = false;
        private IRectangle m_Rectangle1;
        private IBitmap m_Image2;
        private ILabel m_Label3;
        private ILabel m_Label4;
        private ILabel m_Label2;
        private ILabel m_Label1;
        private IBitmap m_Bitmap24;
        public IGDocumentWrapper Document
        {
            set
            {
                // Objects are looked up by their names in the document. An explicit cast throws
                // InvalidCastException if a name resolves to an object of another type. The Func
                // methods read these fields through the private properties, for example Label2 and
                // Image2 in the temperature function.
                m_oWindow = value.getWindow();
                m_Rectangle1 = (IRectangle)value.getScriptGraphicObjectByName("Rectangle1");
                m_Image2 = (IBitmap)value.getScriptGraphicObjectByName("Image2");
                m_Label3 = (ILabel)value.getScriptGraphicObjectByName("Label3");
                m_Label4 = (ILabel)value.getScriptGraphicObjectByName("Label4");
                m_Label2 = (ILabel)value.getScriptGraphicObjectByName("Label2");
                m_Label1 = (ILabel)value.getScriptGraphicObjectByName("Label1");
                m_Bitmap24 = (IBitmap)value.getScriptGraphicObjectByName("Bitmap24");
            }
        }

        private static IGWindow Window
        {
            get { return m_oWindow; }
        }
  
        private static double Width
        {
            get { return m_oWindow.Width; }
            set { m_oWindow.Width = value; }
        }
   
        private static double Height
        {
            get { return m_oWindow.Height; }
            set { m_oWindow.Height = value; }
        }
   
        private static double Left
        {
            get { return m_oWindow.Left; }
            set { m_oWindow.Left = value; }
        }
   
        private static double Top
        {
            get { return m_oWindow.Top; }
            set { m_oWindow.Top = value; }
        }
   
        private static string Title
        {
            get { return m_oWindow.Title; }
            set { m_oWindow.Title = value; }
        }
   
        private static void Maximize()
        {
            m_oWindow.Maximize();
        }

        private static void Minimize()
        {
            m_oWindow.Minimize();
        }

        private static void Restore()
        {
            m_oWindow.Restore(); 
        }

        private static void Close()
        {
            m_oWindow.Close();
        }
    
        private static void Print(string title)
        {
            m_oWindow.Print(title); 
        }
    
        private IRectangle Rectangle1
        {
            get { return m_Rectangle1; }
        }
        private IBitmap Image2
        {
            get { return m_Image2; }
        }
        private ILabel Label3
        {
            get { return m_Label3; }
        }
        private ILabel Label4
        {
            get { return m_Label4; }
        }
        private ILabel Label2
        {
            get { return m_Label2; }
        }
        private ILabel Label1
        {
            get { return m_Label1; }
        }
        private IBitmap Bitmap24
        {
            get { return m_Bitmap24; }
        }
        
        #region Local properties
        private Kernel.Tag.ScriptTagWrapper sTitle
        {
            get { return m_sTitle; }
            set
            {
                // Assignment is keyed on _Name: a wrapper with the same name as the current one is
                // ignored and raises no events, and a null value throws NullReferenceException
                // here. Changing fires while the old wrapper is still stored and Changed fires
                // after the new one is in place; the other six setters follow the same pattern.
                if (m_sTitle._Name != value._Name)
                {
                    OnScreenTagChanging("sTitle");
                    m_sTitle = value;
                    OnScreenTagChanged("sTitle");
                }
            }
        }
        private Kernel.Tag.ScriptTagWrapper fValue
        {
            get { return m_fValue; }
            set
            {
                if (m_fValue._Name != value._Name)
                {
                    OnScreenTagChanging("fValue");
                    m_fValue = value;
                    OnScreenTagChanged("fValue");
                }
            }
        }
        private Kernel.Tag.ScriptTagWrapper sUnit
        {
            get { return m_sUnit; }
            set
            {
                if (m_sUnit._Name != value._Name)
                {
                    OnScreenTagChanging("sUnit");
                    m_sUnit = value;
                    OnScreenTagChanged("sUnit");
                }
            }
        }
        private Kernel.Tag.ScriptTagWrapper iColor
        {
            get { return m_iColor; }
            set
            {
                if (m_iColor._Name != value._Name)
                {
                    OnScreenTagChanging("iColor");
                    m_iColor = value;
                    OnScreenTagChanged("iColor");
                }
            }
        }
        private Kernel.Tag.ScriptTagWrapper iBkgColor
        {
            get { return m_iBkgColor; }
            set
            {
                if (m_iBkgColor._Name != value._Name)
                {
                    OnScreenTagChanging("iBkgColor");
                    m_iBkgColor = value;
                    OnScreenTagChanged("iBkgColor");
                }
            }
        }
        private Kernel.Tag.ScriptTagWrapper fMin
        {
            get { return m_fMin; }
            set
            {
                if (m_fMin._Name != value._Name)
                {
                    OnScreenTagChanging("fMin");
                    m_fMin = value;
                    OnScreenTagChanged("fMin");
                }
            }
        }
        private Kernel.Tag.ScriptTagWrapper fMax
        {
            get { return m_fMax; }
            set
            {
                if (m_fMax._Name != value._Name)
                {
                    OnScreenTagChanging("fMax");
                    m_fMax = value;
                    OnScreenTagChanged("fMax");
                }
            }
        }
        #endregion

        #region screenTag Get/Set By Name
        public void setScreenTag(string varName, Kernel.Tag.ScriptTagWrapper tag)
        {
            // Matching is case-insensitive through ToUpper, so "fvalue" and "FVALUE" both reach
            // fValue. Unknown names are ignored without error, and a null name throws.
            switch (varName.ToUpper())
            {
                case "STITLE": this.sTitle = tag; break;
                case "FVALUE": this.fValue = tag; break;
                case "SUNIT": this.sUnit = tag; break;
                case "ICOLOR": this.iColor = tag; break;
                case "IBKGCOLOR": this.iBkgColor = tag; break;
                case "FMIN": this.fMin = tag; break;
                case "FMAX": this.fMax = tag; break;
                default: break;
            }
        }

        public Kernel.Tag.ScriptTagWrapper getScreenTag(string varName)
        {
            switch (varName.ToUpper())
            {
                case "STITLE": return this.sTitle;
                case "FVALUE": return this.fValue;
                case "SUNIT": return this.sUnit;
                case "ICOLOR": return this.iColor;
                case "IBKGCOLOR": return this.iBkgColor;
                case "FMIN": return this.fMin;
                case "FMAX": return this.fMax;
                // An unknown name returns null; getScreenTagValue then relies on its catch to
                // absorb the resulting exception.
                default: return null;
            }
        }

        public object getScreenTagValue(string screenTagExpr)
        {
            try
            {
                // Example: "#fValue.A.B" splits into "#fValue", "A" and "B". Every '#' is stripped
                // from the first part, and fValue's _Name is cut to its last '/' segment, say
                // "Temp" for "Plant/Temp". The remaining parts are re-joined to give "Temp.A.B".
                string[] arrTag = new string[] { screenTagExpr };
                if (screenTagExpr.Contains('.'))
                    arrTag = screenTagExpr.Split('.');
                string sTag = getScreenTag(arrTag[0].Replace("#", ""))._Name.Split('/').Last();
                
                if (arrTag.Length > 1)
                    for (int i = 1; i < arrTag.Length; i++)
                        sTag = sTag + "." + arrTag[i];
                // The rebuilt expression goes to ScreenTagItem.NormalizeRuntimeCall, and its
                // result is returned as is.
                return ScreenTagItem.NormalizeRuntimeCall(sTag);
            }
            catch
            {
            }
            // Reached only when something above threw; for example, an unknown name makes
            // getScreenTag return null and reading ._Name throws. The error is discarded.
            return null;
        }

        #endregion

        #region ScreenTag changing/changed Events

        public event ScreenTagChangingHandler ScreenTagChanging;
        /// <summary>
        /// Metodo per registrarsi all'evento personalizzato ed assegnare una precisa routine per ogni evento sollevato
        /// </summary>
        public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // When subscribers already exist, entries with the same method and target are removed
            // first, so registering the same handler twice through this method leaves one copy.
            if (ScreenTagChanging == null)
                ScreenTagChanging += handler;
            else
            {
                UnregisterOnScreenTagChanging(handler);
                ScreenTagChanging += handler;
            }
        }

        public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            if (ScreenTagChanging != null)
            {
                // Matches on Method and Target and removes every match. GetInvocationList returns
                // an array built before the loop, so removing entries with -= inside the loop does
                // not disturb the iteration.
                foreach (ScreenTagChangingHandler d in ScreenTagChanging.GetInvocationList())
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        ScreenTagChanging -= d;
            }
        }

        /// <summary>
        /// Raised synchronously from the tag setters with the property name, such as "fMin", before
        /// the field changes.
        /// </summary>
        private void OnScreenTagChanging(string screenTag)
        {
            if (ScreenTagChanging != null)
            {
                ScreenTagChanging(screenTag);
            }
        }

        public event ScreenTagChangedHandler ScreenTagChanged;
        /// <summary>
        /// Metodo per registrarsi all'evento personalizzato ed assegnare una precisa routine per ogni evento sollevato
        /// </summary>
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Uses the same once-only registration as ScreenTagChanging.
            if (ScreenTagChanged == null)
                ScreenTagChanged += handler;
            else
            {
                UnregisterOnScreenTagChanged(handler);
                ScreenTagChanged += handler;
            }
        }

        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            if (ScreenTagChanged != null)
            {
                foreach (ScreenTagChangedHandler d in ScreenTagChanged.GetInvocationList())
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        ScreenTagChanged -= d;
            }
        }

        /// <summary>
        /// Raised after the backing field holds the new wrapper, so handlers that read the property
        /// see the new tag.
        /// </summary>
        private void OnScreenTagChanged(string screenTag)
        {
            if (ScreenTagChanged != null)
            {
                ScreenTagChanged(screenTag);
            }
        }
        #endregion

        public void Dispose()
        {
            // Each cached graphic object is disposed only if the Document lookup produced it.
            if (this.Rectangle1 != null)
                this.Rectangle1.Dispose();
            if (this.Image2 != null)
                this.Image2.Dispose();
            if (this.Label3 != null)
                this.Label3.Dispose();
            if (this.Label4 != null)
                this.Label4.Dispose();
            if (this.Label2 != null)
                this.Label2.Dispose();
            if (this.Label1 != null)
                this.Label1.Dispose();
            if (this.Bitmap24 != null)
                this.Bitmap24.Dispose();
            // Clearing the static window affects every instance, and the window helpers throw
            // until Document is set again.
            m_oWindow = null;
        }
    }
}

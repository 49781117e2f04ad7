// Stand-in for the Awesomium browser engine (a renderer, not served here). Only the types and
// members the program calls: the control renders nothing, records each script it is asked to run,
// keeps the handlers bound to its global JavaScript objects and raises LoadingFrameComplete when
// Source is set, so the program's C#-to-page and page-to-C# paths run.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Awesomium.Core
{
    public class JSValue
    {
        private readonly object value;
        public JSValue(object value) { this.value = value; }
        public override string ToString() { return value == null ? "" : value.ToString(); }
        public static implicit operator JSValue(string s) { return new JSValue(s); }
        public static explicit operator JSObject(JSValue v) { return (JSObject)v.value; }
    }

    public class JavascriptMethodEventArgs : EventArgs
    {
        public JavascriptMethodEventArgs(string methodName, JSValue[] arguments) { MethodName = methodName; Arguments = arguments; }
        public string MethodName { get; private set; }
        public JSValue[] Arguments { get; private set; }
        public JSValue Result { get; set; }
    }

    public delegate void JavascriptMethodEventHandler(object sender, JavascriptMethodEventArgs e);

    public class FrameEventArgs : EventArgs
    {
        public FrameEventArgs(Uri url) { Url = url; IsMainFrame = true; }
        public Uri Url { get; private set; }
        public bool IsMainFrame { get; private set; }
    }

    public delegate void FrameEventHandler(object sender, FrameEventArgs e);

    public class JSObject
    {
        public JSObject(string name) { Name = name; }
        public string Name { get; private set; }
        /// <summary>Handlers bound by the program, by method name.</summary>
        public readonly Dictionary<string, JavascriptMethodEventHandler> Methods = new Dictionary<string, JavascriptMethodEventHandler>();
        public void Bind(string methodName, bool hasReturnValue, JavascriptMethodEventHandler handler) { Methods[methodName] = handler; }
        /// <summary>What the page does when it calls Name.methodName(args).</summary>
        public JSValue Invoke(string methodName, params string[] args)
        {
            JSValue[] values = Array.ConvertAll(args, a => new JSValue(a));
            JavascriptMethodEventArgs e = new JavascriptMethodEventArgs(methodName, values);
            Methods[methodName](this, e);
            return e.Result;
        }
    }
}

namespace Awesomium.Windows.Forms
{
    using Awesomium.Core;

    public class WebControl : Control
    {
        private Uri source;
        /// <summary>Every script the program asked the page to run, in order.</summary>
        public readonly List<string> Scripts = new List<string>();
        public readonly Dictionary<string, JSObject> GlobalObjects = new Dictionary<string, JSObject>();
        public event FrameEventHandler LoadingFrameComplete;
        public bool IsDocumentReady { get; private set; }

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                IsDocumentReady = value != null;
                if (value != null && LoadingFrameComplete != null) LoadingFrameComplete(this, new FrameEventArgs(value));
            }
        }

        public JSValue CreateGlobalJavascriptObject(string name)
        {
            JSObject o = new JSObject(name);
            GlobalObjects[name] = o;
            return new JSValue(o);
        }

        public JSValue ExecuteJavascriptWithResult(string script)
        {
            lock (Scripts) Scripts.Add(script);
            return new JSValue(null);
        }

        public void ExecuteJavascript(string script)
        {
            lock (Scripts) Scripts.Add(script);
        }
    }
}

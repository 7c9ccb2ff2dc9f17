// Stand-in for the host IDE's SDK, which can't run here: only the members that the templates call,
// plain enough to let them render. The IDE that loads templates is played by example/Program.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Artech.Helper { }

namespace Artech.TemplateEngine
{
    public interface ITemplateInterface
    {
        void RenderCode(TextWriter writer);
    }

    public interface ITemplateInfoInterface
    {
        string DirectoryName { get; set; }
        string LanguageString { get; set; }
        string Description { get; set; }
        string TargetLanguage { get; set; }
    }

    public interface IMainTemplateInterface
    {
        bool IsMainTemplate { get; }
        PropertyTable PropertiesObject { get; set; }
        void CreateEmptyPropertiesTable();
        void DisposeDomain();
    }

    public class Template
    {
        protected bool m_NewLinePending;

        public int IndentLevel { get; set; }
        public TextWriter Response { get; set; }

        public void Write(TextWriter writer, object value)
        {
            writer.Write(value);
        }

        public void SetProperty(string name, object value)
        {
            var property = GetType().GetProperty(name)
                ?? throw new ArgumentException(GetType().Name + " has no property " + name, nameof(name));
            property.SetValue(this, value);
        }

        public void Render(TextWriter writer, ref bool newLinePending)
        {
            Response = writer;
            m_NewLinePending = newLinePending;
            ((ITemplateInterface)this).RenderCode(writer);
            newLinePending = m_NewLinePending;
        }
    }

    public record PropertySpec(string Name, Type Type, string Category, string Description);

    public class PropertyTable
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

        public object this[string name]
        {
            get { return values.TryGetValue(name, out object value) ? value : null; }
            set { values[name] = value; }
        }
    }
}

namespace Artech.Architecture.Common.Objects
{
    public class KBObject { }

    public class KBObjectPart { }

    /// <summary>The knowledge base model; holds the pattern settings.</summary>
    public class KBModel
    {
        public KBModel(XmlDocument settings) { Settings = settings; }

        public XmlDocument Settings { get; }
    }
}

namespace Artech.Packages.Patterns.Objects
{
    using Artech.Architecture.Common.Objects;

    public class PatternInstance
    {
        public KBObjectPart PatternPart { get; set; }
        public KBModel Model { get; set; }
    }

    public class PatternBasePart : KBObjectPart
    {
        private readonly XmlDocument document;

        public PatternBasePart(XmlDocument document) { this.document = document; }

        public XmlDocument ToXmlDocument() { return (XmlDocument)document.Clone(); }
    }

    public class PatternInstanceElement
    {
        /// <summary>XPath of the element in the instance document.</summary>
        public string InternalPath { get; set; }
    }
}

namespace Artech.Genexus.Common
{
    public static class PartType
    {
        public const string WebForm = "WebForm";
    }
}

namespace Artech.Genexus.Common.Helpers
{
    public static class WebForm
    {
        public static string EndTable() { return "</TABLE>"; }

        public static string WebComponent(string name, string objectName)
        {
            return "<WEBCOMPONENT name=\"" + name + "\" object=\"" + objectName + "\"/>";
        }

        public static string ErrorViewer(string name, string themeClass)
        {
            return "<ERRORVIEWER name=\"" + name + "\" class=\"" + themeClass + "\"/>";
        }

        public static string Attribute(string name) { return "<ATTRIBUTE name=\"" + name + "\"/>"; }
    }
}

/*
 * Wraps a model's settings document and reads theme classes from it through ThemeClassList.
 */
using System.Xml;

using Artech.Architecture.Common.Objects;
using PuntoExe.Patterns.PXWorkWith.Helpers;

namespace PuntoExe.Patterns.PXWorkWith
{
    /// <summary>The pattern settings of a model.</summary>
    public class PXWorkWithSettings
    {
        private readonly XmlDocument document;

        private PXWorkWithSettings(XmlDocument document)
        {
            this.document = document;
            // This builds its own GlobalWorkWithConfig of the same document rather than using the
            // static Config, so theme lookups follow this model's settings whatever FromXml loaded
            // last.
            ThemeClasses = new ThemeClassList(new GlobalWorkWithConfig(document));
        }

        public ThemeClassList ThemeClasses { get; }

        public static PXWorkWithSettings Get(KBModel model)
        {
            return new PXWorkWithSettings(model.Settings);
        }

        /// <summary>
        /// The result is a deep copy, so changes to it leave the held document unchanged.
        /// </summary>
        public XmlDocument ToXmlDocument() { return (XmlDocument)document.Clone(); }

        public class ThemeClassList
        {
            private readonly GlobalWorkWithConfig config;

            internal ThemeClassList(GlobalWorkWithConfig config) { this.config = config; }

            /// <summary>
            /// The class of the first theme named MaximizedTable, or "" when there is none; the
            /// tests expect TableMaximized here.
            /// </summary>
            public string MaximizedTable { get { return config.Theme("MaximizedTable"); } }
        }
    }
}

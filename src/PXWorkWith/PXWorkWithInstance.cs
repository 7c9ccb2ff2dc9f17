using System.Xml;

using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXWorkWith
{
    /// <summary>The document of one pattern instance and the model it belongs to.</summary>
    public class PXWorkWithInstance
    {
        private readonly XmlDocument document;

        private PXWorkWithInstance(PatternInstance instance)
        {
            document = ((PatternBasePart)instance.PatternPart).ToXmlDocument();
            Model = instance.Model;
        }

        public KBModel Model { get; }

        public static PXWorkWithInstance Load(PatternInstance instance)
        {
            return new PXWorkWithInstance(instance);
        }

        /// <summary>The element at the InternalPath of <paramref name="element"/>.</summary>
        public T GetElement<T>(PatternInstanceElement element) where T : ViewElement, new()
        {
            return new T { Node = document.SelectSingleNode(element.InternalPath) };
        }
    }
}

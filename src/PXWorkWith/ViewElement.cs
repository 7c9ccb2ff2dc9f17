using System.Xml;

namespace PuntoExe.Patterns.PXWorkWith
{
    /// <summary>A view of the instance: wraps its node.</summary>
    public class ViewElement
    {
        public XmlNode Node { get; internal set; }
    }
}

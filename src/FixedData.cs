/*
 * Writes one HTML table row for each attribute child of FixedAttributesNode, in document order: a
 * caption text block, then the attribute's control. RenderCode reads only FixedAttributesNode and
 * FormCaption, and FixedAttributesNode must be set before it runs.
 */
using System.IO;
using System.Xml;

using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Helpers;
using PuntoExe.Patterns.PXTools.Helper;

namespace Artech.TemplateEngine
{
    /// <summary>Child template of ViewWebForm: one table row per fixed attribute, its caption then the attribute.</summary>
    public class FixedData : Template, ITemplateInterface
    {
        public XmlNode FixedAttributesNode { get; set; }
        public XmlNode mainNode { get; set; }
        public string FormCaption { get; set; }
        public XmlNode ParameterList { get; set; }
        public XmlNode promptLists { get; set; }
        public KBModel KBModel { get; set; }

        public void RenderCode(TextWriter writer)
        {
            foreach (XmlNode attribute in FixedAttributesNode.SelectNodes("attribute"))
            {
                string name = Global.AttributeValue(attribute, "name");
                // With FormCaption "FixText" and name "CustomerId", this gives a text block named
                // FixTextCustomerId, captioned by the description attribute, next to ATTRIBUTE
                // CustomerId.
                Write(writer, "\t\t<TR><TD>" + PXTForm.TextBlock(FormCaption + name, Global.NodeDescription(attribute), "")
                    + "</TD><TD>" + WebForm.Attribute(name) + "</TD></TR>\r\n");
            }
        }
    }
}

// Small working replacement of the helper library that the templates call: only the members they use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
    public static class Global
    {
        /// <summary>The attribute's value, "" when the node or the attribute is absent.</summary>
        public static string AttributeValue(XmlNode node, string name)
        {
            return node?.Attributes?[name]?.Value ?? "";
        }

        public static string NodeDescription(XmlNode node) { return AttributeValue(node, "description"); }
    }

    public static class GlobalConfigGeneral
    {
        internal static List<string> Javascripts = new List<string>();

        public static void FromXml(XmlDocument settings)
        {
            Javascripts = settings.DocumentElement.SelectNodes("javascripts/javascript/@src")
                .Cast<XmlNode>().Select(src => src.Value).ToList();
        }
    }

    public static class PXTForm
    {
        public static string BeginTable(string name, string themeClass, int cellPadding, int cellSpacing, string border, int width)
        {
            return string.Format("<TABLE name=\"{0}\" class=\"{1}\" cellpadding=\"{2}\" cellspacing=\"{3}\" border=\"{4}\" width=\"{5}\">",
                name, themeClass, cellPadding, cellSpacing, border, width);
        }

        public static string TextBlock(string name) { return TextBlock(name, "", ""); }

        public static string TextBlock(string name, string caption, string themeClass)
        {
            return "<TEXTBLOCK name=\"" + name + "\" class=\"" + themeClass + "\">" + caption + "</TEXTBLOCK>";
        }

        public static string Javascripts()
        {
            return string.Join("\r\n", GlobalConfigGeneral.Javascripts.Select(src => "<SCRIPT type=\"text/javascript\" src=\"" + src + "\"></SCRIPT>"));
        }
    }

    public enum TemplateElementType { NoMoreElements, BeginForm, Separator, TabbedBlock, NormalBlock, ActionButtons, ComboActions, ErrorViewer }

    public class TemplateHelperWebFormResult
    {
        public TemplateElementType ElementType { get; set; }
        public string HtmlPrevious { get; set; }
    }

    /// <summary>Walks a web form whose elements stand as &lt;%Name%&gt; markers.</summary>
    public class TemplateHelper
    {
        private readonly string webForm;
        private int position;

        public TemplateHelper(string webForm) { this.webForm = webForm; }

        public void OpenWebForm() { position = 0; }

        public TemplateHelperWebFormResult NextWebFormElement()
        {
            var result = new TemplateHelperWebFormResult();
            int start = webForm.IndexOf("<%", position, StringComparison.Ordinal);
            if (start < 0)
            {
                result.HtmlPrevious = webForm.Substring(position);
                position = webForm.Length;
                return result;
            }
            int end = webForm.IndexOf("%>", start, StringComparison.Ordinal);
            result.HtmlPrevious = webForm.Substring(position, start - position);
            result.ElementType = Enum.Parse<TemplateElementType>(webForm.Substring(start + 2, end - start - 2));
            position = end + 2;
            return result;
        }
    }
}

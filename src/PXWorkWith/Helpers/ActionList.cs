using System.Collections.Generic;
using System.Linq;
using System.Xml;

using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
    /// <summary>
    /// The actions of one list. Each format is written once per action with {0} its name, {1} its
    /// caption and {2} its confirm text; a null format writes nothing.
    /// </summary>
    public class ActionList
    {
        private readonly List<XmlNode> actions;
        private readonly string htmlFormat, postCodeFormat, htmlBegin, htmlEnd;

        public ActionList(IEnumerable<XmlNode> actions, string htmlFormat, string postCodeFormat, string htmlBegin = "", string htmlEnd = "")
        {
            this.actions = actions.ToList();
            this.htmlFormat = htmlFormat;
            this.postCodeFormat = postCodeFormat;
            this.htmlBegin = htmlBegin;
            this.htmlEnd = htmlEnd;
        }

        public int Count { get { return actions.Count; } }

        public string ToHtml() { return htmlBegin + Format(htmlFormat) + htmlEnd; }

        public string PostCodeToHtml() { return Format(postCodeFormat); }

        private string Format(string format)
        {
            if (format == null)
                return "";
            return string.Concat(actions.Select(action => string.Format(format, Global.AttributeValue(action, "name"),
                Global.AttributeValue(action, "caption"), Global.AttributeValue(action, "confirm"))));
        }
    }
}

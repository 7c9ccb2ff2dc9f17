/*
 * Gathers the nodes and helpers that the view web form reads for one view, and sorts the view's
 * actions into one ActionList for each place on the form. The nodes come from instanceNode, while
 * the actions come from vw.Node. The TemplateHelper reads the static GlobalWorkWithConfig.Config,
 * so GlobalWorkWithConfig.FromXml must have run before this constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Artech.Architecture.Common.Objects;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
    /// <summary>What the view web form reads of one view: its nodes, its model, its web form and its actions.</summary>
    public class DktViewParameters
    {
        /// <summary>
        /// {0} is the action name and {1} its caption. The click goes through PXAction, which asks
        /// the text of the cnf field when one exists, then clicks the evt button of the same name.
        /// </summary>
        private const string Button = "<INPUT type=\"button\" name=\"btn{0}\" value=\"{1}\" onclick=\"PXAction('{0}')\"/>";

        public DktViewParameters(PXWorkWithInstance inst, ViewElement vw, XmlNode instanceNode)
        {
            ViewNode = instanceNode;
            LayoutNode = instanceNode.SelectSingleNode("layout");
            ParameterList = instanceNode.SelectSingleNode("parameters");
            PromptLists = instanceNode.SelectSingleNode("prompts");
            KBModel = inst.Model;
            TemplateHelper = new TemplateHelper(GlobalWorkWithConfig.Config.ViewWebForm);

            List<XmlNode> actions = vw.Node.SelectNodes("actions/action").Cast<XmlNode>().ToList();
            // As htmlFormat, the buttons are written by ToHtml; FixedActionButtons passes the same
            // format as postCodeFormat, so only PostCodeToHtml writes those.
            ActionButtons = new ActionList(OfType(actions, "button"), Button, null);
            // The empty first option is the one selected at start, so picking any action changes
            // the value and fires onchange.
            CombosActions = new ActionList(OfType(actions, "combo"), "<OPTION value=\"{0}\">{1}</OPTION>", null,
                "<SELECT name=\"cmbActions\" onchange=\"PXAction(this.value)\"><OPTION value=\"\"></OPTION>", "</SELECT>");
            FixedActionButtons = new ActionList(OfType(actions, "fixedButton"), null, Button);
            FixedImageActions = new ActionList(OfType(actions, "fixedImage"), null,
                "<IMG name=\"img{0}\" alt=\"{1}\" onclick=\"PXAction('{0}')\"/>");
            // Every action, of any type, gets the hidden submit named evt plus its name, which
            // PXAction clicks.
            AllActionEvents = new ActionList(actions, null, "<INPUT type=\"submit\" name=\"evt{0}\" value=\"{0}\" style=\"display:none\"/>");
            // Only actions with a non-empty confirm attribute get a cnf field, with {2} as its
            // text; for the others PXAction finds no field and posts without asking.
            Confirms = new ActionList(actions.Where(action => Global.AttributeValue(action, "confirm") != ""),
                "<INPUT type=\"hidden\" name=\"cnf{0}\" value=\"{2}\"/>", null);
        }

        public XmlNode ViewNode { get; }
        public XmlNode LayoutNode { get; }
        public XmlNode ParameterList { get; }
        public XmlNode PromptLists { get; }
        public KBModel KBModel { get; }
        public TemplateHelper TemplateHelper { get; }

        public ActionList ActionButtons { get; }
        public ActionList CombosActions { get; }
        public ActionList FixedActionButtons { get; }
        public ActionList FixedImageActions { get; }
        public ActionList AllActionEvents { get; }
        public ActionList Confirms { get; }

        /// <summary>
        /// The match is exact and case-sensitive. An action without a type attribute compares as
        /// "", so it lands in none of the four typed lists.
        /// </summary>
        private static IEnumerable<XmlNode> OfType(List<XmlNode> actions, string type)
        {
            return actions.Where(action => Global.AttributeValue(action, "type") == type);
        }
    }
}

/*
 * Generates the GeneXus WebForm part for a PXWorkWith View element as an XML `<Part>` whose CDATA
 * source holds the page HTML. The host template engine fills the property table with the object,
 * part, pattern instance and element, then calls RenderCode. RenderCode loads the instance and
 * model settings, builds a DktViewParameters, and walks the layout's web form elements one by one.
 * Each element writes its own markup. Two child templates, FixedData and JavascriptForm, are
 * created and rendered inline at fixed points.
 */
using System;
using System.ComponentModel;
using System.Xml;

using Artech.Helper;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common;
using Artech.Packages.Patterns.Objects;

using PuntoExe.Patterns.PXWorkWith;

using PuntoExe.Patterns.PXTools.Helper;


namespace Artech.TemplateEngine
{
    [Serializable()]
	public class ViewWebForm : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface	
	{
        /// <summary>
        /// Named string values grouped by purpose; the session keys and tooltip postfixes sit in
        /// their own nested classes.
        /// </summary>
        private static class Constants
        {
            public const string WCViewTabsName = "HWCViewTabs";

            public const string InsertVariablePrefix = "Insert_";
            public const string TransactionPrefix = "T";
            public const string WebpanelPrefix = "H";

            public const string PXWCViewTabsName = "HWCViewTabs";
            internal static class SessionKey
            {
                public const string TrnContext = "TrnContext";
                public const string GridState = "GridState";
                public const string RecentLinks = "RecentLinks";
            }

            internal static class TooltipText
            {
                public const string Postfix = "_TTpTxt";
                public const string PostfixBug = "_TTTBug";
            }
        }

        
		protected Template m_FixedData;
		protected Template m_JavascriptForm;

        /* Ojo!! si se usan plantillas con codigo existente, que ya poseen unica instancia de m_Properties,
         * se hace NULL y luego de p/cada invocacion de CreateAndCompileTemplate se crean instancias diferentes
         * de m_Properties. 
         */
		protected PropertyTable m_Properties = CreatePropertiesTable();

        /// <summary>
        /// Static backing field, so setting DirectoryName on any instance changes it for every
        /// ViewWebForm in the process; the same holds for the other static my* fields below.
        /// </summary>
        static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XTilo\DktCompiler\PXWorkWith\";
        /// <summary>Directory from where the template is being executed</summary>
        public virtual string DirectoryName
        {
            get { return myDirectoryName; }
            set { myDirectoryName = value; }
        }

		public static string myLanguageString = "C#";
        /// <summary>Programming language of the template code</summary>
        public virtual string LanguageString
        {
            get { return myLanguageString; }
            set { myLanguageString = value; }
        }
        
        public static string myDescription = "Selection Web Form";
        /// <summary>Description of the template</summary>
        public virtual string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

        public static string myTargetLanguage = "GX";
        /// <summary>Language of codes generated</summary>
        public virtual string TargetLanguage
        {
            get { return myTargetLanguage; }
            set { myTargetLanguage = value; }
        }

		#region ITemplateCompilerInterface Members
		/// <summary>
		/// Always true, so the engine treats this as the top-level template rather than a child
		/// such as FixedData.
		/// </summary>
		public virtual bool IsMainTemplate { get { return true;} }
        
        /// <summary>Property Table from where template take its parameters</summary>
        public virtual PropertyTable PropertiesObject
        {
            /* Ojo!! si se usan plantillas con codigo existente, que ya poseen unica instancia de m_Properties,
             * se hace NULL y luego de p/cada invocacion de CreateAndCompileTemplate se crean instancias diferentes
             * de m_Properties, cada vez que se invoca la propiedad this.PropertiesObject, en este caso la response
             * es devolver la variable privada m_Properties.
             * Si se desea que el funcionamiento sea igual con generadores existentes se debe dejar la respuesta
             * como esta, sino habra errores dado que se devuelven siempre instancias diferentes del PropertiesObject.
             */
            get { return m_Properties; }
            set { m_Properties = value; }
        }

        #region Properties

        [Description("")]
        public virtual KBObject Object
        { 
            // Reads and writes go through m_Properties under the key "Object", matching the spec
            // registered in CreatePropertiesTable; replacing the table via PropertiesObject or
            // CreateEmptyPropertiesTable changes what these properties see.
            get {return (KBObject)m_Properties["Object"];}
            set {m_Properties["Object"] = value;}
        }
        
        [Description("")]
        public virtual KBObjectPart Part
        { 
            get {return (KBObjectPart)m_Properties["Part"];}
            set {m_Properties["Part"] = value;}
        }
        
        [Description("")]
        public virtual PatternInstance Instance
        { 
            get {return (PatternInstance)m_Properties["Instance"];}
            set {m_Properties["Instance"] = value;}
        }
        
        [Description("")]
        public virtual PatternInstanceElement Element
        { 
            get {return (PatternInstanceElement)m_Properties["Element"];}
            set {m_Properties["Element"] = value;}
        }
        #endregion
        
        
		/// <summary>
		/// Discards every value set so far and starts over with a table holding the same four
		/// specs.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		#endregion
		#region CompileChildTemplates

		/// <summary>
		/// A fresh FixedData is built on every call, so each BeginForm element renders with
		/// properties set only in that pass.
		/// </summary>
		private void CompileFixedData()
		{
			m_FixedData = new FixedData();
		}
		private void CompileJavascriptForm()
		{
			m_JavascriptForm = new JavascriptForm();
		}

		#endregion
        #region Inline code
        #region RenderCode
        /// <summary>
        /// Output shape: `&lt;Part type="..."&gt;` then `&lt;Source&gt;&lt;![CDATA[&lt;BODY&gt;` …
        /// `&lt;/BODY&gt;]]&gt;&lt;/Source&gt;&lt;/Part&gt;`; every write between the CDATA markers
        /// is HTML for the form.
        /// </summary>
        public virtual void RenderCode(System.IO.TextWriter writer)
        {
            Write(writer, "<Part type=\"");
            Write(writer, Artech.Genexus.Common.PartType.WebForm);
            Write(writer, "\"> \r\n<Source><![CDATA[");

            #region Load View
            // Instance and Element must already be set; the element's InternalPath is used as an
            // XPath into the instance XML to find its node.
            PXWorkWithInstance inst = PXWorkWithInstance.Load(this.Instance);
            ViewElement vw = inst.GetElement<ViewElement>(this.Element);
            System.Xml.XmlDocument xdInstance = ((PatternBasePart)this.Instance.PatternPart).ToXmlDocument();
            System.Xml.XmlNode instanceNode = xdInstance.SelectSingleNode(this.Element.InternalPath);

            PXWorkWithSettings settings = PXWorkWithSettings.Get(this.Instance.Model);

            // Both global configs are loaded from the model settings before any element is
            // rendered; the Separator case reads GlobalWorkWithConfig.Config.Theme, so this must
            // come first.
            PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWorkWithConfig.FromXml(settings.ToXmlDocument());
            GlobalConfigGeneral.FromXml(settings.ToXmlDocument());

            PuntoExe.Patterns.PXWorkWith.Helpers.DktViewParameters dInfo = new PuntoExe.Patterns.PXWorkWith.Helpers.DktViewParameters(inst, vw, instanceNode);

#endregion

#region BEGIN Inline Code 
            Write(writer, "\r\n");

Write(writer, "<BODY>\r\n");
            // Stays null when the view has no layout node or the layout lacks
            // fixedData/fixedDataAttributes; BeginForm and Separator then write nothing.
            XmlNode fixedAttrsNode = null;

            if (dInfo.LayoutNode != null) 
			    fixedAttrsNode = dInfo.LayoutNode.SelectSingleNode("fixedData/fixedDataAttributes");

            // OpenWebForm must run before the first NextWebFormElement call.
            dInfo.TemplateHelper.OpenWebForm();
			TemplateHelperWebFormResult resultInfo = dInfo.TemplateHelper.NextWebFormElement();


// Each pass writes the literal HTML that came before the element, then the element's own markup,
// then asks for the next element.
while (resultInfo.ElementType != TemplateElementType.NoMoreElements)
{
	Write(writer, resultInfo.HtmlPrevious);

			Write(writer, "\r\n");
switch (resultInfo.ElementType) {
	case TemplateElementType.BeginForm:
if((fixedAttrsNode != null)){
		Write(writer, "\t\t");
		// The fixed-data block is wrapped in a maximized table from the theme classes, opened here
		// and closed with EndTable after the child template renders.
		Write(writer, PXTForm.BeginTable("", settings.ThemeClasses.MaximizedTable, 0, 0, "none", 0));
		Write(writer, "\r\n");
	CompileFixedData();
	if ((m_FixedData!=null)) {
		m_FixedData.SetProperty("IndentLevel", this.IndentLevel);
		m_FixedData.SetProperty("FixedAttributesNode", fixedAttrsNode);
		m_FixedData.SetProperty("mainNode", dInfo.LayoutNode);
		m_FixedData.SetProperty("FormCaption", "FixText");
		m_FixedData.SetProperty("ParameterList", dInfo.ParameterList);
		m_FixedData.SetProperty("promptLists", dInfo.PromptLists);
		m_FixedData.SetProperty("KBModel", dInfo.KBModel);
		// m_NewLinePending is passed by ref so the child template's pending-newline state carries
		// back into this template's output.
		m_FixedData.Render(this.Response, ref m_NewLinePending);
	}
		Write(writer, "\t\t");
		Write(writer, Artech.Genexus.Common.Helpers.WebForm.EndTable());
		Write(writer, "\r\n");

}//if
		break;

	case TemplateElementType.Separator:
if((fixedAttrsNode != null)){
		Write(writer, "\t\t");
		Write(writer, PXTForm.TextBlock("SpaceSeparator", "", PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWorkWithConfig.Config.Theme("Separator")));
		Write(writer, "\r\n");

}//if
		break;

	case TemplateElementType.TabbedBlock:
		Write(writer, "\t\t");
		// All tabs are emitted as one web component named WCViewTabs; the tab contents are not
		// written here.
		Write(writer, Artech.Genexus.Common.Helpers.WebForm.WebComponent("WCViewTabs", ""));
		Write(writer, "\t\t\r\n");
		break;

	case TemplateElementType.NormalBlock:
		Write(writer, "\t\t");
		Write(writer, PXTForm.TextBlock("htmDivIni"));
		Write(writer, "\r\n");
// The comparison lowercases the attribute, so "True" or "TRUE" also add the Dummy component ahead
// of Data.
if((Global.AttributeValue(dInfo.ViewNode, "forceEventActions").ToLower() == "true")){
		Write(writer, "\t\t");
		Write(writer, Artech.Genexus.Common.Helpers.WebForm.WebComponent("Dummy", ""));
		Write(writer, "\r\n");

}//if
		Write(writer, "\t\t");
		Write(writer, Artech.Genexus.Common.Helpers.WebForm.WebComponent("Data", ""));
		Write(writer, "\r\n\t\t");
		Write(writer, PXTForm.TextBlock("htmDivFin"));
		Write(writer, "\r\n");
		break;

	case TemplateElementType.ActionButtons:
// The button bar is emitted only when at least one action button exists; its post-code is still
// written after the loop.
if((dInfo.ActionButtons.Count > 0)){
		Write(writer, "\t\t");
		Write(writer, dInfo.ActionButtons.ToHtml());
		Write(writer, "\r\n");

}//if
		break;

	case TemplateElementType.ComboActions:
if((dInfo.CombosActions.Count > 0)){
		Write(writer, "\t\t");
		Write(writer, dInfo.CombosActions.ToHtml());
		Write(writer, "\r\n");

}//if
		break;

	case TemplateElementType.ErrorViewer:
		Write(writer, "\t\t");
		Write(writer, Artech.Genexus.Common.Helpers.WebForm.ErrorViewer("ctlError", null));
		Write(writer, "\r\n");
		break;
}// end Switch

			resultInfo = dInfo.TemplateHelper.NextWebFormElement();
}//while
// The NoMoreElements result still carries the HTML after the last element, so it is written here
// to keep the trailing markup.
Write(writer, resultInfo.HtmlPrevious);

			Write(writer, "\r\n");
		// Post-code for every action collection is written whether or not the collection appeared
		// in the form.
		Write(writer, dInfo.ActionButtons.PostCodeToHtml());
		Write(writer, "\r\n");
		Write(writer, dInfo.FixedActionButtons.PostCodeToHtml());
		Write(writer, "\r\n");
		Write(writer, dInfo.FixedImageActions.PostCodeToHtml());
		Write(writer, "\r\n");
		Write(writer, dInfo.CombosActions.PostCodeToHtml());
		Write(writer, "\r\n");
		Write(writer, dInfo.AllActionEvents.PostCodeToHtml());
		Write(writer, "\r\n");

// JavascriptForm renders after all action post-code and before the confirms and shared scripts.
CompileJavascriptForm();
	if ((m_JavascriptForm!=null)) {
		m_JavascriptForm.SetProperty("IndentLevel", this.IndentLevel);
		m_JavascriptForm.Render(this.Response, ref m_NewLinePending);
	}

		Write(writer, dInfo.Confirms.ToHtml());
		Write(writer, "\r\n");
		Write(writer, PXTForm.Javascripts());
		Write(writer, "\r\n");
		Write(writer, "</BODY>]]>\r\n\t</Source>\r\n</Part>");
#endregion
        }
        #endregion
        #region Dispose Domain
        public virtual void DisposeDomain()
        {
        }
		#endregion
		#endregion

		/// <summary>
		/// Registers the four typed specs that the Object, Part, Instance and Element properties
		/// read and write by name.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable result = new PropertyTable();
			PropertySpec spec;
			spec = new PropertySpec("Object" ,typeof(KBObject), "" , "");
			result.Properties.Add(spec);
			spec = new PropertySpec("Part" ,typeof(KBObjectPart), "" , "");
			result.Properties.Add(spec);
			spec = new PropertySpec("Instance" ,typeof(PatternInstance), "" , "");
			result.Properties.Add(spec);
			spec = new PropertySpec("Element" ,typeof(PatternInstanceElement), "" , "");
			result.Properties.Add(spec);
			return result;
		}
	}
}

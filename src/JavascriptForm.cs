using System.IO;

namespace Artech.TemplateEngine
{
    /// <summary>
    /// Child template of ViewWebForm: the PXAction script that the action controls call. It asks the
    /// text of the action's cnf field first, when there is one, then clicks its evt button.
    /// </summary>
    public class JavascriptForm : Template, ITemplateInterface
    {
        public void RenderCode(TextWriter writer)
        {
            Write(writer, "<SCRIPT type=\"text/javascript\">\r\n"
                + "function PXAction(name) {\r\n"
                + "\tvar confirmField = document.getElementsByName('cnf' + name)[0];\r\n"
                + "\tif (confirmField && !confirm(confirmField.value)) return;\r\n"
                + "\tdocument.getElementsByName('evt' + name)[0].click();\r\n"
                + "}\r\n</SCRIPT>\r\n");
        }
    }
}

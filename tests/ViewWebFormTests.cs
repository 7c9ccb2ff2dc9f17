/*
 * Render the view web form from instance.xml and settings.xml in the working directory. The output
 * must parse as one XML element whose type attribute is WebForm, and the HTML in its Source child
 * must hold the expected pieces in order. A third test checks that the property table and the
 * Instance and Element accessors share their values.
 */
using System.IO;
using System.Xml.Linq;

using Artech.TemplateEngine;
using Xunit;

public class ViewWebFormTests
{
    private static ViewWebForm Template(string view)
    {
        // The XPath picks the view by its name attribute.
        return Program.CreateTemplate("instance.xml", "settings.xml", "/instance/level/view[@name='" + view + "']");
    }

    private static string RenderSource(string view)
    {
        var writer = new StringWriter();
        bool newLinePending = false;
        Template(view).Render(writer, ref newLinePending);
        // Parsing fails on anything written outside the single root element, so this also checks
        // that the output is one well-formed element.
        XElement part = XElement.Parse(writer.ToString());
        Assert.Equal("WebForm", (string)part.Attribute("type"));
        return part.Element("Source").Value;
    }

    [Fact]
    public void ViewWritesEachElementInTheOrderOfTheSettings()
    {
        string source = RenderSource("View");
        string[] expected =
        {
            "<ERRORVIEWER name=\"ctlError\"", "<TABLE name=\"\" class=\"TableMaximized\"",
            "<TEXTBLOCK name=\"FixTextCustomerId\" class=\"\">Id</TEXTBLOCK></TD><TD><ATTRIBUTE name=\"CustomerId\"/>",
            "FixTextCustomerName", "</TABLE>", "<TEXTBLOCK name=\"SpaceSeparator\" class=\"SeparatorLine\">",
            "htmDivIni", "\"Dummy\"", "\"Data\"", "htmDivFin", "name=\"btnUpdate\"", "name=\"btnDelete\"",
            "<SELECT", "<OPTION value=\"Export\">Export</OPTION><OPTION value=\"Print\">Print</OPTION></SELECT>",
            "\"WCViewTabs\"", "name=\"btnBack\"", "<IMG name=\"imgRefresh\"", "name=\"evtUpdate\"", "name=\"evtRefresh\"",
            "function PXAction", "<INPUT type=\"hidden\" name=\"cnfDelete\" value=\"Delete this customer?\"/>",
            "name=\"cnfRefresh\"", "src=\"js/pxactions.js\"",
        };
        // Each text is searched from just past the previous match, so a piece that appears only
        // earlier in the output fails as out of order.
        int position = 0;
        foreach (string text in expected)
        {
            int found = source.IndexOf(text, position);
            Assert.True(found >= 0, "missing, or out of order: " + text);
            position = found + text.Length;
        }
    }

    [Fact]
    public void ViewWithoutLayoutOrActionsWritesNeitherButStillClosesThePart()
    {
        string source = RenderSource("Summary");
        foreach (string absent in new[] { "<TABLE", "SpaceSeparator", "Dummy", "<INPUT", "<SELECT", "<IMG" })
            Assert.DoesNotContain(absent, source);
        Assert.Contains("function PXAction", source);
        // The XML parser turns the \r\n written by the templates into \n, so the end is compared
        // with a bare \n.
        Assert.EndsWith("src=\"js/pxactions.js\"></SCRIPT>\n</BODY>", source);
    }

    [Fact]
    public void PropertyTableIsWhatTheAccessorsRead()
    {
        ViewWebForm template = Template("View");
        PropertyTable table = template.PropertiesObject;
        Assert.Same(template.Instance, table["Instance"]);
        Assert.Same(template.Element, table["Element"]);

        // The test expects emptying the table to clear both accessors, and assigning the old table
        // back to restore them.
        template.CreateEmptyPropertiesTable();
        Assert.Null(template.Instance);
        Assert.Null(template.PropertiesObject["Element"]);

        template.PropertiesObject = table;
        Assert.Same(table["Element"], template.Element);
    }
}

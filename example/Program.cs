// The host IDE's part: loads an instance and the model's settings, fills the template's property
// table and renders one view's WebForm part to standard output.
using System;
using System.Xml;

using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        bool newLinePending = false;
        CreateTemplate(args[0], args[1], args[2]).Render(Console.Out, ref newLinePending);
        Console.WriteLine();
    }

    /// <summary>A ViewWebForm whose Instance and Element are the view at elementPath of the instance file.</summary>
    public static ViewWebForm CreateTemplate(string instanceFile, string settingsFile, string elementPath)
    {
        var instance = new XmlDocument();
        instance.Load(instanceFile);
        var settings = new XmlDocument();
        settings.Load(settingsFile);
        return new ViewWebForm
        {
            Instance = new PatternInstance { PatternPart = new PatternBasePart(instance), Model = new KBModel(settings) },
            Element = new PatternInstanceElement { InternalPath = elementPath },
        };
    }
}

using System.Xml;

using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
    /// <summary>The themes and the view web form of the pattern settings.</summary>
    public class GlobalWorkWithConfig
    {
        private readonly XmlElement settings;

        internal GlobalWorkWithConfig(XmlDocument settings) { this.settings = settings.DocumentElement; }

        /// <summary>The configuration last loaded by FromXml.</summary>
        public static GlobalWorkWithConfig Config { get; private set; }

        public static void FromXml(XmlDocument settings)
        {
            Config = new GlobalWorkWithConfig(settings);
        }

        /// <summary>The class of the named theme, "" when there is none.</summary>
        public string Theme(string name)
        {
            foreach (XmlNode theme in settings.SelectNodes("themes/theme"))
                if (Global.AttributeValue(theme, "name") == name)
                    return Global.AttributeValue(theme, "class");
            return "";
        }

        /// <summary>The view's web form, with a &lt;%Name%&gt; marker for each element.</summary>
        public string ViewWebForm { get { return settings.SelectSingleNode("viewWebForm").InnerText; } }
    }
}

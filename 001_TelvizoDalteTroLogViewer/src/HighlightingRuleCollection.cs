using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// A named set of highlighting rules, saved as one XML file in
    /// Settings.SavePathForHighlightingRules.
    /// </summary>
    public class HighlightingRuleCollection
    {
        private string name = "";

        /// <summary>
        /// Holds HighlightingRule objects; that class is internal, so the list is not generic.
        /// </summary>
        public ArrayList ruleList = new ArrayList();

        public HighlightingRuleCollection()
        {
        }

        public HighlightingRuleCollection(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Count
        {
            get { return ruleList.Count; }
        }

        private string FullPath
        {
            get { return Settings.SavePathForHighlightingRules + "\\" + Name + ".xml"; }
        }

        /// <summary>
        /// Reads the collection from the file. A file that holds no rules leaves the list empty.
        /// </summary>
        public void Load(string fullPath)
        {
            ruleList.Clear();
            name = Path.GetFileNameWithoutExtension(fullPath);
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fullPath);
                XmlElement root = doc.DocumentElement;
                if (root.HasAttribute("Name"))
                    name = root.GetAttribute("Name");
                foreach (XmlElement node in root.GetElementsByTagName("Rule"))
                {
                    HighlightingRule rule = new HighlightingRule();
                    rule.SearchString = node.GetAttribute("SearchString");
                    rule.Enabled = bool.Parse(node.GetAttribute("Enabled"));
                    rule.IgnoreCase = bool.Parse(node.GetAttribute("IgnoreCase"));
                    rule.BoldFont = bool.Parse(node.GetAttribute("BoldFont"));
                    rule.ItalicFont = bool.Parse(node.GetAttribute("ItalicFont"));
                    rule.IsRegularExpression = bool.Parse(node.GetAttribute("IsRegularExpression"));
                    rule.ForegroundColor = Color.FromArgb(int.Parse(node.GetAttribute("ForegroundColor")));
                    rule.BackgroundColor = Color.FromArgb(int.Parse(node.GetAttribute("BackgroundColor")));
                    ruleList.Add(rule);
                }
            }
            catch (Exception)
            {
                ruleList.Clear();
            }
        }

        /// <summary>
        /// Writes the collection to its file, replacing an older one of the same name.
        /// </summary>
        public void Save()
        {
            if (!Directory.Exists(Settings.SavePathForHighlightingRules))
                Directory.CreateDirectory(Settings.SavePathForHighlightingRules);

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("HighlightingRules");
            root.SetAttribute("Name", Name);
            doc.AppendChild(root);
            foreach (HighlightingRule rule in ruleList)
            {
                XmlElement node = doc.CreateElement("Rule");
                node.SetAttribute("SearchString", rule.SearchString);
                node.SetAttribute("Enabled", rule.Enabled.ToString());
                node.SetAttribute("IgnoreCase", rule.IgnoreCase.ToString());
                node.SetAttribute("BoldFont", rule.BoldFont.ToString());
                node.SetAttribute("ItalicFont", rule.ItalicFont.ToString());
                node.SetAttribute("IsRegularExpression", rule.IsRegularExpression.ToString());
                node.SetAttribute("ForegroundColor", rule.ForegroundColor.ToArgb().ToString());
                node.SetAttribute("BackgroundColor", rule.BackgroundColor.ToArgb().ToString());
                root.AppendChild(node);
            }
            doc.Save(FullPath);
        }

        /// <summary>
        /// Removes the file of this collection.
        /// </summary>
        public void Delete()
        {
            if (File.Exists(FullPath))
                File.Delete(FullPath);
        }

        /// <summary>
        /// The combo box of saved rules shows the name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}

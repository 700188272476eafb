/*
 * Reads and writes the text of a named child element under a root node, in an XML file located
 * relative to the process's current directory. Both methods load the whole document with external
 * resolution turned off, walk the root's direct children and swallow every exception, so callers
 * see failures only as an empty result or an unchanged file.
 */
using System;
using System.Xml;

namespace RFIDReaderTool.Helper
{
    public class MyXmlHelper
    {
        /// <summary>
        /// 构造
        /// </summary>
        public MyXmlHelper()
        {
        }

        /// <summary>
        /// Returns "" for a null or empty name; otherwise it joins Environment.CurrentDirectory and
        /// the name with a backslash, so the file found depends on the working directory.
        /// </summary>
        public static string GetXMLPath(string name)
        {
            string path = "";
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    path = System.Environment.CurrentDirectory + @"\" + name;
                }
            }
            catch (Exception)
            {

            }
            return path;
        }

        public static string ReadInnerText(string path,string rootNode,string selectNode)
        {
            string re = "";
            try
            {
                XmlDocument myxml = new XmlDocument();
                myxml.XmlResolver = null;
                myxml.Load(GetXMLPath(path));
                // rootNode is an XPath expression; if it matches nothing, the null dereference
                // lands in the catch and "" is returned.
                XmlNodeList nodeList = myxml.SelectSingleNode(rootNode).ChildNodes;
                foreach (XmlNode node in nodeList)
                {
                    // The cast throws for non-element children such as comments, which ends the
                    // search through the catch; when several children share the name, the last
                    // one's text wins.
                    XmlElement xn = (XmlElement)node;
                    if (xn.Name == selectNode)
                    {
                        re = xn.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return re;
        }

        public static void UpdateInnerText(string path, string rootNode, string selectNode, string text)
        {
            try
            {
                bool hasFind = false;
                XmlDocument myxml = new XmlDocument();
                myxml.XmlResolver = null;
                string xmlPath = GetXMLPath(path);
                myxml.Load(xmlPath);
                XmlNode xn = myxml.SelectSingleNode(rootNode);
                XmlNodeList nodeList = xn.ChildNodes;
                foreach (XmlNode node in nodeList)
                {
                    XmlElement xn1 = (XmlElement)node;
                    if (xn1.Name == selectNode)
                    {
                        xn1.InnerText = text;
                        hasFind = true;
                    }
                }
                // When no child matched, a new element holding the text is appended to the root,
                // so an update also works as an insert.
                if (!hasFind)
                {
                    XmlElement xenew = myxml.CreateElement(selectNode);
                    xenew.InnerText = text;
                    xn.AppendChild(xenew);
                }
                myxml.Save(xmlPath);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}

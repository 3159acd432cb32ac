/*
 * Turns an XML string into nested Hashtables. Each element becomes an XMLNode holding its name,
 * inner text and "@"-prefixed attributes. Child elements are grouped under their tag name in an
 * XMLNodeList. XMLNode.GetObject then walks these nodes and lists with a '>'-separated path.
 */
using System;
using System.Collections;

using System.Xml.Schema;
using System.Xml;

public class XMLParser
{
    /// <summary>
    /// Reads XML into XMLNode: "_name", "_text", "@attribute", and an XMLNodeList for each child tag.
    /// </summary>
    public XMLNode Parse(string content)
    {
        XmlDocument document = new XmlDocument();
        document.LoadXml(content);
        // Read starts at the XmlDocument itself, so the root node's "_name" is the document node's
        // name and the real root element sits in its child list.
        return Read(document);
    }

    private XMLNode Read(XmlNode xml)
    {
        XMLNode node = new XMLNode();
        node["_name"] = xml.Name;
        node["_text"] = xml.InnerText;
        if (xml.Attributes != null)
            foreach (XmlAttribute attribute in xml.Attributes)
                node["@" + attribute.Name] = attribute.Value;
        foreach (XmlNode child in xml.ChildNodes)
        {
            // Only element children are kept; text, comments and other node types are skipped here
            // because the text is already captured through InnerText.
            if (child.NodeType != XmlNodeType.Element)
                continue;
            // Repeated sibling tags of the same name accumulate in one list, in document order.
            XMLNodeList list = node[child.Name] as XMLNodeList;
            if (list == null)
            {
                list = new XMLNodeList();
                node[child.Name] = list;
            }
            list.Push(Read(child));
        }
        return node;
    }
}

public class XMLNode : Hashtable
{
    public XMLNode()
    {

    }

    public XMLNodeList GetNodeList(string path)
    {
        return GetObject(path) as XMLNodeList;
    }

    public XMLNode GetNode(string path)
    {
        return GetObject(path) as XMLNode;
    }

    public string GetValue(string path)
    {
        return GetObject(path) as string;
    }

    private object GetObject(string path)
    {
        string[] names = path.Split('>');
        XMLNode temp_node = this;
        XMLNodeList temp_node_list = null;
        bool only_list = false;
        {
            int i = 0;
            object temp_obj;
            for (; i < names.Length; i++)
            {
                if (only_list)
                {
                    temp_node = (XMLNode)temp_node_list[int.Parse(names[i])];
                    only_list = false;
                }
                else
                {
                    temp_obj = temp_node[names[i]];
                    if (temp_obj is ArrayList)
                    {
                        temp_node_list = (XMLNodeList)temp_obj;
                        only_list = true;
                    }
                    else
                    {
                        return temp_obj;
                    }
                }
            }
        }
        if (only_list)
        {
            return temp_node_list;
        }
        return temp_node;
    }
}

public class XMLNodeList : ArrayList
{
    public XMLNodeList()
    {
    }

    public XMLNode Pop()
    {
        XMLNode node = (XMLNode)this[Count - 1];
        Remove(node);
        return node;
    }

    /// <summary>
    /// Returns the count after adding, not the new item's index.
    /// </summary>
    public int Push(XMLNode item)
    {
        Add(item);
        return Count;
    }
}

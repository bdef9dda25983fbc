using System.Xml;

/* One node of a parsed XML document */
public class XML
{
	private XmlNode _node;
	public XML(XmlNode node) { _node = node; }
	/* child elements named tag, null if there is none */
	public virtual XMLNodeList GetNodeList(string tag)
	{
		// Stays null until the first match, so callers must test for null rather than for an empty
		// list.
		XMLNodeList list = null;
		foreach (XmlNode n in _node.ChildNodes)
		{
			// Direct element children with an exact name match only; text and comment nodes are
			// skipped.
			if (n.NodeType != XmlNodeType.Element || n.Name != tag) continue;
			if (list == null) list = new XMLNodeList();
			list.push(new XML(n));
		}
		return list;
	}
	/* "@name": the attribute value, null if absent */
	public virtual string GetValue(string path)
	{
		// Only "@name" paths are handled; any other path returns null.
		if (!path.StartsWith("@") || _node.Attributes == null) return null;
		XmlAttribute a = _node.Attributes[path.Substring(1)];
		return a != null ? a.Value : null;
	}
	/* the node's text, as flash's String(node) */
	public override string ToString() { return _node.InnerText; }
}

using System.Xml;

/* Reads an XML text; Parse returns the document node, whose GetNodeList gives the top element */
public class XMLParser
{
	public XMLParser() { }
	public virtual XML Parse(string content)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(content);
		return new XML(doc);
	}
}

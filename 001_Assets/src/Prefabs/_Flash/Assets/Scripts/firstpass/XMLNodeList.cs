/* The XML nodes returned by XML.GetNodeList */
public class XMLNodeList : UnityScript.Lang.Array
{
}

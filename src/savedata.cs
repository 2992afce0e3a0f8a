/*
 * Loads the myxml text asset at start and sets the text of each child of its root element to
 * "none", but only for children that begin with a text node.
 */
using UnityEngine;

public class savedata : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        TextAsset textAsset = (TextAsset)Resources.Load("myxml", typeof(TextAsset));
	    	System.Xml.XmlDocument myXmlDocument = new System.Xml.XmlDocument();
		
        myXmlDocument.LoadXml(textAsset.text);
        System.Xml.XmlNode myXmlDocumentRoot = myXmlDocument.DocumentElement;
		    
        foreach (System.Xml.XmlNode levelNode in myXmlDocumentRoot.ChildNodes)
        {
			// Setting InnerText replaces all of that child's content, not just its first text
			// node.
			if(levelNode.FirstChild!=null && levelNode.FirstChild.NodeType==System.Xml.XmlNodeType.Text)
				levelNode.InnerText = "none";
		}
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * At start, loads XML/TrainsConfig from Resources and logs each layout's type and level, then each
 * column's text. ParseTest does the same for XML/test using a name attribute, but nothing shown
 * calls it.
 */
using UnityEngine;


using System.Xml;




public class TestForReadXml : MonoBehaviour
{
	public TestForReadXml(){}

    void Start()
    {
        ParseTrainProps();
    }
    void Update()
    {
    }

    //load train props info ,also you can parse other game info
    private void ParseTrainProps()
    {
        string text = "TrainsConfig";
        TextAsset textAsset = (TextAsset)Resources.Load("XML/" + text, typeof(TextAsset));
        XmlDocument xmlDoc = new XmlDocument();
        // No resolver, so no external entities are fetched.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(textAsset.text);
        foreach (XmlElement xmlEle in xmlDoc.DocumentElement)
        {
            string temp = xmlEle.Attributes["type"].Value;
            Debug.Log(temp);
            temp = xmlEle.Attributes["level"].Value;
            Debug.Log(temp);
            foreach (XmlElement xmlCol in xmlEle)
            {
                // InnerText joins only text content, so train data held in a column's attributes
                // does not show up here.
                Debug.Log(xmlCol.InnerText);
            }
        }
    }


    //the simple example
    private void ParseTest()
    {
        // A missing resource gives a null TextAsset, and reading its text then throws.
        string text = "test";
        TextAsset textAsset = (TextAsset)Resources.Load("XML/" + text, typeof(TextAsset));
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(textAsset.text);
        foreach (XmlElement xmlEle in xmlDoc.DocumentElement)
        {
            string temp = xmlEle.Attributes["name"].Value;
            Debug.Log(temp);
            foreach (XmlElement xmlCol in xmlEle)
            {
                Debug.Log(xmlCol.InnerText);
            }
        }
    }
}

/*
 * Writes and reads a level layout file at Application.dataPath/my.xml. On Start, createXml builds
 * the file only if it is absent, recording for each platform entry the names and positions of its
 * direct children grouped by tag. UpdateXml then reloads the file and logs the nodes of the level
 * whose id equals this object's name. An existing file is never rewritten, so layout changes take
 * effect only after it is deleted.
 */
using System.IO;
using System.Xml;
using UnityEngine;

public class XML : MonoBehaviour {
    public GameObject[] platform;
    public XmlElement commonPlatform;

    //读取时输出的节点名称
    private static readonly string[] nodeNames =
    {
        "CommonPlatform", "ChainPlatform", "DisappearPlatform", "FlamePlatform",
        "Gold", "Life", "Battery", "Reddragon", "WindowPlatform"
    };

    void Start () {
        // Writing comes first, so on a first run the read finds the file.
        createXml();
        UpdateXml();
    }

    void Update () {

    }
    //创建关卡配置文件
    public void createXml()
    {
        string path = Application.dataPath + "/my.xml";
        if (!File.Exists(path))
        {
            XmlDocument xml = new XmlDocument();
            // The root and level elements share the name 关卡. UpdateXml selects the root by that
            // name and treats its children as levels.
            XmlElement root = xml.CreateElement("关卡");
            XmlElement level = xml.CreateElement("关卡");
            level.SetAttribute("id", gameObject.name);
            for (int i = 0; i < platform.Length; i++)
            {
                Transform parent = platform[i].transform;

                // This is stored in the public field, so the last CommonPlatform_i element stays
                // reachable afterwards. Its text starts with the index i, and child entries are
                // appended after it.
                commonPlatform = xml.CreateElement("CommonPlatform_" + i);
                Debug.Log("CommonPlatform_" + i);
                commonPlatform.InnerText = i.ToString();
                AppendChildren(commonPlatform, parent, "CommonPlatform");

                XmlElement chain = xml.CreateElement("ChainPlatform");
                // Element names and child tags differ in places: ChainPlatform collects "Chain",
                // DisappearPlatform collects "Disappear" and Reddragon collects "Axle".
                AppendChildren(chain, parent, "Chain");

                XmlElement disappear = xml.CreateElement("DisappearPlatform");
                AppendChildren(disappear, parent, "Disappear");

                XmlElement flame = xml.CreateElement("FlamePlatform");
                AppendChildren(flame, parent, "FlamePlatform");

                XmlElement gold = xml.CreateElement("Gold");
                AppendChildren(gold, parent, "Gold");

                XmlElement life = xml.CreateElement("Life");
                AppendChildren(life, parent, "Life");

                XmlElement battery = xml.CreateElement("Battery");
                AppendChildren(battery, parent, "Battery");

                XmlElement reddragon = xml.CreateElement("Reddragon");
                AppendChildren(reddragon, parent, "Axle");

                XmlElement window = xml.CreateElement("WindowPlatform");
                AppendChildren(window, parent, "WindowPlatform");

                disappear.SetAttribute("id", gameObject.name);
                level.AppendChild(commonPlatform);
                level.AppendChild(chain);
                level.AppendChild(disappear);
                level.AppendChild(flame);
                level.AppendChild(gold);
                level.AppendChild(life);
                level.AppendChild(battery);
                level.AppendChild(reddragon);
                level.AppendChild(window);
                root.AppendChild(level);
                xml.AppendChild(root);
                // The document is saved inside the loop, so the file is rewritten after each
                // platform is added.
                xml.Save(path);
                Debug.Log("createXml OK!");
            }
        }
    }
    //把指定标签的子物体名称和位置写入节点
    private void AppendChildren(XmlElement element, Transform parent, string childTag)
    {
        foreach (Transform child in parent)
        {
            if (child.tag == childTag)
            {
                // Each match appends name||position__ using Vector3.ToString. Only direct children
                // are visited, and an element with no match keeps its earlier text.
                element.InnerText = element.InnerText + child.name + "||" + child.transform.position + "__";
                Debug.Log("所有该脚本的物体下的子物体名称:" + child.name + "||" + child.transform.position);
            }
        }
    }
    //读取关卡配置文件
    public void UpdateXml()
    {
        string path = Application.dataPath + "/my.xml";
        if (File.Exists(path))
        {
            XmlDocument xml = new XmlDocument();
            // With no resolver set, external DTDs or entities referenced by the file are not
            // fetched during Load.
            xml.XmlResolver = null;
            xml.Load(path);
            XmlNodeList levels = xml.SelectSingleNode("关卡").ChildNodes;
            foreach (XmlElement level in levels)
            {
                // The id check does not use i, and an empty platform array means no level is
                // logged.
                for (int i = 0; i < platform.Length; i++)
                {
                    // Levels are matched by id against this object's name, which createXml writes as the id.
                    if (level.GetAttribute("id") == gameObject.name)
                    {
                        Debug.Log(level.GetAttribute("id"));
                        foreach (XmlElement node in level.ChildNodes)
                        {
                            // Only nodes named in nodeNames or prefixed with CommonPlatform_ are
                            // printed.
                            if (System.Array.IndexOf(nodeNames, node.Name) >= 0 || node.Name.StartsWith("CommonPlatform_"))
                            {
                                Debug.Log(node.InnerText);
                            }
                        }
                        // Each matching level is logged once.
                        break;
                    }
                }
            }
            Debug.Log("UpdateXml OK!");
        }
    }
}

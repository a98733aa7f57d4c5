/*
 * Lays out an endless track from road names read from Resources/XML/RoadSettings. curRoads holds
 * curLandsNum segments placed end to end along z, the start road first at the origin; NextRoad
 * recycles the oldest and appends the next name, wrapping round the list and counting laps in
 * CurLap. When a new segment is a train land, the train controller is started at its near edge
 * with the length of the run of train lands.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
public class LRoadManager : MonoBehaviour {
	public RoadSetting[] Roads;

	//Use road object to show information
	public Dictionary<string,RoadSetting> RoadsDic;
	[HideInInspector]
	public GameManager m_GameManager;

	string[] rss;
	RoadSetting[] curRoads;

	ControlLands cls;

    public MyTrainController trainController;
    public static int CurLap = 0;
    int vernier = -1;
    public int curLandsNum = 2;
    float oneTrainLandLength = 80f;

    Vector3 curLastRoadPosition = Vector3.zero;

    public static LRoadManager instance = null;
	// Use this for initialization
	void Start () {
        instance = this;

        oneTrainLandLength = 94.76f;
		cls = gameObject.GetComponent<ControlLands>();

        curRoads = new RoadSetting[curLandsNum];

        m_GameManager = Camera.main.GetComponent<GameManager>();
        LGetRoadData("RoadSettings");
        InitRoads();
	}
    //Init Roads
    public void InitRoads()
    {
        foreach (RoadSetting rs in curRoads)
        {
            if (rs != null)
            {
                // Returns segments from a previous run before rebuilding; on the first call these
                // slots are still null.
                UnUsingOneLand(rs);
            }
        }

        //Reset CurLap And Vernier
        vernier = -1;
        CurLap = 0;

        //Create Start
        GameObject go = cls.getStart();
        go.transform.position = Vector3.zero;
        // The start road is reused each run, so its items are reset once it is in place.
        go.transform.FindChild("LPoints").GetComponent<LPoint>().ResetAllItems();
        curLastRoadPosition = go.transform.position;
        curRoads[0] = go.GetComponent<RoadSetting>();

        //Others
        for (int i = 1; i < curLandsNum; i++)
        {
            int roadsVernier = i - 1;
            // Slot i takes name i - 1, so the first name in the list follows the start road.
            curRoads[i] = cls.getLand(rss[roadsVernier]);
            // Centres sit half of each size apart: a 100 long road followed by a 60 long one puts
            // the new centre 80 further along z.
            curLastRoadPosition += new Vector3(0, 0, (curRoads[i-1].RoadSize + curRoads[i].RoadSize) * 0.5f);
            curRoads[i].transform.position = curLastRoadPosition;
            curRoads[i].transform.FindChild("LPoints").GetComponent<LPoint>().ResetAllItems();
            TestTrainLand(roadsVernier, curRoads[i]);
        }

        //显示Banner广告
        AdunionIns.Instance.ShowBannerAdCs(7);
    }

    private void TestTrainLand(int index, RoadSetting rs)
    {
        if (rs.roadType == RoadSetting.RoadType.TrainLand && !trainController.IsProducing()) 
        {
            // curLastRoadPosition is the segment's centre, so this is its start edge.
            Vector3 initPos = curLastRoadPosition - new Vector3(0, 0, (rs.RoadSize * 0.5f));
            trainController.TrainLandsLength = TrainLandsLength(index);
            trainController.setProducing(true, initPos);
        }
    }

    private float TrainLandsLength(int index)
    {
        // Counts the current land plus each directly following Land_tielu name, wrapping round the
        // list; if the next two names are train lands and the third is not, 3 * 94.76 = 284.28.
        int trainLands = 1;
        index++;
        int length = rss.Length;
        for (; index < 100; index++)
        {
            if (rss[index % length].Equals("Land_tielu"))
            {
                trainLands++;
            }
            else
            {
                break;
            }
        }

        return (oneTrainLandLength) * trainLands;
    }

    public void NextRoad()
    {
        // vernier + curLandsNum is the list position about to be loaded, so CurLap rises as it
        // wraps to 0; with 5 names that happens when vernier is 3.
        if (vernier + curLandsNum == rss.Length)
        {
            CurLap++;
        }
        UnUsingOneLand(curRoads[0]);
        for (int i = 0; i < curLandsNum - 1; i++)
        {
            curRoads[i] = curRoads[i + 1];
        }
        //创建新平面
        int roadsVernier = (vernier  + curLandsNum) % rss.Length;
        RoadSetting created = cls.getLand(rss[roadsVernier]);
        curRoads[curLandsNum - 1] = created;
        //平面衔接
        curLastRoadPosition += new Vector3(0, 0, (curRoads[curLandsNum - 2].RoadSize + created.RoadSize) * 0.5f);

        created.transform.position = curLastRoadPosition;
        created.transform.FindChild("LPoints").GetComponent<LPoint>().ResetAllItems();

        TestTrainLand(roadsVernier, created);
        //Increment The Vernier
        vernier = (vernier + 1) % rss.Length;

        //显示Banner广告
        AdunionIns.Instance.ShowBannerAdCs(7);
    }
	//从现有的Road中取出一个隐藏
    public void UnUsingOneLand(RoadSetting rs)
    {
		//The current Road
		rs.transform.position = new Vector3(0,2000,0);
		// A false visible flag marks the segment free; LandsSelect.getOneNotBeUsing looks for
		// exactly that flag.
		rs.visible = false;
        rs.transform.FindChild("LPoints").gameObject.SetActiveRecursively(false);
    }

	void LGetRoadData (string xml) {
		//save the road's name in the RoadSetting.xml
		List<string> lists = new List<string>();

		TextAsset txt = (TextAsset)Resources.Load("XML/" + xml, typeof(TextAsset));

		//load the xml
		XmlDocument xmlDom = new XmlDocument();
		xmlDom.LoadXml(txt.text);

		//save the data and reuse it in the RoadsManager
		foreach(XmlElement e in xmlDom.DocumentElement)
		{
			// Keeps the name attribute of each child of the root in document order, which becomes
			// the track order.
			lists.Add(e.Attributes["name"].Value);
		}
		int size = lists.Count;
		rss = new string[size];
		for(int i=0;i<rss.Length;i++)
		{
            rss[i] = lists[i];
		}
	}
}

/*
 * Lays out trains ahead of the player from layouts in Resources XML/TrainsConfig. Start parses
 * each layout into columns of train entries and fills a fixed pool of 25 MyTrain objects. Each
 * time this object's renderer becomes visible, it picks a random layout and places pooled trains
 * column by column at its position. It then moves itself forward by the layout's length for the
 * next round. Production stops, and the object is parked at initPos, once a layout would pass
 * endPosition or a train had to be shortened. setProducing sets the start point and endPosition.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// MyTrainController .
/// the train is a prefab.
/// all train props cofigure in file /Assets/Resources/XML/TrainsConfig,all tranis is produced by this file.
/// the file TrainsConfig is sum is full with exception,due to checking,must confirm it's format is write.
/// </summary>
public class MyTrainController : MonoBehaviour 
{
	public static MyTrainController instance;
	
	private int length;
	private GameObject[,,] trains;
	private GameManager gameManager;
	
	public GameObject train;
	public float trainWide;
	
	/// <summary>
	/// One layout. getLength caches the longest column plus the layout offset, with -1 meaning not
	/// computed. For example, columns of 15 and 25 with offset 5 give 30.
	/// </summary>
	class TrainArray
	{
		private int type;
		private int level;
		public TrainCol[] cols ;
		private float offSet;
		private float length = -1;
		
		public void setType(string t)
		{
			type = int.Parse(t);
		}
		
		public void setLevel(string l)
		{
			level = int.Parse(l);
		}
		
		public void setOffset(string o)
		{
			offSet = float.Parse(o);
		}
		
		public float getOffset(){
			return offSet;
		}
		
		public float getLength()
		{
			if(length == -1)
			{
				length = 0;
				for(int i=0;i<cols.Length;i++)
				{
					length = Utility.Max(cols[i].getLength(),length);
				}
				length += offSet;
			}
			return length;
		}
	}
	
	/// <summary>
	/// One lane of trains placed end to end. Its length is the cached sum of its trains' lengths.
	/// </summary>
	class TrainCol
	{
		public Train[] trains;
		public float length = -1;
		
		public float getLength()
		{
			if(length == -1)
			{
				length = 0;
				foreach(Train t in trains)
				{
					length += t.getLength();
				}
			}
			
			return length;
		}
	}
	
	/// <summary>
	/// One configured train, set from a pipe-split attribute in the order
	/// roomNum|hasBoardTail|isMoving|hasBoard|offset. Length is roomNum * 5 + offset, so 3 rooms
	/// with offset 2 give 17.
	/// </summary>
	class Train
	{
		public int roomNum;
		public bool isMoving;
		public bool hasBoard;
		public bool hasBoardTail;
		public float offset;
		private float length;
		public int restoredRoomNum;
		
		public void setValues(string[] values)
		{
			roomNum = int.Parse(values[0]);
			hasBoardTail = bool.Parse(values[1]);
			isMoving = bool.Parse(values[2]);
			hasBoard = bool.Parse(values[3]);
			offset = float.Parse(values[4]);
			restoredRoomNum = roomNum;
			length = roomNum * 5 + offset;
		}
		
		public void ResetRoomNum()
		{
			roomNum = restoredRoomNum;
		}
		
		/// <summary>
		/// Returns the smaller of roomNum and (length - offset) * 0.2 truncated, which rebuilds the
		/// configured count; for example, 17 - 2 = 15 and 15 * 0.2 = 3. The result is written into
		/// roomNum, so callers restore it with ResetRoomNum after each use.
		/// </summary>
		public int GetRealRoomNum(Vector3 from,Vector3 to)
		{
			float d = length-offset;
			d *= 0.2f;
			int i = (int)d;
			
			roomNum = i <= roomNum ? i : roomNum;	
			return roomNum ;
		}
		
		public float getLength()
		{
			return length;
		}
	}
	
	class TrainField
	{
		private int roomNum;
		private bool isMoving;
		private int hasBoard;
	}
		
	private TrainArray[] trainArrs;
	
	public float trainCommSpeed = 30;
	/// <summary>
	/// Start copies the inspector value trainCommSpeed here so other code can read it statically.
	/// </summary>
	public static float TrainCommSpeed;
	/// <summary>
	/// Must be set through TrainLandsLength before setProducing. Left at -1, endPosition lies 1
	/// unit behind the start, so the first layout check stops production.
	/// </summary>
	private float trainLandsLength = -1;
	private Transform parentLand;
	
	public float TrainLandsLength{
		set{
			trainLandsLength = value;
		}
	}
	
	private Vector3 endPosition;
	
	private bool producing = false;
	
	private int cubeIndex;
	
	public bool IsProducing()
	{
		return producing;
	}
	
	private void initDebugCube(Vector3 pos){
	}
	
	/// <summary>
	/// Far-off parking spot used while nothing is being produced.
	/// </summary>
	private Vector3 initPos = new Vector3(10000,10000,-10000);
	
	/// <summary>
	/// A call with the current state changes nothing, so position and endPosition are set only on a
	/// real change. For example, pos.z 100 with length 500 gives endPosition.z 600.
	/// </summary>
	public void setProducing(bool producing,Vector3 pos)
	{
		if(this.producing == producing)
			return ;
		this.producing = producing;
		transform.position = pos;
		endPosition = pos + new Vector3(0,0,trainLandsLength);	
	}
	
	// Use this for initialization
	void Start () 
	{
		instance = this;
		
		transform.position = initPos;
		initDebugCube(initPos);
		
		TrainCommSpeed = trainCommSpeed;
		ParseTrainConfig();
		gameManager = Camera.main.GetComponent("GameManager") as GameManager;
		trains = new GameObject[3,3,3];

		createReusedTrains();
	}
	
	#region reused train
	
	MyTrain[]  reusedTrains;
	void createReusedTrains()
	{
		// The pool has a fixed size of 25 and never grows.
		reusedTrains = new MyTrain[25];
		for(int i=0,n=reusedTrains.Length;i<n;i++)
		{
			reusedTrains[i] = (Instantiate(train) as GameObject).GetComponent<MyTrain>();
			reusedTrains[i].gameObject.name = "Train";
			
			reusedTrains[i].setPosInit();
		}
		
		
	}
	
	/// <summary>
	/// Returns the first pooled train marked isWaiting, activating it if needed, or null when all
	/// are busy. The caller must clear isWaiting so the same train is not handed out twice.
	/// </summary>
	public MyTrain getOneUnactiveTrain()
	{
		foreach(MyTrain t in reusedTrains)
		{
			if(t.isWaiting)
			{
				if(!t.gameObject.active)
				{
					t.gameObject.SetActiveRecursively(true);
				}
				return t;
			}
		}
		
		Debug.Log("haven't find train to reuse!!!");
		return null;
	}
	
	/// <summary>
	/// Parks every pooled train, free again, and parks the producer far off screen so it stops
	/// spawning.
	/// </summary>
	public void ResetAll()
	{
		foreach(MyTrain t in reusedTrains)
		{
			if(!t.isWaiting)
			{
				t.setPosInit();
			}
		}
		
		transform.position = initPos;
		setProducing(false,initPos);
	}
	
	#endregion
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Unity calls this when a renderer on this object becomes visible to a camera. Random.Range
	/// with ints excludes the upper bound, so any layout index can be picked.
	/// </summary>
	private void OnBecameVisible() 
	{
		Vector3 pos = transform.position;
		int index = Random.Range(0,trainArrs.Length);
		nextTrain3X3(pos,index);
	}
	
	
	/// <summary>
	/// Nexts the train3 x3.
	/// </summary>
	/// <param name='from'>
	/// From.
	/// </param>
	/// <param name='index'>
	/// Index.
	/// </param>
	private void nextTrain3X3(Vector3 from,int index)
	{
		initDebugCube(from);
		bool positionChanged = false;
		
		TrainArray tarr = trainArrs[index];
		
		print(from.z+" "+tarr.getLength()+" "+endPosition.z);
		// Stops before placing anything if the layout would overrun the end. For example, from.z
		// 560, length 50 and end 600 give 610 > 600.
		if(from.z + tarr.getLength() > endPosition.z){
			setProducing(false,initPos);
			return ;
		}
		for(int x=0;x<tarr.cols.Length;x++)
		{
			nextTrainBornPoint = from;
			// Column x is offset by trainWide * (x - 1), so columns 0, 1 and 2 sit left, centre
			// and right of the start point.
			nextTrainBornPoint += new Vector3(trainWide*(x-1),0,0);
			
			for(int y=0;y<tarr.cols[x].trains.Length;y++)
			{
				int realRoomNum = tarr.cols[x].trains[y].GetRealRoomNum(nextTrainBornPoint,endPosition);
				
				//reach the end of level
				if(realRoomNum == 0) {
					tarr.cols[x].trains[y].ResetRoomNum();
					positionChanged = true;
					break;
				}
				//restore the train,cause it'll set room num after using
				//it cann't use when use the next time
				//restore it to orignal room num
				if(realRoomNum != tarr.cols[x].trains[y].restoredRoomNum)
				{
					positionChanged = true;
				}
				
				MyTrain pooledTrain = getOneUnactiveTrain();
				// With every pooled train in use the rest of the column is left out.
				if(pooledTrain == null)
				{
					tarr.cols[x].trains[y].ResetRoomNum();
					break;
				}
				// Marked busy before setup so later pool lookups skip it.
				pooledTrain.isWaiting = false;
				pooledTrain.RoomNum = realRoomNum;
				pooledTrain.MovingTrain = tarr.cols[x].trains[y].isMoving;
				pooledTrain.Offset = tarr.cols[x].trains[y].offset;
				pooledTrain.transform.position = nextTrainBornPoint + new Vector3(0,0,pooledTrain.Offset);
				pooledTrain.HasBoardTail = tarr.cols[x].trains[y].hasBoardTail;
				// Moving trains never get a board, whatever the config says.
				if(!pooledTrain.MovingTrain)
				{
					pooledTrain.SetHasBoard(tarr.cols[x].trains[y].hasBoard);
				}
				else{
					pooledTrain.SetHasBoard(false);
				}
				
				pooledTrain.Reset();
				
				// Restores the shared config entry, since GetRealRoomNum overwrote roomNum.
				tarr.cols[x].trains[y].ResetRoomNum();
				// The next train in the column starts right after this one, offset included.
				nextTrainBornPoint += new Vector3(0,0,tarr.cols[x].trains[y].getLength());
			}
		}

		// Moves the producer to the end of this layout, so the next visibility event continues
		// from there.
		transform.position = from + new Vector3(0,0,tarr.getLength());
		
		if(positionChanged){
			setProducing(false,initPos);
		}
	}
	
	/// <summary>
	/// Placement cursor, reset to the column's start for each column and advanced along z by each
	/// train's length.
	/// </summary>
	private Vector3 nextTrainBornPoint;
	private void OnBecameInvisible() 
	{
	}
	
	/// <summary>
	/// Parses the train config.
	/// </summary>
	private void ParseTrainConfig()
	{
		// Expected format: each root child is a layout with type, level and offset attributes, and
		// each of its child elements is a column. Every attribute of a column is one train. Counts
		// of ChildNodes size the arrays and foreach casts every node to XmlElement, so these
		// elements must hold only element children. A missing attribute or an unparsable value
		// throws.
		string text = "TrainsConfig";
		TextAsset textAsset = (TextAsset)Resources.Load("XML/" + text,typeof(TextAsset));
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, external entities and DTDs are not fetched while loading.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(textAsset.text);
		
		string[] values = null;
		int index = 0;
		trainArrs = new TrainArray[xmlDoc.DocumentElement.ChildNodes.Count];
		foreach(XmlElement xmlEle in xmlDoc.DocumentElement)
		{
			trainArrs[index] = new TrainArray();
			trainArrs[index].setType(xmlEle.Attributes["type"].Value);
			trainArrs[index].setLevel(xmlEle.Attributes["level"].Value);
			trainArrs[index].setOffset(xmlEle.Attributes["offset"].Value);
			trainArrs[index].cols = new TrainCol[xmlEle.ChildNodes.Count];
			int j = 0;
			foreach(XmlElement xmlCol in xmlEle)
			{
				trainArrs[index].cols[j] = new TrainCol();
				trainArrs[index].cols[j].trains = new Train[xmlCol.Attributes.Count];
				int k=0;
				for(int i=0;i<xmlCol.Attributes.Count;i++)
				{
					trainArrs[index].cols[j].trains[k] = new Train();
					
					values = xmlCol.Attributes[i].Value.Split(new char[]{'|'});
					
					trainArrs[index].cols[j].trains[k].setValues(values);
					
					k++;
				}
				
				j++;
			}
			
			index++;
		}
		
		return ;
	}
	
}

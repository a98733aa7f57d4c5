/*
 * A train of up to maxRoomNum rooms that waits far away at initTrainPos, then, once the player is
 * within beginMovingDistance, drives toward them along -z at MyTrainController.TrainCommSpeed if
 * MovingTrain is set. It parks itself again when the player has passed its whole length plus 25.
 * setValues configures the room count, movement and front board from strings; HasBoardTail and
 * SetHasBoard show the boards or park them at MyTrainBoard.waitingPos. curMovingSpeed mirrors the
 * live speed so coins on the train can follow it.
 */
using UnityEngine;

public class MyTrain : MonoBehaviour {
    public static Vector3 initTrainPos = new Vector3(10000f, 10000f, -20000f);

    //test
    public float roomLength = 5f;

    public int maxTrainRoomNum = 10;
    public int minTrainRoomNum = 1;

    private int roomNum = 1;

    public int beginMovingDistance = 50;

    private bool isMovingTrain = false;

    float offSet = 0;

    private float movingSpeed = 0;

    //Transition
    public bool isWaiting = true;

    static Vector3 restoredBoardPosition = new Vector3(0f, 3.560163f, 7.109087f);

    MyTrainBoard boardTail;
    MyTrainBoard board;

    MyTrainRoom[] rooms;//save the room above

    //here is the variant
    public int maxRoomNum = 6;

    private float trainLength = 5f;
    private bool hasBoardTail = false;


    public float curMovingSpeed = 0;

    private bool hasBoard = false;

    public void setPosInit()
    {
        isWaiting = true;
        gameObject.transform.position = initTrainPos;
    }

    public void CloseAllCoins()
    {
        foreach(MyTrainRoom mtr in rooms)
        {
            mtr.CloseCoins();
        }
        board.CloseCoins();
        boardTail.CloseCoins();
    }

    public float Offset
    {
        get
        {
            return offSet;
        }
        set
        {
            offSet = value;
        }
    }
	// Use this for initialization
	void Start () {
        rooms = new MyTrainRoom[maxRoomNum];

        boardTail = transform.FindChild("TrainBoardTail").GetComponent<MyTrainBoard>();
        board = transform.FindChild("TrainBoard").GetComponent<MyTrainBoard>();

        int num = 0;
        foreach(Transform t in transform)
        {
            GameObject go = t.gameObject;
            if (go.name.StartsWith("TrainRoom"))
            {
                // Rooms are named TrainRoom plus an index; the nine-character prefix is skipped,
                // so TrainRoom3 fills rooms[3], and each index must be below maxRoomNum.
                num = int.Parse(go.name.Substring(9));
                rooms[num] = go.GetComponent<MyTrainRoom>();
            }
        }
	}

    public bool HasBoardTail
    {
        set
        {
            // Uses RoomNum, so the room count must be set before the tail is shown.
            hasBoardTail = value;
            if (value)
            {
                boardTail.Visible = true;
                boardTail.transform.localPosition = restoredBoardPosition;
                // The tail goes one roomLength further per room beyond the first.
                boardTail.transform.position += new Vector3(0, 0, roomLength * (RoomNum - 1));
                boardTail.Reset();
            }
            else 
            {
                boardTail.transform.position = MyTrainBoard.waitingPos;
            }
        }
    }

    public void resetBoardTail()
    {
        boardTail.transform.localPosition = restoredBoardPosition;
    }

    public bool MovingTrain
    {
        get
        {
            return isMovingTrain;
        }
        set 
        {
            isMovingTrain = value;
            if (value)
            {
                // A moving train drops its front board here; setValues may show it again right
                // after.
                movingSpeed = MyTrainController.TrainCommSpeed;
                SetHasBoard(false);
            }
            else 
            {

                movingSpeed = 0;
            }
        }
    }

    private float TrainLength
    {
        set 
        {
            trainLength = value;
        }
        get
        {
            return trainLength;
        }
    }

    public int RoomNum
    {
        set
        {
            roomNum = value;

            // Three rooms of length 5 give a train length of 15; rooms from roomNum up to
            // maxRoomNum are hidden.
            TrainLength = roomNum * roomLength;

            for (int i = 0; i < roomNum; i++)
            {
                rooms[i].SetVisible(true);
            }

            for (int i = roomNum; i < maxRoomNum; i++)
            {
                rooms[i].SetVisible(false);
            }
        }
        get
        {
            return roomNum;
        }
    }

    public void Reset()
    {
        // Only zeroes the published speed; movingSpeed and isWaiting stay as they are.
        curMovingSpeed = 0;
    }
	// Update is called once per frame
	void Update () {

        if (isWaiting)
        {
            return;
        }
        if (CharacterControl.instance == null || !CharacterControl.instance.m_IsAlive)
        {
            return;
        }

        // Stays still until the player is within beginMovingDistance.
        if (transform.position.z - CharacterControl.instance.transform.position.z > beginMovingDistance)
        {
            return;
        }

        //作用：判定是否越过主角
        if ((CharacterControl.instance.transform.position.z - transform.position.z) > (trainLength + 25))
        {
            curMovingSpeed = 0;
            setPosInit();
            return;
        }

        if (movingSpeed == 0)
        {
            return;
        }

        // Published for MyCoin, which moves carried coins by the same speed.
        curMovingSpeed = movingSpeed;

        transform.localPosition += new Vector3(0f, 0f, -movingSpeed * Time.deltaTime);
	
	}

    public void SetHasBoard(bool b)
    {
        hasBoard = b;
        if (hasBoard)
        {
            board.Visible = true;
            board.Reset();
        }
        else 
        {
            board.transform.position = MyTrainBoard.waitingPos;
        }
    }

    public bool getHasBoard()
    {
        return hasBoard;
    }

    public void setValues(string[] values)
    {
        RoomNum = int.Parse(values[0]);

        // The order counts: MovingTrain true turns the board off, and the next call then sets it
        // from values[2].
        MovingTrain = bool.Parse(values[1]);

        SetHasBoard(bool.Parse(values[2]));
    }

    void OnBecameVisible()
    {
        Debug.Log("Train visible");
    }
}

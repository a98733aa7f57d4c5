/*
 * A board on the train carrying a group of coins; it remembers its own and the coins' start
 * positions, shows itself there or parks at waitingPos, and on Reset randomly shows the coins.
 */
using UnityEngine;

public class MyTrainBoard : MonoBehaviour {

    bool isVisible = false;

    public static Vector3 waitingPos = new Vector3(1000f,1000f, -1000f);

    Vector3 initPos;

    Vector3 initCoinPos;

    public GameObject coins;

    public static int coinOnTrainBoradActivePosibility = 50;


    // Use this for initialization
    void Start () {

       
        initPos = gameObject.transform.localPosition;
        initCoinPos = coins.transform.localPosition;

        // Coins stay off until Reset picks them.
        CloseCoins();
	}

    public void SetToInitPos()
    {
        transform.localPosition = initPos;
    }

    public void CloseCoins()
    {
        coins.gameObject.SetActiveRecursively(false);
    }

    public bool Visible
    {
        set
        {
            isVisible = value;
            if (isVisible)
            {
                if (!gameObject.active)
                {
                    gameObject.SetActiveRecursively(true);
                }

                transform.localPosition = initPos;
            }
            else
            {
               
                transform.position = MyTrainBoard.waitingPos;
            }
        }
        get
        {
            return isVisible;
        }
    }

    public  void Reset()
    {

        // A hidden board leaves its coins as they are.
        if (!isVisible)
        {
            return;
        }

        // Random.Range with ints excludes 100, so values 51 to 99 show the coins: 49 chances in
        // 100.
        if (Random.Range(0, 100) > coinOnTrainBoradActivePosibility)
        {
            coins.gameObject.SetActiveRecursively(true);
            coins.transform.localPosition = initCoinPos;
        }
        else
        {
            coins.transform.position = MyTrainBoard.waitingPos;
            coins.gameObject.SetActiveRecursively(false);
        }

    }
}

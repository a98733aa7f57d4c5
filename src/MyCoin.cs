/*
 * A coin that checks for the player itself each frame instead of using physics triggers: it is
 * eaten when it lies within a small box around the static target. While MyCoin.isInMagnet is set,
 * a coin that comes within beginMovingDistance is pulled toward the target each frame until
 * caught. Eaten or off-screen coins deactivate and return to their stored local position, ready to
 * be shown again. Coins under an object named Train also ride along with that train.
 */
using UnityEngine;

public class MyCoin : MonoBehaviour
{
    public int CoinValue = 1;

    private bool m_IsNeedMove = false;

    float m_Speed = 15f;

    float m_addSpeed = 5f;

    float tempS = 0.1f;

    static float begingMovingSpeed = 30f;

    static float beginMovingDistance = 20f;

    int rotateSpeed = 300;
    public static int index = 0;

    Vector3 restoredPosition;

    public static GameObject target = null;
    private bool isTrainCoin = false;
    private MyTrain trainScript;

    public static bool isInMagnet = false;

    private void MovingBackTowardParent()
    {
        // The train moves by -curMovingSpeed along z, so adding the same amount keeps a pulled
        // coin from being left behind by it.
        if (isTrainCoin && trainScript.curMovingSpeed != 0)
        {
            transform.position += new Vector3(0, 0, trainScript.curMovingSpeed * Time.deltaTime);
        }  
    }

    void Start()
    {
        if (transform.root.gameObject.name == "Train")
        {
            isTrainCoin = true;
            trainScript = transform.root.gameObject.GetComponent<MyTrain>(); 
        }

        m_Speed = begingMovingSpeed;

        m_IsNeedMove = false;

        restoredPosition = transform.localPosition;
    }


    bool MyOnTriggerEnter(float distance)
    {

        // Returns true while the coin is not yet caught, false once it is eaten.
        if (!IsInRect(distance))
        {
            return true;
        }

        CharacterControl.instance.EatCoin(CoinValue);

        m_IsNeedMove = false;

        gameObject.active = false;

        m_Speed = begingMovingSpeed;

        //Reset the Coin Model
        transform.localPosition = restoredPosition;


        return false;
    }
    bool IsInRect(float distance)
    {
        Vector3 tempV = transform.position - target.transform.position;
        // Box test with half size distance on x and z and distance + 0.3 on y: with 0.7 the coin
        // must be within 0.7 on x and z and 1.0 on y.
        if (tempV.z > distance || tempV.z < -distance || tempV.x > distance || tempV.x < -distance || (tempV.y - 0.3f) > distance || (tempV.y+0.3f) < -distance)
        {
            return false;
        }

        return true;
    }


    void OnEnable()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    void Update()
    {
        if (target == null)
        {
            return;
        }

        if (CharacterControl.instance.IsAlive())
        {
            //Do Rotation
            if ((transform.position.z - CharacterControl.instance.transform.position.z) < 40f)
            {
                transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
            }
            if (isInMagnet)
            {
                if (m_IsNeedMove)
                {
                    MovingBackTowardParent();
                    transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * m_Speed);
                    if (!MyOnTriggerEnter(0.7f))
                    {
                        return;
                    }
                }
                else
                {
                    if (IsInRect(beginMovingDistance))
                    {
                        m_IsNeedMove = true;
                    }
                }
            }
            else
            {
                MyOnTriggerEnter(0.7f);
            }
        }
    }

    void OnBecameInvisible()
    {
        //Reset the Coin Model
        transform.localPosition = restoredPosition;

        m_Speed = begingMovingSpeed;

        m_IsNeedMove = false;

        gameObject.SetActiveRecursively(false); 
    }
}

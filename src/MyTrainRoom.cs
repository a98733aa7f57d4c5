/*
 * One car of a train, shown and hidden by moving it rather than only deactivating it. Start
 * records its local position and its LinearCoins child and hides the coins. SetVisible(true)
 * restores the position, activates the car and rolls for coins. SetVisible(false) moves it to the
 * far waitingPos. Start must run before SetVisible or randomCoins, since coins is set there.
 */
using UnityEngine;

public class MyTrainRoom : MonoBehaviour 
{	
	public bool isFirstRoom = false;
	
	/// <summary>
	/// Percent chance, shared by every room, that a shown room gets its coin line.
	/// </summary>
	public static int  coinOnTrainRoomActivePosibility = 15;
	
	private bool isVisible = false;
	
	// Use this for initialization
	void Start () 
	{
		initLocalPos = transform.localPosition;
		coins = transform.FindChild("LinearCoins").gameObject;
		initCoinPos = coins.transform.localPosition;
		CloseCoins();
	}
	
	
	public void CloseCoins(){
		coins.SetActiveRecursively(false);
	}
	
	
	void OnEnable()
	{
		
	}
	private GameObject coins;
	private static Vector3 waitingPos = new Vector3(1000,1000,-1000);
	public void randomCoins()
	{
		// Random.Range(0, 100) yields 0 to 99, so with 15 the values 0 to 14 show coins, a 15
		// percent chance.
		if(Random.Range(0,100)<coinOnTrainRoomActivePosibility)
		{
			coins.transform.localPosition = initCoinPos;
			coins.gameObject.SetActiveRecursively(true);
		}
		else{
			// Hidden coins are parked at the far point in world space, and are moved back to their
			// recorded local position when shown.
			coins.transform.position = waitingPos;
			coins.gameObject.SetActiveRecursively(false);
		}
	}
	
	 private Vector3 initLocalPos;
	 private Vector3 initCoinPos;

	public void SetVisible(bool v)
	{
		this.isVisible = v;
		if(v){
			transform.localPosition = initLocalPos;
			if(!gameObject.active)
				gameObject.SetActiveRecursively(true);	
			
			randomCoins();
		}
		else{
			transform.position = waitingPos;
		}
	}
	
	public bool IsVisible(){
		return isVisible;
	}
}

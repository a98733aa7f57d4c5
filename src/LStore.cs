using UnityEngine;

/// <summary>
/// The shop screen. instance is set in Awake, because the screen is hidden at start-up before a
/// Start could run on it.
/// </summary>
public class LStore : MonoBehaviour {
	public static LStore instance;
	
	public StoreTypes storeTypes;
	
	void Awake(){
		instance = this;
	}
	
	/// <summary>
	/// Shows the shop on the motors tab with the coins refreshed.
	/// </summary>
	public void ActiveThis(){
		gameObject.SetActiveRecursively(true);
		storeTypes.ActiveThis();
		StoreCoinLabel.instance.RefreshCoin();
	}
}

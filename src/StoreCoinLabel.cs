using UnityEngine;

/// <summary>
/// The shop's coin label; it shows the saved spendable coins.
/// </summary>
public class StoreCoinLabel : MonoBehaviour {
	public static StoreCoinLabel instance;
	
	void Awake(){
		instance = this;
	}
	
	/// <summary>
	/// A missing key shows 0.
	/// </summary>
	public void RefreshCoin(){
		int coins = 0;
		if( PlayerPrefs.HasKey(GlobalVariables.PlayerTotalCoins) ){
			coins = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0];
		}
		GetComponent<UILabel>().text = coins.ToString();
	}
}

/*
 * Guards one store item behind a coin price kept in PlayerPrefs. Refresh sets the locked state
 * from the item's stored unlock flag. Buy on an unlocked motor selects that motor. Buy on a locked
 * item with enough coins deducts the price, writes the unlock flag and unlocks the item. The lock
 * object's own active state follows isLocked, so the lock visual is shown only while the item is
 * locked.
 */
using UnityEngine;

public class StoreLock : MonoBehaviour {
	public const int ITEM_VALUE_MOTOR2 = 5000;
	public const int ITEM_VALUE_MOTOR3 = 20000;
	public const int ITEM_VALUE_PROP_MAGNET = 3000;
	public const int ITEM_VALUE_PROP_ROCKET = 10000;
	
	public StoreItemType type;
	/// <summary>
	/// Not stored itself; it is set only by Lock and UnLock, which Refresh calls from the stored
	/// flags.
	/// </summary>
	bool isLocked;
	
	public void Lock(){
		isLocked = true;
		this.gameObject.SetActiveRecursively(isLocked);
	}
	
	public void UnLock(){
		isLocked = false;
		this.gameObject.SetActiveRecursively(isLocked);
	}
	
	public bool IsLocked(){
		return isLocked;
	}
	
	/// <summary>
	/// Motor_1 has no key and is always unlocked. For the other items, a missing key or a false
	/// first element means locked.
	/// </summary>
	public void Refresh(){
		switch(type){
			case StoreItemType.Motor_1:
				UnLock();
				break;
			case StoreItemType.Motor_2:
				if( PlayerPrefs.HasKey(GlobalVariables.UnLockedMotor2) && PlayerPrefsX.GetBoolArray(GlobalVariables.UnLockedMotor2)[0] == true ){
					UnLock();
				}else{
					Lock();
				}
				break;
			case StoreItemType.Motor_3:
				if( PlayerPrefs.HasKey(GlobalVariables.UnLockedMotor3) && PlayerPrefsX.GetBoolArray(GlobalVariables.UnLockedMotor3)[0] == true ){
					UnLock();
				}else{
					Lock();
				}
				break;
			case StoreItemType.Prop_Maget:
				if( PlayerPrefs.HasKey(GlobalVariables.UnLockedPropMagnet) && PlayerPrefsX.GetBoolArray(GlobalVariables.UnLockedPropMagnet)[0] == true ){
					UnLock();
				}else{
					Lock();
				}
				break;
			case StoreItemType.Prop_Rocket:
				if( PlayerPrefs.HasKey(GlobalVariables.UnLockedPropRocket) && PlayerPrefsX.GetBoolArray(GlobalVariables.UnLockedPropRocket)[0] == true ){
					UnLock();
				}else{
					Lock();
				}
				break;
		}
	}
	
	public void Buy(){
		// Props have no case here, so clicking an unlocked prop does nothing.
		if( !IsLocked() ){
			switch(type){
				case StoreItemType.Motor_1:
					HeroSelect.instance.setHero(Hero.Hero1);
					HeroSelect.instance.RefreshHeroSelect();
					break;
				case StoreItemType.Motor_2:
					HeroSelect.instance.setHero(Hero.HeroRed);
					HeroSelect.instance.RefreshHeroSelect();
					break;
				case StoreItemType.Motor_3:
					HeroSelect.instance.setHero(Hero.HeroLast);
					HeroSelect.instance.RefreshHeroSelect();
					break;
			}
			return;
		}
		print("buy");
		int coinCount = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerTotalCoins)[0];
		print( coinCount + "" );
		switch(type){
			case StoreItemType.Motor_1:
				HeroSelect.instance.setHero(Hero.Hero1);
				break;
			case StoreItemType.Motor_2:
				// With too few coins nothing is written and the item stays locked. For example,
				// 6000 coins buys Motor2 at 5000 and leaves 1000.
				if( coinCount >= ITEM_VALUE_MOTOR2 ){
					PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[]{coinCount-ITEM_VALUE_MOTOR2});
					PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedMotor2, new bool[]{true});
					StoreCoinLabel.instance.RefreshCoin();
					HeroSelect.instance.setHero(Hero.HeroRed);
					HeroSelect.instance.RefreshHeroSelect();
					// UnLock also hides the lock object, so no Refresh is needed after a purchase.
					UnLock();
				}
				break;
			case StoreItemType.Motor_3:
				if( coinCount >= ITEM_VALUE_MOTOR3 ){
					PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[]{coinCount-ITEM_VALUE_MOTOR3});
					PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedMotor3, new bool[]{true});
					StoreCoinLabel.instance.RefreshCoin();
					HeroSelect.instance.setHero(Hero.HeroLast);
					HeroSelect.instance.RefreshHeroSelect();
					UnLock();
				}
				break;
			case StoreItemType.Prop_Maget:
				if( coinCount >= ITEM_VALUE_PROP_MAGNET ){
					PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[]{coinCount-ITEM_VALUE_PROP_MAGNET});
					PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedPropMagnet, new bool[]{true});
					StoreCoinLabel.instance.RefreshCoin();
					UnLock();
				}
				break;
			case StoreItemType.Prop_Rocket:
				if( coinCount >= ITEM_VALUE_PROP_ROCKET ){
					PlayerPrefsX.SetIntArray(GlobalVariables.PlayerTotalCoins, new int[]{coinCount-ITEM_VALUE_PROP_ROCKET});
					PlayerPrefsX.SetBoolArray(GlobalVariables.UnLockedPropRocket, new bool[]{true});
					StoreCoinLabel.instance.RefreshCoin();
					UnLock();
				}
				break;
		}
	}
}

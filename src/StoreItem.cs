/*
 * Store entry click target: without a lock it selects Hero1, otherwise it passes clicks and
 * refreshes to its StoreLock.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour {
	public StoreLock thisLock;
	
	void OnEnable(){
	
	}
	
	public void OnClick(){
		if( thisLock == null ){
			HeroSelect.instance.setHero(Hero.Hero1);
			HeroSelect.instance.RefreshHeroSelect();
			return;
		}
		thisLock.Buy();
	}
	
	public void Refresh(){
		if( thisLock == null ){
			return;
		}
		thisLock.Refresh();
	}
}

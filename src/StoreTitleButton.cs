/*
 * One of two linked tab buttons. Clicking an unselected tab unfocuses its inverseTarget, swaps the
 * normal and selected visuals, activates and refreshes its target panel, and on the motor tab
 * refreshes the hero selection. UnFocus reverses the visuals and hides the panel.
 */
using UnityEngine;

public class StoreTitleButton : MonoBehaviour {
	public TypeMotorOrProp type;
	public MortorsOrProps target;
	public GameObject beselect;
	public GameObject normal;
	public StoreTitleButton inverseTarget;
	
	public bool isBeselect;
	
	public void OnClick(){
		if( isBeselect == true ){		//is beselect do nothing
			return;
		}
		inverseTarget.UnFocus();
		isBeselect = true;
		normal.SetActiveRecursively(false);
		beselect.SetActiveRecursively(true);
		target.gameObject.SetActiveRecursively(true);
		target.Refresh();
		if( type == TypeMotorOrProp.Motor ){
			HeroSelect.instance.RefreshHeroSelect();
		}
	}
	
	public void UnFocus(){
		if( isBeselect != true ){
			return;
		}
		isBeselect = false;
		normal.SetActiveRecursively(true);
		beselect.SetActiveRecursively(false);
		target.gameObject.SetActiveRecursively(false);
	}
}

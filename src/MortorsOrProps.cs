using UnityEngine;

/// <summary>
/// One shop tab's panel: the motors or the props.
/// </summary>
public class MortorsOrProps : MonoBehaviour {
	
	/// <summary>
	/// Rebuilds the lock state of every item on the panel.
	/// </summary>
	public void Refresh(){
		foreach( StoreItem item in GetComponentsInChildren<StoreItem>() ){
			item.Refresh();
		}
	}
}

/*
 * Hides itself on enable when the shared dialog's type is not the enum default; a click calls
 * GameGUIManager.More.
 */
using UnityEngine;

public class LDialogMore : MonoBehaviour {
	
	void OnEnable(){
		if(LDialog.instance != null){
			if(LDialog.instance.Type != default(DialogType)){
					gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	void OnClick()
	{
		GameGUIManager.More();
	}
}

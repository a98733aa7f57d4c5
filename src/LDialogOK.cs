using UnityEngine;

/// <summary>
/// The dialog's OK button. Like LDialogCancle it acts by the dialog type: the exit dialog quits,
/// a rating dialog opens the page and returns where cancel returns.
/// </summary>
public class LDialogOK : MonoBehaviour
{

    void  OnClick()
    {
		switch(LDialog.instance.Type){
			
			case DialogType.Dialog_Exit_Game:
			Application.Quit();
			break;
			case DialogType.Dialog_Rating:
			GameGUIManager.More();
			LDialog.instance.CloseDialog();
			GameGUIManager.instance.ShowStartGUI();
			break;
			case DialogType.Dialog_Rating_Pause:
			GameGUIManager.More();
			LDialog.instance.CloseDialog();
			GameGUIManager.instance.PauseGUIObject.SetActiveRecursively(true);
			break;
			case DialogType.Dialog_Rating_GameOver:
			GameGUIManager.More();
			LDialog.instance.CloseDialog();
			GameGUIManager.instance.RoleGUIObject.SetActiveRecursively(true);
			break;
		}
    }
}

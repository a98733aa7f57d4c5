/*
 * On click, closes the shared dialog and returns to the screen that fits its type. Exit and plain
 * rating return to the start screen, pause rating to the pause screen, and game-over rating to the
 * role screen. Any other type does nothing and leaves the dialog open.
 */
using UnityEngine;

/// <summary>
/// 根据对话框类型而不是物件名称来细分程序逻辑
/// </summary>
public class LDialogCancle : MonoBehaviour
{

    void  OnClick()
    {
		switch(LDialog.instance.Type){
			
			case DialogType.Dialog_Exit_Game:
			LDialog.instance.CloseDialog();
			GameGUIManager.instance.ShowStartGUI();
			break;
			case DialogType.Dialog_Rating:
			LDialog.instance.CloseDialog();
			GameGUIManager.instance.ShowStartGUI();
			break;
			case DialogType.Dialog_Rating_Pause:
			LDialog.instance.CloseDialog();
			GameGUIManager.instance.PauseGUIObject.SetActiveRecursively(true);
			break;
			case DialogType.Dialog_Rating_GameOver:
			LDialog.instance.CloseDialog();
			GameGUIManager.instance.RoleGUIObject.SetActiveRecursively(true);
			break;
		}
    }
}

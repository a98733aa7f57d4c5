/*
 * One shared dialog whose look and button actions depend on its DialogType. Start registers the
 * instance, looks up the Yes and No buttons and the content label under OutGame_Center/offset, and
 * hides the dialog. The Type setter updates the label text, and the button scripts read Type to
 * choose what to do. Show and close are guarded by the visible flag so repeated calls do nothing,
 * and both do nothing before Start has set instance.
 */
using UnityEngine;

/// <summary>
/// LDialog.
/// 注意，Dialog其实是一个公有的对话框
/// 在初始化时，应该给Dialog设置Dialog的类型
/// 不同的类型对应不同的显示样改
/// 同时，在OK与Cancel脚本上，同样是根据物件所在的Dialog的类型来做事情
/// 这是一种设计，但不能算是好的设计
/// </summary>
public class LDialog : MonoBehaviour
{

		LDialogOK ok;
		LDialogCancle cancle;
		UILabel content;
		DialogType type;
		/// <summary>
		/// Tracks whether the dialog is shown, so ShowDialog and CloseDialog each act only on a
		/// real change.
		/// </summary>
		bool visible = false;
		
		public static LDialog instance;
		
		public DialogType Type {
				get{ return type;}
				// Setting Type also rewrites the label, so the label must already be found in
				// Start before the first assignment.
				set{ SetType (value);}
		}
	
		public void ShowDialog ()
		{
				if (instance == null)
						return;
				if (visible) {
						return;
				}
						visible = true;
				gameObject.SetActiveRecursively (true);
		}
		
		public void CloseDialog (){
				if (instance == null)
						return;
			if(!visible){
				return;
			}
			visible = false;
			gameObject.SetActiveRecursively(false);
		}
		
		void Awake ()
		{
		}
		
		// Use this for initialization
		void Start ()
		{
				instance = this;
				Transform desTran = transform.FindChild ("OutGame_Center").FindChild ("offset").transform;
				ok = desTran.FindChild ("Button_Yes").GetComponent<LDialogOK> ();
				cancle = desTran.FindChild ("Button_No").GetComponent<LDialogCancle> ();
				content = desTran.FindChild ("DialogContent").GetComponent<UILabel> ();
		
				// Starts hidden, and visible is kept in step so the first ShowDialog goes through.
				gameObject.SetActiveRecursively (false);
				visible = false;
		}
	
	private void SetType(DialogType dialogType){
		
		type = dialogType;
		// Types not listed here keep the previous label text and width.
		switch(type){
			
			case DialogType.Dialog_Exit_Game:
			content.text = "Exit Game?";
			break;
			case DialogType.Dialog_Rating:
			case DialogType.Dialog_Rating_Pause:
			case DialogType.Dialog_Rating_GameOver:
			content.lineWidth=350;
			content.text = "If you have any suggestion about our games, please email it to us.Please give our game grading, so we can improve our products. Thanks for your support.";
			break;
		}
	}
}

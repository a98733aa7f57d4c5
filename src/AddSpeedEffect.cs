using UnityEngine;

public class AddSpeedEffect : MonoBehaviour {
	#region singleton function
	/// <summary>
	/// 单例化方法.
	/// </summary>
	public static AddSpeedEffect instance = null;
	#endregion
	
	/// <summary>
	/// Set just before activation to mark a real rocket start; any other enable deactivates the
	/// effect at once.
	/// </summary>
	public static bool isThisActive;
	
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable (){
		if (instance == null){
			instance = this;
		}
		
		if (isThisActive){
			CharacterControl.instance.animation.Play(CharacterControl.instance.m_GameManager.PlayerVarManager.RocketFlyAnimation.name);
			
			
			// Cleared after one use so the next enable without the flag hides the effect.
			isThisActive=false;
		}else{
			
			gameObject.SetActiveRecursively(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}

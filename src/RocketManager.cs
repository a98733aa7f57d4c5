/*
 * Rocket power-up run as the state sequence UP, FLY, DOWN, OVER. Entry actions (Set_*) run once
 * per transition, since SetSatate ignores the current state. Per-frame checks (Do_*) run in
 * Update. UP lifts the player until y reaches flyHeight. FLY holds height at rocket speed for
 * flyTargetTime seconds. DOWN descends with pausing disabled. OVER, reached on landing, re-enables
 * pausing and deactivates this object. Reset starts a new flight.
 */
using UnityEngine;

public class RocketManager : MonoBehaviour
{
	#region singleton function
	
	public static RocketManager instance;
	
	#endregion
	
	public const int ST_UP = 1;
	
	public const int ST_FLY = 2;
	
	public const int ST_DOWN = 3;
	
	public const int ST_OVER = 4;

	/// <summary>
	/// Starts in ST_OVER, so Start calls Set_Over directly; SetSatate(ST_OVER) would return without
	/// doing anything.
	/// </summary>
	int m_State = ST_OVER;
	
	public float flyHeight = 5;
	
	public float flyUpOrDownSpeed = 4;
	
	public float flyTargetTime = 10;
	
	float flyCurTime = 0;
	
	// Use this for initialization
	void Start (){
		instance = this;
		Set_Over();
	}
	
	public void SetSatate(int st){
		if (m_State == st){
			return;
		}
		
		m_State = st;
		
		switch (m_State){
		case ST_UP :
			Set_Up();
			break;
		case ST_FLY :
			Set_Fly();
			break;
		case ST_DOWN :
			Set_Down();
			break;
		case ST_OVER :
			Set_Over();
			break;
		}
	}
	
	public void Reset(){
		SetSatate(ST_UP);
	}
	
	// Update is called once per frame
	void Update (){
		switch (m_State){
		case ST_UP :
			Do_Up();
			break;
		case ST_FLY :
			Do_Fly();
			break;
		case ST_DOWN :
			Do_Down();
			break;
		}
	}
	
	void Do_Up(){
		if (CharacterControl.instance.transform.position.y >= flyHeight){
			SetSatate(ST_FLY);
		}
	}
	
	void Do_Fly(){
		flyCurTime += Time.deltaTime;
		if (flyCurTime >= flyTargetTime){
			SetSatate(ST_DOWN);
		}
	}
	
	void Do_Down(){
		if (CharacterControl.instance.IsGrounded()){
			GameGUIManager.instance.ActivePauseCollider();
			SetSatate(ST_OVER);
		}
	}

	void Set_Up(){
		// Reactivation is needed because Set_Over turned the object off, and Update only runs
		// while it is active.
		gameObject.active = true;
		
		GameManager.instance.GameAudioManager.PlayHitPropSound(1);
		
		// The flag is set before activating so AddSpeedEffect's OnEnable plays the rocket
		// animation instead of turning itself off.
		AddSpeedEffect.isThisActive = true;
		AddSpeedEffect.instance.gameObject.active = true;
		GameManager.instance.PlayerVarManager.JumpGlideVar.VerticalSpeed = flyUpOrDownSpeed;
	}
	
	void Set_Fly(){
		// The normal speed is saved here and restored in Set_Down and again in Set_Over.
		PlayerVar.PreMoveSpeed = PlayerVar.MoveSpeed;
		PlayerVar.MoveSpeed = PlayerVar.EatRocketHorozatalSpeed;
		flyCurTime = 0;
		GameManager.instance.PlayerVarManager.JumpGlideVar.VerticalSpeed = 0;
	}
	
	void Set_Down(){
		//不允许暂停
		GameGUIManager.instance.CanclePauseCollider();
		// Clearing the flag keeps a later enable of the effect from playing the rocket animation
		// again.
		AddSpeedEffect.isThisActive = false;
		AddSpeedEffect.instance.gameObject.active = false;
		PlayerVar.MoveSpeed = PlayerVar.PreMoveSpeed;
		GameManager.instance.PlayerVarManager.JumpGlideVar.VerticalSpeed = -flyUpOrDownSpeed;
		
		StartCoroutine(CharacterControl.instance.PlayEatRocketOverAni());
	}
	
	void Set_Over(){
		PlayerVar.MoveSpeed = PlayerVar.PreMoveSpeed;
		gameObject.active = false;
	}
	
	public bool TestState(int st){
		return m_State == st;
	}
}

/*
 * Registers the first instance as the static instance and resets the tabs so the motor tab opens.
 * Setting motors to unselected lets its OnClick run, and setting props to selected lets UnFocus
 * hide the props panel.
 */
using UnityEngine;

public class StoreTypes : MonoBehaviour {
	public static StoreTypes instance;
	
	public StoreTitleButton motors;
	public StoreTitleButton props;
	void Enable () {
		
		print( "enable" );

		if( instance == null ){			//single instance
			instance = this;
		}

		motors.isBeselect = false;
		props.isBeselect = true;
		motors.OnClick();
	}

	public void ActiveThis()
	{
		if( instance == null ){			//single instance
			instance = this;
		}

		motors.isBeselect = false;
		props.isBeselect = true;
		motors.OnClick();
	}

	void Update () {
	
	}
	
	void OnActivateProps( bool isActive ){
		
	}
	
	void OnActivateMotors( bool isActive ){
		
	}
}

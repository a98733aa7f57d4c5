/*
 * On enable, shows only the children whose names end with the next day's number, (m_CurDay + 1) %
 * 5 + 1. For example, m_CurDay 4 gives "1".
 */
using UnityEngine;

public class DailyPause : MonoBehaviour {
	
	void OnEnable(){
		Refresh();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void Refresh(){
		
		string next = ((DailyDays.m_CurDay+1)%5 +1) + "";
		
		foreach(Transform tran in transform)
		{
			tran.gameObject.active = tran.name.EndsWith(next);
		}
		
		
	}
}

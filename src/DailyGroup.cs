/*
 * Refresh shows the group and every child, marks the timer active, and refreshes the days view. It
 * requires a child named "Day" that carries a DailyDays component, because d is used without a
 * null check.
 */
using UnityEngine;

public class DailyGroup : MonoBehaviour {
	
	public void Refresh()
	{
		gameObject.active = true;
		
		DailyDays d = null;
		LTimer t = null;
		
		foreach(Transform tran in transform)
		{
			if(tran.name=="Day")
			{
				d = tran.gameObject.GetComponent<DailyDays>();
			}
			else if(tran.name=="Timer"){
				LTimer.isActive = true;
				tran.gameObject.SetActiveRecursively(true);
				t = tran.gameObject.GetComponent<LTimer>();
			}
			else{
				tran.gameObject.SetActiveRecursively(true);
			}
		}
		
		print("refresh timer");
		d.Refresh();
		
	}
	
}

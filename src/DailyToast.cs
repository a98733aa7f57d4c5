/*
 * Registers the first enabled instance as the shared instance, then deactivates itself whenever
 * NeadToast is false. DailyCover toggles it to make it check again.
 */
using UnityEngine;

public class DailyToast : MonoBehaviour
{
	#region singleton function
	
	public static DailyToast instance = null;
	
	static public bool NeadToast=false;
	#endregion
		
		void  OnEnable ()
		{
				if (instance == null) {
						instance = this;
				}
		
				if (!NeadToast) {
						gameObject.active = false;
						return;
				}
		}
}

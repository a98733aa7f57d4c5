/*
 * Keeps the daily-reward toast in step with the claim timer. On enable it loads the saved streak
 * day into DailyDays.m_CurDay, writing a zero entry if none exists, and reloads the last claim
 * time into LTimer.lastSp. It then sets DailyToast.NeadToast and restarts the toast object. Update
 * polls LTimer.GetGapTime only while no toast is pending, and restarts the toast only when
 * LTimer.couldGet changes.
 */
using UnityEngine;

public class DailyCover : MonoBehaviour
{
		/// <summary>
		/// Static, so the last seen couldGet value is shared by every instance and survives disable
		/// and enable.
		/// </summary>
		static bool preCouldGet = false;
		
		void  OnEnable ()
		{
				print ("init cur day");
				if (PlayerPrefs.HasKey (GlobalVariables.GetTheDailyContinusDays)) {
						DailyDays.m_CurDay = PlayerPrefsX.GetIntArray (GlobalVariables.GetTheDailyContinusDays) [0];
						
				} else {
						DailyDays.m_CurDay = 0;
						PlayerPrefsX.SetIntArray (GlobalVariables.GetTheDailyContinusDays, new int[]{DailyDays.m_CurDay});
				}
		
				// A zero span is taken as not loaded yet; the saved claim time is reloaded when
				// present.
				if (LTimer.lastSp == System.TimeSpan.Zero && PlayerPrefs.HasKey (GlobalVariables.PreGetDailyTime)) {
						LTimer.lastSp = LTimer.AnalysisStrsToTimeSpan ();
				}
				// A span that is still zero after the reload means no claim was ever saved, so the
				// reward counts as available.
				if (LTimer.lastSp == System.TimeSpan.Zero) {
						DailyToast.NeadToast = true;
						if (DailyToast.instance != null) {
								// Turning the toast off and on re-runs DailyToast.OnEnable, which
								// hides it again unless NeadToast is true.
								DailyToast.instance.gameObject.active = false;
								DailyToast.instance.gameObject.active = true;
						}
				} else {
						LTimer.GetGapTime ();
						print ("get time from storage over" + LTimer.lastSp);
						preCouldGet = LTimer.couldGet;
						if (LTimer.couldGet) {
								DailyToast.NeadToast = true;
						} else {
								DailyToast.NeadToast = false;
						}
						if (DailyToast.instance != null) {
								DailyToast.instance.gameObject.active = false;
								DailyToast.instance.gameObject.active = true;
								print ("DailyToast.NeadToast" + DailyToast.NeadToast);
						}
				}
		}
		
		void  Update ()
		{
				// While a toast is showing, the timer is not polled; a claim through
				// DailyDays.GetAward clears NeadToast and polling resumes.
				if (DailyToast.NeadToast) {
						return;
				}
				LTimer.GetGapTime ();
				//恰好在签到前跟新
				if (preCouldGet != LTimer.couldGet) {
						preCouldGet = LTimer.couldGet;
						if (LTimer.couldGet) {
								DailyToast.NeadToast = true;
						} else {
								DailyToast.NeadToast = false;
						}
						if (DailyToast.instance != null) {
								DailyToast.instance.gameObject.active = false;
								DailyToast.instance.gameObject.active = true;
								print ("DailyToast.NeadToast" + DailyToast.NeadToast);
						}
				}
		
		}
}

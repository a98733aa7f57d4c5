/*
 * Holds the streak day of a five-day reward cycle in static m_CurDay. Refresh wraps the day, saves
 * it, pays any pending award, and updates the display. Under the child named "DayDown" it
 * activates only the entries whose names end with today's 1-based number. Under every other child
 * it activates only those ending with the next day's number. For example, curDay 7 gives m_CurDay
 * 2, today "3" and next "4".
 */
using UnityEngine;

public class DailyDays : MonoBehaviour
{
	
		public static int m_CurDay = 0;
		
		/// <summary>
		/// One-shot flag: GetAward pays only when it is set and clears it at once, so a second
		/// Refresh pays nothing.
		/// </summary>
		public static bool hasAdward = false;
		
		void OnEnable ()
		{
				print ("daily day enable");
		}
		
		public void Refresh (int curDay)
		{
				m_CurDay = curDay % 5;
				PlayerPrefsX.SetIntArray (GlobalVariables.GetTheDailyContinusDays, new int[]{m_CurDay});
				GetAward ();
		
				string now = (m_CurDay + 1) + "";
				string next = ((curDay + 1) % 5 + 1) + "";
				print (now + " " + next);
				foreach (Transform ts in transform) {
						if (ts.name.Equals ("DayDown")) {
								foreach (Transform s in ts) {
										if (s.name.EndsWith (now)) {
												s.gameObject.SetActiveRecursively (true);
										} else {
												s.gameObject.SetActiveRecursively (false);
										}
								}
						} else {
								foreach (Transform t in ts) {
										if (t.name.EndsWith (next)) {
												t.gameObject.SetActiveRecursively (true);
										} else {
												t.gameObject.SetActiveRecursively (false);
										}
								}
						}
				}
		}
		
		public void Refresh ()
		{
				Refresh (m_CurDay);
		}
		
		void GetAward ()
		{
				if (!hasAdward) {
						return;
				}
				hasAdward = false;
		
				int curCoinTotal = 0;
				if (PlayerPrefs.HasKey (GlobalVariables.PlayerTotalCoins)) {
						curCoinTotal = PlayerPrefsX.GetIntArray (GlobalVariables.PlayerTotalCoins) [0];
				}
		
				// Rewards for days 0 to 4 are 1000, 1500, 2000, 3000 and 5000 coins, added to the
				// saved total. The total is stored as a one-element int array and starts from 0 if
				// the key is missing.
				switch (m_CurDay) {
				
				case 0:
						curCoinTotal += 1000;
						break;
				case 1:
						curCoinTotal += 1500;
						break;
				case 2:
						curCoinTotal += 2000;
						break;
				case 3:
						curCoinTotal += 3000;
						break;
				case 4:
						curCoinTotal += 5000;
						break;
				}
		
				PlayerPrefsX.SetIntArray (GlobalVariables.PlayerTotalCoins, new int[]{curCoinTotal});
				// After paying, the toast is no longer needed and the timer is marked unclaimable
				// until LTimer says otherwise.
				DailyToast.NeadToast = false;
				LTimer.couldGet = false;
		}
}

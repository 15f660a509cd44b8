using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;

/// <summary>
/// This Script manages the Daily Bonus functionality
/// </summary>
public class DailyBonusZalvoVo : MonoBehaviour
{
	/// <summary>
	/// Cached instance. The getter falls back to a scene search while it is unset.
	/// </summary>
	private static DailyBonusZalvoVo instance;
	#region Members

		public static DailyBonusZalvoVo Instance
		{
			get
			{
				if (instance == null)
				{
					instance = GameObject.FindObjectOfType<DailyBonusZalvoVo>();
				}
				return instance;
			}
			set{ instance=value;}
		}


		/// <summary>
		/// This variable is necessary to load the resource in which we save the time 
		/// </summary>
		private const string GAME_LAST_OPENED = "GameLastOpened";
		private const string Daily_Bonus_Index = "DailyBonusIndex";

		public int[] hoursSlots;
		public string[] itemsName;
		public Texture2D[] itemsTextures;
		public int DBitemsCount;

		private List<BaseItem> dailyBonusItems;

	#endregion

	#region MonoBehaviour Methods

		/// <summary>
		/// Called on the first Frame
		/// </summary>
		void Start ()
		{
			dailyBonusItems = new List<BaseItem>();
			// The order of these calls sets each item's index, which must match hoursSlots,
			// itemsName and itemsTextures. All three need at least DBitemsCount entries.
			AddDailyBonusItem(GameManager.Instance.EyeShadowDictionary["16"]);
			AddDailyBonusItem(GameManager.Instance.LenseDictionary["9"]);
			AddDailyBonusItem(GameManager.Instance.LipsDictionary["16"]);
			AddDailyBonusItem(GameManager.Instance.HairDictionary["9"]);
			AddDailyBonusItem(GameManager.Instance.DressDictionary["10"]);
			AddDailyBonusItem(GameManager.Instance.MehndiDictionary["5"]);
			AddDailyBonusItem(GameManager.Instance.DoliDictionary["4"]);
			AddDailyBonusItem(GameManager.Instance.CarDictionary["4"]);
			AddDailyBonusItem(GameManager.Instance.MandapDictionary["4"]);

			// First launch only: record the start time and schedule the reminder for item 0.
			// Nothing is unlocked on this run.
			if(PlayerPrefs.GetInt("HAS_PLAYED_FIRST_TIME",0)==0)
			{
				PlayerPrefs.SetInt("HAS_PLAYED_FIRST_TIME",1);
				SaveCurrentTime();
			}
			else
			{
				// IsBonusReady must run first, because UnlockDailyBonusItems applies the index it
				// saves.
				IsBonusReady();
				UnlockDailyBonusItems();
			}
		}

		/// <summary>
		/// Same one-time check as in Start. The saved flag keeps it from running twice.
		/// </summary>
		void InitializeDailyGameBonus()
		{
			if(PlayerPrefs.GetInt("HAS_PLAYED_FIRST_TIME",0)==0)
			{
				PlayerPrefs.SetInt("HAS_PLAYED_FIRST_TIME",1);
				SaveCurrentTime();
			}
		}

		/// <summary>
		/// This Method controls the time when the player last opened the game
		/// </summary>
		void SaveCurrentTime()
		{
			// The time is stored as culture-formatted text and read back with Convert.ToDateTime.
			PlayerPrefs.SetString(GAME_LAST_OPENED,System.DateTime.Now.ToString());
			PlayerPrefs.SetInt(Daily_Bonus_Index,0);
			PlayerPrefs.Save();
			ScheduleDailyBonusNotification("Congratulations","You have just unlocked "+itemsName[0]+". Play Rani Padmavati Indian Wedding Makeover daily to unlock more items",hoursSlots[0]);
		}

		public void IsBonusReady()
		{
			// Current system time
			DateTime currentTime = System.DateTime.Now;

			// Time when the game last opened, if nothing saved, current time is stored
			DateTime lastOpenedTime = System.Convert.ToDateTime(PlayerPrefs.GetString(GAME_LAST_OPENED, currentTime.ToString()));

			// Difference between the current tiem and last time when the player has opened the game.
			TimeSpan difference = currentTime.Subtract(lastOpenedTime);

			// Index for the item to unlock today
			int itemsDailyIndex = PlayerPrefs.GetInt(Daily_Bonus_Index,0);

			// Finding not unlocked element in the list of daily bonus items. The next non unlocked element is 
			// set to be unlocked
			int i = 0;
			// The index comes from the first item still locked, not from the saved value. When
			// every item is unlocked, i ends at DBitemsCount and nothing further happens.
			for(i = 0;i<DBitemsCount;i++)
			{
				if(dailyBonusItems[i].isLocked==true){
					break;
				}
			}
			itemsDailyIndex= i;

			print(itemsDailyIndex);
			PlayerPrefs.SetInt(Daily_Bonus_Index,itemsDailyIndex);
			PlayerPrefs.Save();

			if(itemsDailyIndex < DBitemsCount)
			{
				// Hours are counted from the last unlock, not from the last launch, because the
				// timestamp is only reset here. Example: hoursSlots[2]=24 and the last unlock was
				// 25 hours ago, so 25 >= 24 and item 2 unlocks.
				if(difference.TotalHours>=hoursSlots[itemsDailyIndex])
				{
					PlayerPrefs.SetString(GAME_LAST_OPENED, currentTime.ToString());

					InAppPurchases.Instance.itemToUnlockTexture=itemsTextures[itemsDailyIndex];
					InAppPurchases.Instance.itemToUnlockText = itemsName[itemsDailyIndex];
					// The popup is delayed 2 seconds.
					Invoke("PushCongratsPopup",2);
					if(itemsDailyIndex < DBitemsCount-1)
					{
					ScheduleDailyBonusNotification("Congratulations","You have just unlocked "+itemsName[itemsDailyIndex+1]+" Play Rani Padmavati Indian Wedding Makeover daily to unlock more Items",hoursSlots[itemsDailyIndex+1]);
					}
					
					// The saved index now points past the new item, so UnlockDailyBonusItems
					// includes it.
					itemsDailyIndex++;
					PlayerPrefs.SetInt(Daily_Bonus_Index,itemsDailyIndex);
				}
			}
		}

		void PushCongratsPopup()
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Congratulations);
		}

		void UnlockDailyBonusItems()
		{
			int itemsDailyIndex = PlayerPrefs.GetInt(Daily_Bonus_Index);

			// Clears the lock on items 0 to index-1. The guard stops the loop from running past
			// DBitemsCount.
			if(itemsDailyIndex<=DBitemsCount)
			{
				for(int i=0;i<itemsDailyIndex;i++)
				{
					dailyBonusItems[i].isLocked = false;
				}
			}
		}

		void AddDailyBonusItem(BaseItem item)
		{
			dailyBonusItems.Add(item);
		}

		void AddDailyBonusItems(BaseItem[] items)
		{
			
		}

		void ScheduleDailyBonusNotification(string title, string notificationMessage, int nextScheduleHours)
		{
			// Arguments are hours, minutes and seconds. For example, 24 fires one day from now.
			TimeSpan time = new TimeSpan(nextScheduleHours,0,0);
			NotificationManager.SendWithAppIcon(time, title , notificationMessage, new Color(1, 0, 0), NotificationIcon.Bell);
		}
}
	#endregion

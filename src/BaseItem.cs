/*
 * Describes a priced item by id, name and currency type, and keeps its locked state in PlayerPrefs
 * rather than in a field.
 */
using UnityEngine;
public class BaseItem
{
	public enum CurrencyType
	{
		Default,
		XP,
		Coins,
		Gems
	}
	public string id;
	public string itemName;
	public CurrencyType currencyType;
	public float price;

	public BaseItem()
	{
		
	}
	public BaseItem(string id, string itemName, CurrencyType currencyType, float price, bool isLocked)
	{
		this.id = id;
		this.itemName = itemName;		
		this.currencyType = currencyType;
		this.price = price;
		this.isLocked = isLocked;
	}
	/// <summary>
	/// The PlayerPrefs key is id+"_"+itemName, and a missing key reads as locked. Setting true
	/// writes only while the item is still locked, so an unlocked item stays unlocked, even when
	/// the constructor passes true.
	/// </summary>
	public bool isLocked
	{
		get
		{
				return (PlayerPrefs.GetString((id+"_"+itemName), "True").CompareTo("True")==0);
		}
		set
		{
				bool _locked = (PlayerPrefs.GetString((id+"_"+itemName), "True").CompareTo("True")==0);
				if(value && _locked )
				{
					PlayerPrefs.SetString((id+"_"+itemName), ("True"));
				}else if(!value)
				{
					PlayerPrefs.SetString((id+"_"+itemName), "False");
				}
			}
	}
	
	
}

/*
 * Shows the name and texture that InAppPurchases holds for the item just unlocked, shrunk to fit a
 * 290-pixel limit. It fades out after five seconds and pops itself off the navigation stack one
 * second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {
	
	public UITexture imageHolder;
	public UILabel imageName;

	// Use this for initialization
	void Start () {
		imageName.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		imageHolder.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect();

        // The longer side sets the limit. A 400x200 texture becomes 290 wide, with its height
        // taken from the aspect ratio. Images within 290 keep the native size set by
        // MakePixelPerfect.
        if(Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width)
		{
			if(Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;	
			}
		}else
		{
			if(Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;	
			}	
		}
		
		Invoke("HidePopup",5f);
	}
	void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel",1f);
	}
	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
}

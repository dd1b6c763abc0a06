/*
 * Uses the localized literal for key as this sprite's atlas entry name, then sets the aspect ratio
 * from that entry's width and height.
 */
using UnityEngine;

public class UIImageLocalizer : MonoBehaviour {

	public string key = string.Empty;
	// Use this for initialization
	void Start () {
			
			UISprite spr = this.GetComponent<UISprite>();
			spr.spriteName = LocaleManager.getLiteral(key);
		
			if (spr.GetAtlasSprite() == null)
			{
				return;
			}
		
			spr.aspectRatio = spr.GetAtlasSprite().width /(float) spr.GetAtlasSprite().height;		
			spr.UpdateAnchors();
		}
}

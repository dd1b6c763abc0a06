// Stand-in for NGUI, the UI toolkit the game's widgets come from: only the members that the game's
// scripts call. Nothing is drawn; sizes and positions are kept as numbers.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
	public int height;
	public float aspectRatio;

	// With an aspect ratio set, the height follows the width.
	public void UpdateAnchors()
	{
		if (aspectRatio > 0f)
			height = (int)System.Math.Round(width / aspectRatio);
	}
}

public class UILabel : UIWidget
{
	public const int glyphSize = 10;
	public string text = string.Empty;

	public void AssumeNaturalSize()
	{
		string[] lines = text.Split('\n');
		width = 0;
		foreach (string line in lines)
			width = System.Math.Max(width, line.Length * glyphSize);
		height = lines.Length * glyphSize;
	}
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1f;

	public UISpriteData GetAtlasSprite()
	{
		if (atlas == null)
			return null;
		return atlas.spriteList.Find(delegate(UISpriteData sprite) { return sprite.name == spriteName; });
	}
}

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

// Moves its object's localPosition from where it was to `to` over `duration` seconds of Time.time.
public class TweenPosition : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float duration;
	float startTime;
	bool playing;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.startTime = Time.time;
		tween.playing = true;
		return tween;
	}

	void Update()
	{
		if (!playing)
			return;
		float factor = duration > 0f ? (Time.time - startTime) / duration : 1f;
		playing = factor < 1f;
		transform.localPosition = playing ? from + (to - from) * factor : to;
	}
}

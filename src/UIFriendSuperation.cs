/*
 * Slides a friend's score panel between its layout position and a spot off to its right, and fills
 * in that friend's score and face texture. Initialize must run first to capture both positions.
 * Show and Hide start a position tween and set a deadline. Update then calls OnTweenCompleted once
 * the deadline passes, which sets visibility and clears the animating flag.
 */
using UnityEngine;

public class UIFriendSuperation : MonoBehaviour
{
	public UILabel m_lScore;
	public UITexture m_tFace;
	private Vector3 m_v3OriginalPos;
	private Vector3 m_v3HiddenPos;
	private UISprite m_sWindow;
	private bool m_bVisible = false;
	
	/// <summary>
	/// -1 means no animation is pending. Time.time is never below it, so while idle Update calls
	/// OnTweenCompleted every frame and reapplies the last action's visibility.
	/// </summary>
	private float timeEndAnim = -1.0f;
	private char action;
	private bool animating = false;
	
	public void OnTweenCompleted()
	{
		if(action == 's')
			m_bVisible = true;
		if(action== 'h')
			m_bVisible = false;
		animating = false;
		timeEndAnim = -1.0f;
	}
	
	void Update()
	{
		if(Time.time >= timeEndAnim)
		{
			OnTweenCompleted();
		}
	}

	public void Initialize()
	{
		animating = false;
		
		m_sWindow = gameObject.GetComponent<UISprite>();
		m_v3OriginalPos = m_sWindow.transform.localPosition;
		
		// Shifts the panel by the sprite width plus 25 units, so a width of 200 puts the hidden
		// position 225 units to the right.
		float fHiddenWidth = 20.0f + m_sWindow.width + 5.0f; 
		
		m_v3HiddenPos = m_v3OriginalPos + Vector3.right*fHiddenWidth;
		m_bVisible=false;
	}
	
	public void Show(float time)
	{
		action = 's';
		animating = true;
		TweenPosition.Begin(gameObject,time,m_v3OriginalPos);
		timeEndAnim= Time.time+time;
	}
	
	public void Hide(float time)
	{
		action = 'h';
		animating = true;
		TweenPosition.Begin(gameObject,time,m_v3HiddenPos);
		timeEndAnim= Time.time+time;
	}
	
	public void SetData(int score, Texture2D tex)
	{
		m_lScore.text = LocaleManager.formatNumber(score);
		m_tFace.mainTexture = tex;
	}
	
	 /*********************
   * Set Texture
   **********************/
	public void SetTexture(Texture2D tex)
	{
		m_tFace.mainTexture = tex;	
	}
	
	/*********************
   * Set Score
   **********************/
	public void SetScore(int score)
	{
		m_lScore.text = LocaleManager.formatNumber(score);
	}
	
	public bool GetVisible()
	{
		return m_bVisible;
	}
	public bool GetIsAnimating()
	{
		return animating;
	}
}

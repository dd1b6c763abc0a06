// Stand-in for the Tapjoy plug-in, an ad service: there is no network, so a connect request succeeds,
// a sent event has its content at once, and showing it appears and disappears straight away.
using System;
using System.Collections.Generic;

public enum TapjoyViewType { FULLSCREEN }

public interface ITapjoyEvent
{
	void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);
	void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	void ContentDidAppear(TapjoyEvent tapjoyEvent);
	void ContentDidDisappear(TapjoyEvent tapjoyEvent);
	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest request);
}

public class TapjoyPlugin
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;
	public static event Action videoAdStarted;
	public static event Action videoAdFailed;
	public static event Action videoAdCompleted;
	public static event Action<TapjoyViewType> viewOpened;
	public static event Action<TapjoyViewType> viewClosed;

	public static bool paused;

	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> flags)
	{
		if (connectCallSucceeded != null)
			connectCallSucceeded();
	}

	// No display ads are drawn here.
	public static void GetDisplayAd() { }

	public static void AppPause() { paused = true; }
	public static void AppResume() { paused = false; }
}

public class TapjoyEvent
{
	string name;
	ITapjoyEvent callback;
	bool preload;
	bool contentReady;

	public TapjoyEvent(string eventName, ITapjoyEvent eventCallback)
	{
		name = eventName;
		callback = eventCallback;
	}

	public void EnablePreload(bool enable) { preload = enable; }
	public bool IsContentReady() { return contentReady; }
	public string GetName() { return name; }

	public void Send()
	{
		callback.SendEventSucceeded(this, true);
		if (preload)
		{
			contentReady = true;
			callback.ContentIsReady(this, 0);
		}
	}

	public void Show()
	{
		contentReady = false;
		callback.ContentDidAppear(this);
		callback.ContentDidDisappear(this);
	}
}

public class TapjoyEventRequest
{
	public int type;
	public string identifier;
	public int quantity;
	public bool completed;

	public void EventRequestCompleted() { completed = true; }
}

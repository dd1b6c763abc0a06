/*
 * Drives the pause menu. Reset rebuilds the panel with each active mission's localized description
 * and completion tick, and decides whether to offer the rewarded drink video. The home button
 * swaps the panel for an exit confirmation: YES resets the level and returns to the home state,
 * and NO restores the panel. Every button handler hides or shows the banner and sends a tracking
 * event.
 */
using UnityEngine;

public class UIPause : MonoBehaviour
{
	public GameObject buttonHome;
	public GameObject buttonPlay;
	public GameObject window;
	
	public GameObject[] tick;
	public UILabel[] labelDes;
	
	public GameObject confirmatiomWindow;
	public GameObject goButtonVideo;
	
	
	public void Reset()
	{
		buttonHome.SetActive(true);
    buttonPlay.SetActive(true);
    window.SetActive(true);
    confirmatiomWindow.SetActive(false);

    // tick and labelDes are indexed by mission position, so both arrays need at least as many
    // entries as activeMissions.
    for (int i = 0; i < MissionControl.activeMissions.Length; i++)
    {
      int type = (int)MissionControl.activeMissions[i].type;
      string runtotal = MissionControl.activeMissions[i].oneRun ? "run" : "total";
      int missionNumber = MissionControl.activeMissions[i].number;
      int currentMissionNumber = MissionControl.activeMissions[i].current;
      string aux;
      // A single space in aux means there is no extra term. Any other value is a literal key that
      // is localized before substitution.
      if (MissionControl.activeMissions[i].aux == " ")
      {
        aux = string.Empty;
      }
      else
      {
        aux = LocaleManager.getLiteral(MissionControl.activeMissions[i].aux);
      }

      string text;
      if (MissionControl.activeMissions[i].completed)
      {
        tick[i].SetActive(true);
        text = LocaleManager.getLiteral("MISSION_" + type.ToString() + "_" + runtotal, "n", missionNumber.ToString(), "aux", aux);
      }
      else
      {
        tick[i].SetActive(false);
        // Missions not yet completed get a remaining-count suffix. For example, number 10 and
        // current 3 give 7.
        text = LocaleManager.getLiteral("MISSION_" + type.ToString() + "_" + runtotal, "n", missionNumber.ToString(), "aux", aux) + LocaleManager.getLiteral("r_remaining", "r", (missionNumber - currentMissionNumber).ToString());
      }

      labelDes[i].text = text;
      labelDes[i].AssumeNaturalSize();
      // Resizes the collider to the label's natural size so the touch area matches the new text.
      labelDes[i].GetComponent<BoxCollider>().size = new Vector3(labelDes[i].width, labelDes[i].height, 0f);
    }
    AdsManager.showBanner(false);
		
		// si llevamos 60 segundos sin mostrar video y hay un video disponible, lo muestra, si no, no
		if(! GlobalData.wgen.bTutorial && AdsManager.HasPassedMoreSinceLastVideoDrink(1) && AdVideoManager.isAwardedVideoAvailable())
			goButtonVideo.SetActive(true);
		else
			goButtonVideo.SetActive(false);
	}
	
	public void ButtonResum()
	{
    AdsManager.hideBanner();
		GlobalData.instance.Resum();
    mobileIntegration.trackEvent("InGame Acciones", "Pause", "Acciones-Pause-Continuar");
	}
	
	public void ButtonHome()
	{
    AdsManager.hideBanner();
		buttonHome.SetActive(false);
    buttonPlay.SetActive(false);
    window.SetActive(false);
    confirmatiomWindow.SetActive(true);
    mobileIntegration.trackEvent("InGame Acciones", "Pause", "Acciones-Pause-Home");
	}
	
	public void ButtonExitConfirmationYES()
	{
    AdsManager.hideBanner();
    GlobalData.wgen.ResetLevel();
    GlobalData.ui.SetState(UI.STATE.HOME);
    mobileIntegration.trackEvent("InGame Acciones", "Pause", "Acciones-Pause-SI");
	}
	
	public void ButtonExitConfirmationNO()
	{
    AdsManager.showBanner(false);
		buttonHome.SetActive(true);
    buttonPlay.SetActive(true);
    window.SetActive(true);
    confirmatiomWindow.SetActive(false);
    mobileIntegration.trackEvent("InGame Acciones", "Pause", "Acciones-Pause-NO");
	}
	
	
	
	public void ButtonVideoForFrink()
	{
		mobileIntegration.trackEvent("InGame Acciones", "Pause", "Acciones-Pause-VerVideo");
		mobileIntegration.trackEvent("Objetos Recibidos", "Ver Publicidad", "ObjetosRecibidos-PubliVideo-Pause-EnergyDrink", 400);
		// The view date is set and saved before the video plays, so the wait is counted from the
		// request rather than from the reward.
		AdsManager.dateViewVideoForDrink = System.DateTime.Now;
		
		AdsManager.SaveDateVideoDrink();
		
		AdVideoManager.ShowAwardedVideo(delegate(string name, int n) {
			
			GlobalData.AwardShirt(1);
			GlobalData.ui.uiComon.ShowDrinkAward(1);
			// Reset refreshes the mission texts and checks the video button again against the date
			// just saved.
			Reset();
			GlobalData.ui.uiGame.UpdatePowerGUI(UIPower.TYPE.DRINK);
		});
		
	}
}

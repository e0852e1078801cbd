/*
 * Shows and hides the game's panels and keeps the gold count on screen. The main and level-end
 * panels slide: open puts them at y 0, closed moves them off screen, well above y 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiControl : MonoBehaviour {

	public static UiControl instance;

	public Text goldCountText;

	public GameObject mainPanelAnim, levelEndPanel, levelPanel, topKoruma;
	public GameObject levelLoadingPanel, tutorialPopUp, ipUcuPanel, ipUcuPopUpPanel, marketPanel;

	const float closedY = 2000;

	void Awake(){
		instance = this;
	}

	void Start () {
		goldCountText.text = Items.GoldCount.ToString ();
	}

	public void SetMainPanel(bool open){
		Slide (mainPanelAnim, open);
	}

	public void SetLevelEndPanel(bool open){
		Slide (levelEndPanel, open);
	}

	void Slide(GameObject panel, bool open){
		panel.transform.localPosition = new Vector3 (0, open ? 0 : closedY, 0);
	}

	public void SetLevelLoadingPanel(bool open){
		levelLoadingPanel.SetActive (open);
	}

	public void SetTutorialPopUp(bool open){
		tutorialPopUp.SetActive (open);
	}

	public void SetIpUcuPanel(bool open){
		ipUcuPanel.SetActive (open);
	}

	public void SetIpUcuPopUpPanel(bool open){
		ipUcuPopUpPanel.SetActive (open);
	}

	public void SetMarketPanel(bool open){
		marketPanel.SetActive (open);
	}
}

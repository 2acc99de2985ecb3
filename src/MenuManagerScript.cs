/*
 * Drives the main menu tabs. Each Go method resets every tab button, shows one tab from onglets by
 * a fixed index (0 shop, 1 upgrade, 2 map, 3 challenge, 4 settings), then cross-fades mainAnim to
 * that tab's state. Start opens the challenge panel or the map according to the shared settings
 * flag. It then scrolls the map to the last level unless PosContentMap(int) has already run, and
 * clears the challenge flag. ScrollChange keeps the background image following the scroll
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Mid main.
/// Map, MAin, Shop, UPgrades, settings
/// </summary>
public class MenuManagerScript : MonoBehaviour {

	public Image backgroundMap;
	public RectTransform contentScroll;
	public Animator mainAnim;

	/// <summary>
	/// Tab buttons indexed by position, so the Inspector order must match the indexes used by the
	/// Go methods.
	/// </summary>
	public ButtonMenuScript[] onglets;

	public RectTransform contentShop;
	public ShopCardsScript shopCardsScript;
	public PanelChallengeScript panelChallenge;
	public PanelShopScript panelShop;

	RectTransform rectTransform;
	GameSettingsScript settings;
	/// <summary>
	/// Set by PosContentMap(int) so that Start does not override a position chosen by another
	/// script.
	/// </summary>
	bool dontMove;
	bool priceRefreshed;

	void Awake(){
		rectTransform=backgroundMap.rectTransform;
		settings=GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
	}

	// Use this for initialization
	void Start () {
		if (settings.challenge){
			GoChallenge();
			panelChallenge.Refresh();
		}
		else{
			GoMap();

		}
		// PosContentMap runs before the challenge flag is cleared, so it can still see that flag.
		if (!dontMove){
			PosContentMap();
		}
		// The challenge's return is handled: a level launched later from the map is a normal run.
		settings.challenge = false;
	}
	
	public void ScrollChange (Vector2 pos) {
		// Maps pos.x to a horizontal offset: 0 gives 300, 0.5 gives 0 and 1 gives -300.
		rectTransform.localPosition=new Vector3(pos.x*-600+300,rectTransform.localPosition.y,rectTransform.localPosition.z);
		
	}

	void PosContentMap(){
		int curr=settings.lastLevel;
		// Falls back to the saved "LastLevelLaunch" when no level was recorded or when coming back
		// from a challenge.
		if (curr==0 || settings.challenge){
			curr=PlayerPrefs.GetInt("LastLevelLaunch",0);
		}
		// Each level is 578 units wide: level 1 gives x 0, level 3 gives x -1156.
		contentScroll.localPosition=new Vector3((curr-1)*-578,contentScroll.localPosition.y,contentScroll.localPosition.z);
	}

	public void PosContentMap(int level){
		dontMove=true;
		contentScroll.localPosition=new Vector3((level-1)*-578,contentScroll.localPosition.y,contentScroll.localPosition.z);
	}
	/// <summary>
	/// Menu Animations and Onglets Activations
	/// </summary>
	public void GoShop(){
		ResetOnglets();
		onglets[0].Show();
		mainAnim.CrossFade("shopPos",0.2f);
		shopCardsScript.StopNotif();
		RefreshPrice();
		// Only GoShop hides the shop panel's tab while a promotion is running.
		if (PanelShopScript.promoOn){
			panelShop.HideOnglet();
		}
		
	}
	public void GoShopGems(){
		ResetOnglets();
		onglets[0].Show();
		mainAnim.CrossFade("shopPos",0.2f);
		// Scrolls the shop content to the gems section at y 577 (the gold section is at 1152.41).
		contentShop.localPosition=new Vector3(contentShop.localPosition.x,577,contentShop.localPosition.z);
		shopCardsScript.StopNotif();
		RefreshPrice();
	}
	public void GoShopGold(){
		ResetOnglets();
		onglets[0].Show();
		mainAnim.CrossFade("shopPos",0.2f);
		contentShop.localPosition=new Vector3(contentShop.localPosition.x,1152.41F,contentShop.localPosition.z);
		shopCardsScript.StopNotif();
		RefreshPrice();
	}

	void RefreshPrice(){
		// Only the first call sets the flag; later calls return at once.
		if (priceRefreshed){
			return;
		}
		
		priceRefreshed=true;
	}

	public void GoUpgrade(){
		ResetOnglets();
		onglets[1].Show();
		mainAnim.CrossFade("upgradePos",0.2f);
		
	}

	public void GoMap(){
		ResetOnglets();
		onglets[2].Show();
		mainAnim.CrossFade("mapPos",0.2f);
	}

	public void GoChallenge(){
		ResetOnglets();
		onglets[3].Show();
		mainAnim.CrossFade("challengePos",0.2f);
		
	}

	public void GoSettings(){
		ResetOnglets();
		onglets[4].Show();
		mainAnim.CrossFade("settingsPos",0.2f);
	}

	void ResetOnglets(){
		// Clears every tab first so that only the tab shown next stays active.
		foreach (ButtonMenuScript child in onglets)
		{
			child.Reset();
		}
	}

}

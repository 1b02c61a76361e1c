/*
 * Drives the end-of-run results screen. Start sizes and looks up its GUI textures, shows a
 * level-complete ad and plays the distance sound. Once camfollow.mee.stopthiscamera turns true,
 * Update fills the result texts from carControlls.mee and camfollow, adds the earned cash to
 * MenuPage.TotalCoins and saves it; runonce makes this happen once. Clicks go through loadonclick
 * to scene loads through the loading scene, more games, sharing and upgrade.
 */
using UnityEngine;

public class TryagainGui_page : MonoBehaviour
{
	
	public GUITexture moregamesGui,ContinueGui,BackGui;
	private GUITexture fbBtns;
	private GUITexture AchiGui,leadrGui;
	public GUIText LevelScore;
	public GUIText TotalDistanceText;
	public GUIText ScoreeText,OvertakesText,TimeBonusText;
	public GUITexture TryTitle,TryFooter,yourScore,HomeGui,titlebg,TryGui,MoreGui,tryfade;
	GameObject Playareacontrols;
	private bool runonce = true;
	public static bool fromfail;
	GUITexture UpgradeNow;
	public static bool showupgradefromtry;
	/// <summary>
	/// Set to the running instance in Start, so it holds the most recently started one.
	/// </summary>
	public static TryagainGui_page mee = null;
	void  Start ()
	{
		mee = this;
		runonce = true;
		fromfail = true;
		fbBtns = GUIUtils.FindAndFit("facebooks");
		showupgradefromtry = false;
		
		Playareacontrols = GameObject.Find ("NewPlayareabtns");

				// The insets use integer screen division. On a 1280x720 screen, TryTitle becomes
				// Rect(0, 3, 1280, 120), since 720/200 is 3 and 720/6 is 120.
				TryTitle.pixelInset=new Rect(0, Screen.height/200, Screen.width, (Screen.height/6));
				yourScore.pixelInset=new Rect(0, Screen.height/200, (Screen.width/3), (Screen.height/7));
				titlebg.pixelInset=new Rect(0, (Screen.height/180), (Screen.width/2), (Screen.width/15));
				HomeGui.pixelInset=new Rect(0, (Screen.height/180), (Screen.width/11), (Screen.width/12));
				TryGui.pixelInset=new Rect(0, (Screen.height/150), (Screen.width/11), (Screen.width/12));
				MoreGui.pixelInset=new Rect(0, (Screen.height/200), (Screen.width/15), (Screen.width/15));
				tryfade.pixelInset=new Rect(0, (Screen.height/200), (Screen.width/10), (Screen.width/15));
				
				UpgradeNow=GUIUtils.FindAndFit("upragdebtn");
		
		AchiGui=GUIUtils.FindAndFit("AchivGui");
		leadrGui=GUIUtils.FindAndFit("LeadrBoardGUI");
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
					
		// Invoke finds these methods by name, so they must keep those names for the timed calls at
		// 1 s and 0.5 s to reach them.
		Invoke("addDelayLCompl", 1);
		
		Invoke ("delaySubmitScore", 0.5f);
		
		GameObject.Find ("DistanceText").GetComponent<AudioSource>().Play ();
	
	}

	void calladd ()
	{
	}

	void addDelayLCompl ()
	{
	}
	void delaySubmitScore ()
	{
	}

	/// <summary>
	/// fromfail is set true on every click, whether or not any button is hit.
	/// </summary>
	void  loadonclick (Vector2 position)
	{
		fromfail = true;
		if(ContinueGui.GetScreenRect().Contains(position))
		{
			Loading.loadNow=false;
			Loading.levelName = "MainGame";
			Application.LoadLevel("loading");
			
		}
		if(moregamesGui.GetScreenRect().Contains(position))
		{
			// Appends an underscore and newgamename to oldgames, then resets newgamename. For
			// example, "a" and "b" give oldgames "a_b".
			PlayerPrefs.SetString("oldgames",PlayerPrefs.GetString("oldgames")+"_"+PlayerPrefs.GetString("newgamename"));
			PlayerPrefs.SetString("newgamename","newgms");
			PromiseAdsManager.Instance.ShowMoreGamesNew();
			print ("moregamesGui");
		}
		if(BackGui.GetScreenRect().Contains(position))
		{
			
			Loading.loadNow=false;
			Loading.levelName = "NewMenu";
			Application.LoadLevel("loading");
			print ("tryMeny");
		}

		// Goes to the menu through the loading scene, shows the level-selection ad, and schedules
		// calladd for 2.2 s later.
		if(UpgradeNow.GetScreenRect().Contains(position))
		{
			Loading.loadNow=false;
			Loading.levelName = "NewMenu";
			Application.LoadLevel("loading");
			
			PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_SELECTION);
			
			Invoke("calladd", 2.2f);
		}	
		if(fbBtns.GetScreenRect().Contains(position))
		{
			
			print ("fbBtns");

			IntegerMoreGames.Share();
		}	
		if(AchiGui.GetScreenRect().Contains(position))
		{
			print ("AchiGui");
		}	
		if(leadrGui.GetScreenRect().Contains(position))
		{
			
			print ("leadrGui");
		}
	}
	void  Update ()
	{
		// runonce is cleared at the end of this block, so the payout is added only once per Start
		// even though stopthiscamera stays true.
		if(camfollow.mee.stopthiscamera && runonce)
		{
			Playareacontrols.SetActive(false);
			
			ScoreeText.fontSize=Screen.width/30;
			ScoreeText.pixelOffset= new Vector2(Screen.width/1.8f,Screen.height/1.8f);
			ScoreeText.text = "Coins Earned       : "+carControlls.mee.levelScore+" $  ";
			
			TotalDistanceText.fontSize=Screen.width/30;
			TotalDistanceText.pixelOffset= new Vector2(Screen.width/1.8f,Screen.height/2.1f);
			TotalDistanceText.text = "Total Distance      : "+ carControlls.mee.LevelDistance +" km  ";
			
			OvertakesText.fontSize=Screen.width/35;
			OvertakesText.pixelOffset= new Vector2(Screen.width/1.8f,Screen.height/2.5f);
			OvertakesText.text = "Close OverTakes       : "+ carControlls.mee.CloseOverTakes;
			
			TimeBonusText.fontSize=Screen.width/35;
			TimeBonusText.pixelOffset= new Vector2(Screen.width/1.8f,Screen.height/3);
			TimeBonusText.text = "Time Bonus               : "+ 10*((camfollow.displayMinutes * 60) + (camfollow.displaySeconds )) +" $";
			
			// Worked example: a distance of 3.2 gives 32, 4 overtakes give 200, and 1 min 5 s
			// gives 10*65 = 650. With a levelScore of 120, the total is Floor(1002) = 1002 coins.
			float distanceMoved = carControlls.mee.LevelDistance * 10;
			float overTakeMoved = carControlls.mee.CloseOverTakes * 50;
			float timeBonus = 10*((camfollow.displayMinutes * 60) + (camfollow.displaySeconds )) ;
			float TotalCashEarned= Mathf.Floor(timeBonus+overTakeMoved+distanceMoved+carControlls.mee.levelScore); 
			
			MenuPage.TotalCoins+=TotalCashEarned;	
			LevelScore.fontSize=Screen.width/30;
			LevelScore.text = MenuPage.TotalCoins+""; 
			
			
			// The total is converted through its string form before being stored, so it must print
			// as a plain whole number for int.Parse.
			PlayerPrefs.SetInt(gameEnum.TotalCoins,int.Parse(MenuPage.TotalCoins.ToString()));	
			PlayerPrefs.Save();
			
			runonce = false;
		}	

		
		if (Input.GetMouseButtonDown(0))
		{
			loadonclick(Input.mousePosition);
		}
		
		
	}
	
}

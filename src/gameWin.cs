/*
 * Shows the level-complete screen: it scores the finished level by its elapsed time and collected
 * goods, saves the running total and the unlock progress, and animates the result panel and
 * buttons into view. Start calls showRating first, because the saved score, the star tween it
 * picks and the labels drawn by OnGUI all read the values that showRating sets. Update turns each
 * left click into button handling in MovementControl and keeps the Google button showing the
 * signed-in texture once GSConfig.isSignG is true. Static fields let other scripts read this
 * level's score and completion state.
 */
using UnityEngine;
using System;
using SA;
using System.Linq;
public class gameWin : MonoBehaviour
{
	
	/// <summary>
	/// Stretched to the full screen size in pixels, unlike the other textures, which keep their own
	/// size scaled through menu.scaledRect.
	/// </summary>
	private GUITexture main_bg;
	private GUITexture fbShareButton;
	private GUITexture fbSideLines;
	private GUITexture background;
	GUITexture rateUs;
	GUITexture lboard;
	private GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture star1, star2, star3;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	 GUITexture lcbox;
	int nextlevel;
	/// <summary>
	/// Exactly one of the three star flags is set by showRating, and Start moves only the matching
	/// star.
	/// </summary>
	bool draw2Stars = false;
	bool draw3Stars = false;
	bool draw1Stars = false;
	float _totalSecs;
	/// <summary>
	/// Static, so other scripts can read the last level's base score, completion flag and next
	/// level number after this screen sets them.
	/// </summary>
	public static  int levelscore;
	public static  bool levelcomplete;
	public static int  unlocklevel;
	public static int maxunlocked;
	int goodsscore;
	int timebonus;
	int Score;
	bool scoreDelay;
	public Font scoreFont;
	bool rateUsclicked=false;
	bool mgamesclicked=false;
	/// <summary>
	/// Targets are in viewport space, where 0 to 1 covers the screen; a y of -1 or 3 places an
	/// element outside the view before it moves in.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.3f, 0.76f, 1f);
	private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1f);
	private Vector3 _mgamespos = new Vector3(0.62f, 0.22f, 1f);
	private Vector3 _homepos = new Vector3(0.62f, 0.36f, 1f);
	private Vector3 _retrypos = new Vector3(0.62f, 0.5f, 1f);
	private Vector3 _fbpos = new Vector3(0.36f, 0.1f, 1f);
	private Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.2f, 1f);
	private Vector3 _lvltxtpos = new Vector3(0.2f, 0.55f, 1f);
	private Vector3 _lboardpos = new Vector3(0.15f, 0.15f, 1f);
	private Vector3 _googlepos = new Vector3(0.05f, 0.25f, 1f);
	private Vector3 _achpos = new Vector3(0.05f, 0.15f, 1f);
	private Vector3 _ratepos = new Vector3(0.7f, 0.05f, 1f);
	private Vector3 _star1pos = new Vector3(0.2f, 0.5f, 1f);
	private Vector3 _star2pos = new Vector3(0.2f, 0.5f, 1f);
	private Vector3 _star3pos = new Vector3(0.2f, 0.5f, 1f);
	private Vector3 _initwinpos = new Vector3(0.15f, 3f, 1f);
	private Vector3 _initratepos = new Vector3(0.7f, -1f, 1f);
	private Vector3 _inithomepos = new Vector3(0.23f, -1f, 1f);
	private Vector3 _initmgpos = new Vector3(0.66f, -1f, 1f);
	private Vector3 _initreplaypos = new Vector3(0.47f, -1f, 1f);
	private Vector3 _initgpos = new Vector3(0.05f, -1f, 2f);
	private Vector3 _initlboardpos = new Vector3(0.07f, -1f, 1f);
	private Vector3 _initachpos = new Vector3(0.15f, -1f, 1f);
	private Vector3 _inititlepos = new Vector3(-0.2f, 0.55f, 1f);
	private Vector3 _lvlcomplBoardpos = new Vector3(0.16f, 0.235f, 1f);
	private Vector3 _shareonfbPos = new Vector3(0.215f, 0.045f, 1f);
	private Vector3 _fbSideLinePos = new Vector3(0.193f, 0.14f, 1f);

	GUIStyle textStyle = new GUIStyle();
	


	// Use this for initialization
	void Start () {
		
		fbShareButton = GameObject.Find("fbshare").guiTexture;
		fbShareButton.pixelInset = menu.scaledRect(0f, 0f, fbShareButton.gameObject.guiTexture.pixelInset.width, fbShareButton.gameObject.guiTexture.pixelInset.height);
		levelcomplete = true;
		// currentlevel is 1-based, so finishing level 3 gives unlocklevel 4.
		nextlevel = JControlledCar.currentlevel;//level that just completed
		unlocklevel = nextlevel;//then increase
		unlocklevel ++;
		showRating ();
		
		//score code starts
		PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score) + levelscore + timebonus + goodsscore);
		// Only raises the stored unlock count, so replaying an earlier level never lowers it.
		if (unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
		}
		//score code ends
		main_bg = GameObject.Find("MainBG").guiTexture;
		main_bg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		//background gui------
		fbSideLines = GameObject.Find("fbSideLines").guiTexture;
		fbSideLines.pixelInset = menu.scaledRect(0f, 0f, fbSideLines.gameObject.guiTexture.pixelInset.width, fbSideLines.gameObject.guiTexture.pixelInset.height);

		background= GameObject.Find("BG").guiTexture;
		background.pixelInset = menu.scaledRect(0f, 0f, background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);

		rateUs= GameObject.Find("rateUs").guiTexture;
		rateUs.transform.position =_initratepos;	
		// Must run before the next line, which divides the screen width by the guiControl.ydashval
		// and guiControl.zval fields this call sets.
		guiControl.buttoncalculations(rateUs.gameObject.guiTexture.pixelInset.width, rateUs.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		rateUs.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = menu.scaledRect(0f, 0f, title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height);

		lcbox = GameObject.Find("lcbox").guiTexture;
		lcbox.pixelInset = menu.scaledRect(0f, 0f, lcbox.gameObject.guiTexture.pixelInset.width, lcbox.gameObject.guiTexture.pixelInset.height);

		home = GameObject.Find("home").guiTexture;
		home.pixelInset = menu.scaledRect(0f, 0f, home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);

		mgames = GameObject.Find("mgames").guiTexture;
		mgames.pixelInset = menu.scaledRect(0f, 0f, mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height);

		retry = GameObject.Find("retry").guiTexture;
		retry.pixelInset = menu.scaledRect(0f, 0f, retry.gameObject.guiTexture.pixelInset.width, retry.gameObject.guiTexture.pixelInset.height);

		google = GameObject.Find("google").guiTexture;
		// Placed at its off-screen start so the later tween slides it up into view.
		google.transform.position =_initgpos;	
		google.pixelInset = new Rect(0f, 0f,Screen.width/5, Screen.width/20);

		star1 = GameObject.Find("1star").guiTexture;
		star1.pixelInset = new Rect(0f, 0f, Screen.width /  2.5f, Screen.height/ 5);

		star2 = GameObject.Find("2star").guiTexture;
		star2.pixelInset = new Rect(0f, 0f, Screen.width /  2.5f, Screen.height/ 5);

		star3 = GameObject.Find("3star").guiTexture;
		star3.pixelInset = new Rect(0f, 0f, Screen.width /  2.5f, Screen.height/ 5);

		// Background and title appear first; the buttons wait one second so they arrive after the
		// panel.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 0.5,"delay",0, "easetype","easeincubic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlePos.x, "y", _titlePos.y, "z", _titlePos.z, "time", 1, "delay", 0.3));
		iTween.MoveTo(lcbox.gameObject, iTween.Hash("z", _lvlcomplBoardpos.z, "x", _lvlcomplBoardpos.x, "y", _lvlcomplBoardpos.y, "time", .5, "delay",0.1, "easetype", "easeOutQuint"));
	
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "z", _homepos.z, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x", _retrypos.x, "y", _retrypos.y, "z", _retrypos.z, "time", .75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y, "z", _mgamespos.z, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(fbShareButton.gameObject, iTween.Hash("z", _shareonfbPos.z, "x", _shareonfbPos.x, "y", _shareonfbPos.y, "time", .5, "delay",1, "easetype", "easeOutQuint"));
		iTween.MoveTo(fbSideLines.gameObject, iTween.Hash("z", _fbSideLinePos.z, "x", _fbSideLinePos.x, "y", _fbSideLinePos.y, "time", .5, "delay", 1, "easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlepos.x, "y", _googlepos.y, "z", _googlepos.z, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(rateUs.gameObject, iTween.Hash("x", _ratepos.x, "y", _ratepos.y, "z", _ratepos.z, "time", .5, "delay", 1, "easetype", "easeOutQuint"));

		if(draw1Stars)
		{
		
			// Only y is tweened, so the star keeps the x and z it had in the scene.
			iTween.MoveTo(star1.gameObject, iTween.Hash("y", _star1pos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		}
		else if(draw2Stars)
		{
	
			iTween.MoveTo(star2.gameObject, iTween.Hash("y", _star2pos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		}
		else if(draw3Stars){
		
			iTween.MoveTo (star3.gameObject, iTween.Hash("y", _star3pos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		}
		//l board code starts
		PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt(gameEnum.Score));//submitting hi score
		GSConfig.checkAchievments();
		//l board code ends
		Invoke("callingadd",1.8f);


	}

	private void callingadd(){
		// Passes the level-complete page id to gameConfigs.mee.runActions.
		gameConfigs.mee.runActions ( gameConfigs.LEVELCOMPLETE_page);
	}
	
	void  checklogin(){
	
		if(GSConfig.isSignG){
			// Called every frame from Update, so the button switches to GsignedIn in the first
			// frame after GSConfig.isSignG becomes true.
			google.guiTexture.texture  = GsignedIn;
		}
	
	}
	void  OnDisable  (){
		
	}

	// Update is called once per frame
	void Update () {
		checklogin ();
		if (Input.GetMouseButtonDown(0))
		{
			// Clicks are ignored while WebViewTest.ismoreGamesShowing is true, so buttons under
			// that view cannot fire.
			if(!WebViewTest.ismoreGamesShowing)
			MovementControl(Input.mousePosition);
		}
		float delayscore =2f;
		delayscore -=Time.time;
		if(delayscore<=0.0f){
			scoreDelay = true;
			delayscore=2f;
		}
	
	}

	void showRating()
	{
		print("On ShowRating Fun");
		
		// The absolute value is taken so a negative timer still rates correctly. For example, 45
		// seconds falls in the 30 to 120 range: two stars, 200 level score and 200 time bonus.
		_totalSecs = Math.Abs(JControlledCar.timeseconds); 
		print("time"+_totalSecs);
		
		// Each collected good is worth 100, so 2 goods give 200; with the 45-second case above,
		// the saved total rises by 600.
		goodsscore = selectlevel.goodscount * 100;
		// Both ends are inclusive, so exactly 30 or 120 seconds earns two stars, not three or one.
		if(_totalSecs >= 30 && _totalSecs <= 120)
		{
			draw2Stars =true;
			levelscore = 200;
			timebonus = 200;
		}
		else if(_totalSecs > 120 )
		{
			draw1Stars = true;
			timebonus = 100;
			levelscore = 100;
		}
		else if (_totalSecs < 30)
		{
			print("GREAT.....SHOW 5 STARS");
			draw3Stars = true;
			levelscore = 500;
			timebonus = 500;
		}
	}
	
	void OnGUI(){
		
		// Called before any label so the fixed pixel rectangles below are drawn under the GUI
		// scale that selectlevel.setGUIScale sets.
		selectlevel.setGUIScale ();	
		textStyle.fontSize = 35;
		textStyle.normal.textColor = Color.white;
		textStyle.fontStyle= FontStyle.Bold;
		textStyle.font = scoreFont;
		GUI.Label(new Rect(280f , 290 , 200f, 100f), "Level Score",textStyle);
		GUI.Label(new Rect(280f , 355 , 200f, 100f), "Time Bonus",textStyle);
		GUI.Label(new Rect(280f , 420, 200f, 100f), "Goods Bonus",textStyle);
		GUI.Label(new Rect(280f , 490, 200f, 100f), "Score",textStyle);
		GUI.Label(new Rect(510f , 290 , 200f, 100f), ": "+ levelscore.ToString() ,textStyle);
		GUI.Label(new Rect(510f , 355 , 200f, 100f), ": "+ timebonus.ToString(),textStyle);
		GUI.Label(new Rect(510f , 420 , 200f, 100f), ": "+ goodsscore.ToString(),textStyle);
		// Shows the stored running total, not the sum of the three lines above.
		GUI.Label(new Rect(510f , 490 , 200f, 100f), ": "+ PlayerPrefs.GetInt(gameEnum.Score).ToString(),textStyle);
	}
	
	void authenticationSucceededEvent(string param)
	{
		Debug.Log("authenticationSucceededEvent: " + param);
		// Sets the flag as well as the texture, so later frames and other screens that read
		// GSConfig.isSignG also see the sign-in.
		google.guiTexture.texture  = GsignedIn;
		GSConfig.isSignG = true;
		checklogin();
	}
	
	//button TOUCH/CLICKS handling
	private void MovementControl(Vector2 position)
	{
		// Input.mousePosition and GetScreenRect are both in screen pixels. Each button is tested
		// on its own, not with else-if, so one click inside overlapping rectangles would trigger
		// each of them.
		if(home.GetScreenRect().Contains(position))
		{

			GameObject.Find("ButtonclickSound").audio.Play ();	

			Application.LoadLevel("menu");
		}
		if(retry.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play ();	
			
			// Resets the goods count for the replayed level; maxgoods is 0-based, so level 3 reads
			// index 2.
			selectlevel.goodscount=selectlevel.maxgoods[JControlledCar.currentlevel-1];
			// Retrying level 3 sets the name to LEVEL3, which the Loading scene reads.
			Loading.levelName="LEVEL"+JControlledCar.currentlevel;
			Application.LoadLevel("Loading");

		}
		if(mgames.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play ();	
			
			gameConfigs.moreGames();
		}
		
		if(rateUs.GetScreenRect().Contains(position))
		{
		
			// The store page opens at most once per visit to this screen; the flag resets only
			// when the scene reloads.
			if(!rateUsclicked){
				Application.OpenURL ("market://details?id=com.example.bombtransport3d");
			
				rateUsclicked=true;
			}

		}
		
		if(fbShareButton.GetScreenRect().Contains(position))
		{
			// Unlike the rating button, sharing has no guard and runs on every click.
			GameConfigs2015.shareNew();
		}

	}	
}

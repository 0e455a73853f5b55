using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Runs the level-complete screen. Start awards a medal from the finish time, adds this level's
/// points to the saved total, raises the saved unlocked-level count, reports to Google Play Games
/// and tweens the screen elements into place. Update and OnGUI then handle taps and draw the score
/// rows.
/// </summary>
public class Levelcomplete : MonoBehaviour 
{
	public int p;
	public int q;
	public int r;
	public int s;
	public int t;
	public int u;
	public int v;
	public int w;
	public int x;
	public int y;
	public int z;
	public int c;
	public int d;
	public int e;
	public int f;
	public int g;
	public int h;
	public int a;
	private GUITexture main_bg, fbShareButton,fbSideLines, background, rateUs, lboard, google, achiev, home, retry, lcbox, next, title, mgames,fb;
	private GUITexture bronze,silver,gold;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	private int nextlevel;
	private bool draw2Stars;
	private bool draw3Stars;
	private bool draw1Stars;
	/// <summary>
	/// Set in showRating to the absolute value of JControlledCar.timeseconds, so a negative timer
	/// value still lands in a medal tier.
	/// </summary>
	private float _totalSecs = 0; //will be the time it took to reach the end of the course
	/// <summary>
	/// goodsscore is the collected goods count times 100, set in showRating.
	/// </summary>
	private int Score, goodsscore;
	/// <summary>
	/// Static and set by showRating to 100, 200 or 500 according to the medal tier.
	/// </summary>
	public static int levelscore;
	/// <summary>
	/// Equals levelscore in every tier, so the level's points are effectively doubled.
	/// </summary>
	private int timebonus;
	public string medalname;
	
	public static bool levelcomplete;
	public static int unlocklevel, maxunlocked;
	/// <summary>
	/// dispscore stays false until delayforscoredisplay finishes its two-second wait, and OnGUI
	/// draws no score rows before then.
	/// </summary>
	private bool scoreDelay, dispscore;
	
	public int b;				
	
	//vector3
	Vector3 _backgroundpos = new Vector3(-0.03f, 0f, 0f);
	/// <summary>
	/// Tween targets in viewport coordinates, where 0 to 1 spans the screen. The bronze, silver and
	/// gold targets are identical because only one medal is ever moved.
	/// </summary>
	Vector3 _titlePos=new Vector3(0.27f,0.78f,1.0f);
	Vector3 _lvlconboxpos=new Vector3(0.01f,0.079f,1.0f);
	Vector3 _shareonfbPos=new Vector3(0.5f,0.19f,1.0f);
	Vector3 _fbSideLinePos=new Vector3(0.193f,0.14f,1.0f);
	Vector3 _nextpos=new Vector3(0.41f,0.03f,1f);
	Vector3 _retrypos = new Vector3(0.14f,0.03f,1f);
	Vector3 _mgamespos = new Vector3(0.68f,0.03f,1f);	
	Vector3 _homepos = new Vector3(0.06f,0.08f,1f);
	Vector3 _fbpos = new Vector3(0.35f, 0.1f,1f);
	Vector3 _lvlcomplBoardpos = new Vector3(0.195f,0.235f,0f);
	Vector3 _lvltxtpos = new Vector3(0.06f,0.68f,1f);
	Vector3 _lboardpos = new Vector3(0.79f, 0.07f,1f);
	Vector3 _googlepos = new Vector3(0.03f,0.25f, 2f);
	Vector3 _achpos = new Vector3(0.66f,0.07f, 1f);
	Vector3 _ratepos = new Vector3(0.2f,0.50f, 1f);
	Vector3 _bronzepos = new Vector3(0.6f,0.48f,1f);
	Vector3 _silverpos = new Vector3(0.6f, 0.48f,1f);
	Vector3 _goldpos = new Vector3(0.6f,0.48f,1f);
	public Font scoreFont;
	bool rateUsclicked, mgamesclicked;
	
	GUIStyle textStyle = new GUIStyle();
	
	// Use this for initialization
	void Start () 
	{
		fbShareButton = GameObject.Find("fbshare").guiTexture;
		// Each element keeps its authored inset size, passed through menu.scaledRect so it scales
		// with the screen.
		fbShareButton.pixelInset = menu.scaledRect(0, 0,fbShareButton.gameObject.guiTexture.pixelInset.width, fbShareButton.gameObject.guiTexture.pixelInset.height) ; 
		
		levelcomplete = true;
		
		// Levels are 1-based. Finishing level 3 gives nextlevel 3 and unlocklevel 4.
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel++;
		
		// Must run before the next line, because it sets levelscore, timebonus and goodsscore.
		// Example: a 45 s finish with 2 goods adds 200 + 200 + 200 = 600 to the stored score.
		showRating ();
		PlayerPrefs.SetInt (gameEnum.Score, PlayerPrefs.GetInt (gameEnum.Score) + levelscore + timebonus+goodsscore);
		// Only raises the stored count, so replaying an earlier level never locks later ones.
		if (unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)) {
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
		}
		
		main_bg = GameObject.Find("MainBG").guiTexture;
		// The main background is stretched to the full screen in pixels rather than scaled like
		// the other elements.
		main_bg.pixelInset = new Rect(0f,0f, Screen.width, Screen.height) ;
		background = GameObject.Find("BG").guiTexture;
		background.pixelInset = menu.scaledRect(0, 0,background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height) ; 
		lcbox = GameObject.Find("lcbox").guiTexture;
		lcbox.pixelInset = menu.scaledRect(0, 0,lcbox.gameObject.guiTexture.pixelInset.width, lcbox.gameObject.guiTexture.pixelInset.height) ; 
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = menu.scaledRect(0, 0,title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height) ; 
		next = GameObject.Find("nextlevel").guiTexture;
		next.pixelInset = menu.scaledRect(0, 0,next.gameObject.guiTexture.pixelInset.width, next.gameObject.guiTexture.pixelInset.height) ; 
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = menu.scaledRect(0, 0,home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height) ; 
		mgames = GameObject.Find("mgames").guiTexture;
		mgames.pixelInset = menu.scaledRect(0, 0,mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height) ; 

		retry = GameObject.Find("retry").guiTexture;
		retry.pixelInset = menu.scaledRect(0, 0,retry.gameObject.guiTexture.pixelInset.width, retry.gameObject.guiTexture.pixelInset.height) ; 
		fb = GameObject.Find("fb").guiTexture;
		fb.pixelInset = menu.scaledRect(0, 0,fb.gameObject.guiTexture.pixelInset.width, fb.gameObject.guiTexture.pixelInset.height) ; 
		
		google = GameObject.Find("google").guiTexture;
		// The next line reads guiControl.ydashval and guiControl.zval after this call, using a
		// 1280x480 reference. Both width and height divide Screen.width, so the medal and button
		// sizes follow screen width only.
		guiControl.buttoncalculations(google.gameObject.guiTexture.pixelInset.width, google.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		google.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		bronze = GameObject.Find("medalbronze").guiTexture;
		guiControl.buttoncalculations(bronze.gameObject.guiTexture.pixelInset.width, bronze.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		bronze.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		silver = GameObject.Find("medalsilver").guiTexture;
		guiControl.buttoncalculations(silver.gameObject.guiTexture.pixelInset.width, silver.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		silver.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		gold = GameObject.Find("medalgold").guiTexture;
		guiControl.buttoncalculations(gold.gameObject.guiTexture.pixelInset.width, gold.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		gold.pixelInset = new Rect(0f, 0f, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		// The title moves at once and the board and share button after 0.3 s. The navigation
		// buttons follow after a 1 s delay, so the board arrives first.
		iTween.MoveTo( title.gameObject, iTween.Hash( "x", _titlePos.x, "y", _titlePos.y,"z", _titlePos.z, "time", 1, "delay", 0 ) );
		iTween.MoveTo(home.gameObject, iTween.Hash("z",_homepos.z,"x",_homepos.x,"y",_homepos.y,"time", 0.75, "delay",1, "easetype", "easeOutQuint" ));
		iTween.MoveTo(retry.gameObject, iTween.Hash("z",_retrypos.z,"x",_retrypos.x,"y",_retrypos.y,"time", 0.75, "delay",1,  "easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("z",_mgamespos.z,"x",_mgamespos.x,"y",_mgamespos.y, "time", 1, "delay",1,  "easetype", "easeOutQuint"));
		iTween.MoveTo(next.gameObject, iTween.Hash("z",_nextpos.z,"x",_nextpos.x,"y",_nextpos.y,"time", 1, "delay",1,  "easetype", "easeOutQuint"));
		
		// These two tweens omit z, so their draw depth stays as authored.
		iTween.MoveTo(fb.gameObject, iTween.Hash("x",_fbpos.x,"y",_fbpos.y, "time",0.5, "delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(lcbox.gameObject, iTween.Hash("z",_lvlcomplBoardpos.z,"x",_lvlcomplBoardpos.x,"y",_lvlcomplBoardpos.y, "time",0.5, "delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlepos.x, "y", _googlepos.y, "time", 0.5, "delay",1 ,"easetype", "easeOutQuint"));
	    iTween.MoveTo( fbShareButton.gameObject, iTween.Hash("z", _shareonfbPos.z,"x", _shareonfbPos.x, "y", _shareonfbPos.y, "time",0.5, "delay",0.3,"easetype", "easeOutQuint"));
	   
	    // showRating sets exactly one flag for any non-NaN time, so only one medal slides into
	    // view. The others stay at their scene positions.
	    if (draw1Stars) {
	      iTween.MoveTo(   bronze.gameObject, iTween.Hash("x", _bronzepos.x, "y", _bronzepos.y,"time",0.5,  "delay",1, "easetype", "easeOutQuint"));
		}else if (draw2Stars) {
	   	  iTween.MoveTo(   silver.gameObject, iTween.Hash("x", _silverpos.x, "y", _silverpos.y,"time",0.5,  "delay",1,"easetype", "easeOutQuint"));
		}
		else if (draw3Stars) {
	      iTween.MoveTo(   gold.gameObject, iTween.Hash("x", _goldpos.x, "y", _goldpos.y,"time",0.5,  "delay",1,"easetype", "easeOutQuint"));
		}	    
	   
	    // Finishing levels 1 to 10 (unlocklevel 2 to 11) unlocks ACH_1 to ACH_10. Any other level
	    // unlocks nothing here.
	    if(unlocklevel == 2){
			PlayGameServices.unlockAchievement(GSConfig.ACH_1, true);
		}else if(unlocklevel==3){
			PlayGameServices.unlockAchievement(GSConfig.ACH_2, true);
		}else if(unlocklevel==4){
			PlayGameServices.unlockAchievement(GSConfig.ACH_3, true);
		}else if(unlocklevel==5){
			PlayGameServices.unlockAchievement(GSConfig.ACH_4, true);
		}else if(unlocklevel==6){
			PlayGameServices.unlockAchievement(GSConfig.ACH_5, true);
		}else if(unlocklevel==7){
			PlayGameServices.unlockAchievement(GSConfig.ACH_6, true);
		}else if(unlocklevel==8){
			PlayGameServices.unlockAchievement(GSConfig.ACH_7, true);
		}else if(unlocklevel==9){
			PlayGameServices.unlockAchievement(GSConfig.ACH_8, true);
		}else if(unlocklevel==10){
			PlayGameServices.unlockAchievement(GSConfig.ACH_9, true);
		}else if(unlocklevel==11){
			PlayGameServices.unlockAchievement(GSConfig.ACH_10, true);
		}
		
		 GSConfig.checkAchievments();
		
		// google play games leaderboard
		PlayGameServices.submitScore (GSConfig.LB_1, PlayerPrefs.GetInt (gameEnum.Score));
		StartCoroutine(levelcompleteadd());
		
		}
	
	void callingadd(){
	}
	
	/// <summary>
	/// Waits two seconds after the screen opens, then runs the actions registered for the
	/// level-complete page.
	/// </summary>
	IEnumerator levelcompleteadd(){
		 yield return new WaitForSeconds(2.0f); 
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);					
		
	}
		
	
	/// <summary>
	/// Polled every frame from Update, so the sign-in icon changes as soon as GSConfig.isSignG
	/// becomes true.
	/// </summary>
	void checklogin()
	{
		if(GSConfig.isSignG){
			google.guiTexture.texture = GsignedIn;
		}
	}
	
	
	void OnDisable ()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{	checklogin();
		// Taps are ignored while the more-games web view is showing.
		if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
		{
			MovementControl(Input.mousePosition);
		}
		//2 sec delay for score display
		float t = 2f;
		// decrement timer
	    t -= Time.time;
		if( t <= 0 )
		{
			scoreDelay = true;
			t = 2.0f;
		}
		
	}
	
	/// <summary>
	/// Tiers: under 30 s gives Gold with 500/500; 30 to 120 s inclusive gives Silver with 200/200;
	/// over 120 s gives Bronze with 100/100. Example: exactly 30.0 s is Silver, and 120.5 s is
	/// Bronze.
	/// </summary>
	void showRating()
	{
		#region rating
		_totalSecs = Math.Abs(JControlledCar.timeseconds);//time taken to complete
		
		print("min 1 obj there=="+selectlevel.goodscount+"=bonus X 100=");
		
		// Example: 3 goods collected gives 300.
		goodsscore = selectlevel.goodscount*100;
		
		if (_totalSecs >= 30 && _totalSecs <= 120)
		{//2 stars
			draw2Stars = true;
		levelscore = 200;
		timebonus = 200;
		medalname = "Silver";
		
		}
		else if (_totalSecs > 120)
		{//1 stars
			draw1Stars = true;
		medalname = "Bronze";
		levelscore = 100;
		timebonus = 100;
		}
		else if (_totalSecs < 30)
		{print("GREAT.....SHOW 5 STARS");
			draw3Stars = true;
		medalname = "Gold";
		levelscore = 500;
		timebonus = 500;
		}
		#endregion
		
	}
	
	IEnumerator delayforscoredisplay()
	{
		yield return new WaitForSeconds (2.0f); 
		
	dispscore = true;//delaying displaying scores, row by row
	}
	/// <summary>
	/// Labels use fixed pixel rectangles and are drawn after selectlevel.setGUIScale is called.
	/// </summary>
	void OnGUI()
	{
		selectlevel.setGUIScale();
		
		textStyle.fontSize = 40;//set larger font
		textStyle.fontStyle = FontStyle.Bold;
		textStyle.normal.textColor = Color.white;//set color
		textStyle.font = scoreFont;
		
		StartCoroutine( delayforscoredisplay());
		
		if (dispscore) {
			textStyle.fontSize = 40;  
			GUI.Label (new Rect (430, 270,200,100), "Level Score     :", textStyle); 
			GUI.Label (new Rect (430, 335,200,100), "Time Bonus    :", textStyle); 
			GUI.Label (new Rect (430,400, 200, 100), "Goods Bonus :", textStyle); 
			GUI.Label (new Rect (430, 465,200,100), "Total Score      :", textStyle); 
			textStyle.fontSize = 40;   
			// Leading spaces push the values right of the captions that share this row.
			GUI.Label (new Rect (550, 270,200, 100), "                  " + levelscore.ToString(), textStyle); 
			GUI.Label (new Rect (550, 335,200, 100), "                  " + timebonus.ToString(), textStyle); 
			GUI.Label (new Rect (550, 400,200, 100), "                  " + goodsscore.ToString(), textStyle); 
			// Shows the saved running total across all levels, not this level's sum.
			GUI.Label (new Rect (550, 465,200, 100), "                  " + PlayerPrefs.GetInt (gameEnum.Score).ToString(), textStyle);
			textStyle.fontSize = Screen.width / 30;
		}
	}

	/// <summary>
	/// Marks the player as signed in and swaps the Google icon to the signed-in texture.
	/// </summary>
	void authenticationSucceededEvent (string param) {
		Debug.Log ("authenticationSucceededEvent: " + param);
		google.guiTexture.texture = GsignedIn;
		GSConfig.isSignG = true;
		 
	}
	/// <summary>
	/// Each button's screen rectangle is tested separately, so a point inside overlapping
	/// rectangles triggers every matching action.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position) && !WebViewTest.ismoreGamesShowing)
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		if(retry.GetScreenRect().Contains(position) && !WebViewTest.ismoreGamesShowing)
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			
			// Per-level arrays are indexed by level minus one. Retry restores the goods count and
			// time limit for the current level before reloading it through the Loading scene.
			selectlevel.goodscount = selectlevel.maxgoods[selectlevel.kkcurrentlevel-1];
			selectlevel.kkmaxtime = selectlevel.kkmaxtimearr[selectlevel.kkcurrentlevel-1];
			
			Loading.levelName = "LEVEL" + JControlledCar.currentlevel;//loading the level
			Application.LoadLevel("Loading");
		}
		if(next.GetScreenRect().Contains(position) && !WebViewTest.ismoreGamesShowing)
		{
	 
			GameObject.Find("ButtonclickSound").audio.Play();
			// Moves to the following level. From level 3, index 3 holds level 4's goods and time
			// limit. It then goes through TruckSelection instead of loading the level directly.
			nextlevel++;
			print(JControlledCar.currentlevel+"::===LEVELCOMPLETE"+nextlevel);
			
			selectlevel.goodscount = selectlevel.maxgoods[nextlevel-1];
			selectlevel.kkmaxtime = selectlevel.kkmaxtimearr[nextlevel-1];
			
			Loading.levelName = "LEVEL" + nextlevel;
			selectlevel.kkcurrentlevel = nextlevel;
			selectlevel.kklevelname = Loading.levelName;
			Application.LoadLevel("TruckSelection");
		}
		// Unlike the buttons above, this test has no web-view check of its own and relies on the
		// gate in Update.
		if(mgames.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			gameConfigs.moreGames();
		}
		
		//share on facebook
		if(fbShareButton.GetScreenRect().Contains(position))
		{
			print("done");
			GameConfigs2015.shareNew();
		}
	}
}

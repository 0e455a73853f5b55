/*
 * Drives the level-failed screen. On start it records the level being played, sizes the backdrop
 * and four GUITextures, and tweens the title and buttons into place with staggered delays. Two
 * seconds after start, a coroutine runs the page's configured actions. Each frame, a fresh left
 * click is ignored if the more-games view is open; otherwise it is hit-tested against the home,
 * retry and more-games textures. Home loads the menu, retry restores the level's goods count and
 * time limit and then reloads that level through the Loading scene, and more-games calls
 * gameConfigs.moreGames.
 */
using UnityEngine;
using System.Collections;

public class levelfail : MonoBehaviour 
{

	GUITexture main_bg;
	GUITexture background;
	GUITexture brsh;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lcbox;
	GUITexture failedtext;
	GUITexture glassbreak;

	/// <summary>
	/// Viewport targets for the tweens in Start: x and y are fractions of the screen, and z sets
	/// the GUITexture draw order.
	/// </summary>
	Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
	Vector3 _homepos = new Vector3(0.36f, 0.51f, 1);
	Vector3 _retrypos = new Vector3(0.36f, 0.23f, 1);
	Vector3 _mgamespos = new Vector3(0.36f, 0.37f, 1);
	Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);
	Vector3 _titlepos = new Vector3(0.38f, 0.75f, 1);
	Vector3 failedpos = new Vector3(0.31f, 0.5f, 2);
	Vector3 gbreakpos = new Vector3(0.24f, 0.25f, 1.5f);
	/// <summary>
	/// Level number captured in Start so that retry rebuilds the scene name; for example, 3 gives
	/// "LEVEL3".
	/// </summary>
	int reloadlevel;
	bool mgamesclicked;

	void Start () 
	{
		reloadlevel=JControlledCar.currentlevel;
		//other textures
		main_bg = GameObject.Find ("MainBG").guiTexture;
		// The backdrop is stretched to the real screen size instead of being scaled from its
		// authored size.
		main_bg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		
		background = GameObject.Find ("BG").guiTexture;
		// scaledRect maps the authored inset from the 1280x800 reference; for example, 400x200 on
		// a 640x400 screen becomes 200x100.
		background.pixelInset = menu.scaledRect(0,0,background.gameObject.guiTexture.pixelInset.width,background.gameObject.guiTexture.pixelInset.height);
		
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = menu.scaledRect(0,0,title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height);
		
		home = GameObject.Find ("home").guiTexture;
		home.pixelInset = menu.scaledRect(0,0,home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height);
		
		retry = GameObject.Find ("replay").guiTexture;
		retry.pixelInset = menu.scaledRect(0,0,retry.gameObject.guiTexture.pixelInset.width,retry.gameObject.guiTexture.pixelInset.height);
		
		mgames = GameObject.Find ("mgames").guiTexture;
		mgames.pixelInset = menu.scaledRect(0,0,mgames.gameObject.guiTexture.pixelInset.width,mgames.gameObject.guiTexture.pixelInset.height);
		
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1,"time", 0.5,"delay", 0,"easetype","easeincubic"));		
		// The title starts moving at 0.1 s, and the buttons wait 1 s so they arrive after it; each
		// move lasts 0.75 s.
		iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlepos.x, "y", _titlepos.y, "z", _titlepos.z,"time", 0.75,"delay", 0.1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "z", _homepos.z,"time", 0.75,"delay", 1,"easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x", _retrypos.x, "y", _retrypos.y, "z", _retrypos.z,"time", 0.75,"delay", 1,"easetype", "easeOutQuint"));
		// Only this last tween names callingadd as its onComplete, so the callback fires about
		// 1.75 s after start.
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y, "z", _mgamespos.z,"time", 0.75,"delay", 1,"easetype", "easeOutQuint","onComplete","callingadd", "onCompleteTarget", this.gameObject));
		// Started by name, so this string must match the coroutine method's name.
		StartCoroutine("levelfailteadd");
		
	}
	void callingadd()
	{
	}
	IEnumerator levelfailteadd()
	{
		// Two seconds is after all button tweens have finished.
		yield return new WaitForSeconds(2);
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			// While the more-games view is up, no button underneath reacts.
			if(WebViewTest.ismoreGamesShowing)
			return;
			MovementControl(Input.mousePosition);
		}
	}
	
	void OnGUI()
	{
		
	}
	
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			
			Application.LoadLevel("menu");
		}
		if(retry.GetScreenRect().Contains(position))
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			
			// kkcurrentlevel is 1-based, so level 3 reads maxgoods[2] and kkmaxtimearr[2]; a value
			// of 0 would index out of range.
			selectlevel.goodscount=selectlevel.maxgoods[selectlevel.kkcurrentlevel-1];
			print (""+selectlevel.goodscount+"==again goods loaded in truck=level is="+selectlevel.kkcurrentlevel);
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[selectlevel.kkcurrentlevel-1];			
			
			// Must be set before LoadLevel, because the Loading scene reads this static after it
			// loads.
			Loading.levelName="LEVEL"+reloadlevel;
			Application.LoadLevel("Loading");
		}
		if(mgames.GetScreenRect().Contains(position))
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			gameConfigs.moreGames();
		}
	}

}

/*
 * Runs the main menu. On start it runs the menu page's configured actions, counts visits, sizes
 * the menu textures, slides them in with staggered delays, and subscribes to the Google Play Games
 * sign-in event. Each frame, a fresh left click is hit-tested against the buttons unless the
 * more-games view is open. Play, settings and store load scenes, the Google button starts
 * authentication, and more-games calls gameConfigs.moreGames. Once sign-in succeeds, or the shared
 * sign-in flag is already set, the Google button shows the signed-in texture. scaledRect is also
 * used by levelfail to map 1280x800 layouts onto the real screen.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour 
{
	/// <summary>
	/// Reference resolution for which the authored pixel insets were sized.
	/// </summary>
	private static float customWidth = 1280;
	private static float customHeight = 800;
	GameObject menuBg;
	GUITexture newstart,title,playBtn,settingsBtn,lBoard,achivements,google,menu_hillclimb,menu_transport, menu_3d, storebtn,notSignedIn;
	public Texture2D GsignedIn;
	GUITexture moregames,vehicletruck,buypro,dummymenu,menu_bg,soldier;
	bool mgamesclicked;
	bool rateUsclicked;
	float buttonwidth,buttonheight,pageres,minscreen;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	
	/// <summary>
	/// Static, so it survives scene loads and counts every menu Start during the run.
	/// </summary>
	public static int showedtimes = 0;
	/// <summary>
	/// Viewport targets for the tweens in Start, with x and y as fractions of the screen.
	/// </summary>
	Vector3 _playPos = new Vector3(0.02f, 0.47f, 0.0f);
	Vector3 _settingsPos = new Vector3(0.1f, 0.28f, 0);
	Vector3 _storebtnPos = new Vector3(0.1f, 0f, 0);
	Vector3 _mGamesPos = new Vector3(0.1f, 0.14f, 0);
	Vector3 _startpos = new Vector3(0.1f, 0.42f, 0);
	Vector3 _achivementsPos	= new Vector3(0.755f, 0.015f, 0.0f);
	Vector3 _lBoardsPos = new Vector3(0.855f, 0.015f, 0.0f);
	Vector3 _googlePos = new Vector3(0.7f, 0.02f, 0.0f);
	Vector3 _3dpos = new Vector3(0.44f, 0.53f, 0);
	Vector3 _hillpos = new Vector3(0.1f, 0.78f, 0);
	Vector3 _transpos = new Vector3(0.12f, 0.61f, 0);
	Vector3 _buypropos = new Vector3(0.76f, 0.45f, 1);
	/// <summary>
	/// Each axis is scaled separately, so the aspect ratio is not kept on screens that are not
	/// 16:10. For example, a 200x100 inset on 1920x1080 becomes 300x135.
	/// </summary>
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		x = x * Screen.width / customWidth;
		y = y * Screen.height / customHeight;
		width = width * Screen.width / customWidth;
		height = height * Screen.height / customHeight;
		return new Rect(x,y,width,height);
	}
	float y;
	public Color selectedOverColor;
	public GUIStyle mgames;
	
	void Start () 
	{
		// Runs first, before any texture is set up.
		gameConfigs.mee.runActions(gameConfigs.MENU_page);

		showedtimes++;		
		menu_bg = GameObject.Find ("menu_bg").guiTexture;
		menu_bg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		
		menu_hillclimb = GameObject.Find ("menu_hillclimb").guiTexture;
		// buttoncalculations stores its results in the static fields ydashval and zval, and each
		// call overwrites them. Each read must therefore follow its own call. Both the width and
		// the height divide Screen.width, not Screen.height.
		guiControl.buttoncalculations(menu_hillclimb.gameObject.guiTexture.pixelInset.width,menu_hillclimb.gameObject.guiTexture.pixelInset.height,1280,480);
		menu_hillclimb.pixelInset = new Rect (0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		menu_transport = GameObject.Find ("menu_transport").guiTexture;
		guiControl.buttoncalculations(menu_transport.gameObject.guiTexture.pixelInset.width,menu_transport.gameObject.guiTexture.pixelInset.height,1280,480);
		menu_transport.pixelInset = new Rect (0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		newstart = GameObject.Find ("newStart").guiTexture;
		newstart.pixelInset = scaledRect(0,0,newstart.gameObject.guiTexture.pixelInset.width,newstart.gameObject.guiTexture.pixelInset.height);
		
		settingsBtn = GameObject.Find ("SettingsBtn").guiTexture;
		settingsBtn.pixelInset = scaledRect(0,0,settingsBtn.gameObject.guiTexture.pixelInset.width,settingsBtn.gameObject.guiTexture.pixelInset.height);
		
		storebtn = GameObject.Find ("storebtn").guiTexture;
		storebtn.pixelInset = scaledRect(0,0,storebtn.gameObject.guiTexture.pixelInset.width,storebtn.gameObject.guiTexture.pixelInset.height);
		
		google = GameObject.Find ("Google").guiTexture;
		guiControl.buttoncalculations(google.gameObject.guiTexture.pixelInset.width,google.gameObject.guiTexture.pixelInset.height,1280,480);
		google.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		moregames = GameObject.Find ("moregames").guiTexture;
		moregames.pixelInset = scaledRect(0,0,moregames.gameObject.guiTexture.pixelInset.width,moregames.gameObject.guiTexture.pixelInset.height);
		// The hill and transport banners move at 0.5 and 0.7 s. The start, settings, more-games,
		// store and Google buttons follow between 1.5 and 2.2 s.
		iTween.MoveTo(menu_hillclimb.gameObject, iTween.Hash("x", _hillpos.x, "y", _hillpos.y, "z", _hillpos.z,"time", 0.5,"delay", 0.5));
		iTween.MoveTo(menu_transport.gameObject, iTween.Hash("x", _transpos.x, "y", _transpos.y, "z", _transpos.z,"time", 0.5,"delay", 0.7));
		
		iTween.MoveTo(newstart.gameObject, iTween.Hash("x", _startpos.x, "y", _startpos.y, "z", _startpos.z,"time", 0.3,"delay", 1.5));
		iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("x", _settingsPos.x, "y", _settingsPos.y,"time", 0.3,"delay", 1.8));
		
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _mGamesPos.x, "y", _mGamesPos.y,"time", 0.3,"delay", 2));
		iTween.MoveTo(storebtn.gameObject, iTween.Hash("x", _storebtnPos.x, "y", _storebtnPos.y,"time", 0.3,"delay", 2.2));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlePos.x, "y", _googlePos.y,"time", 0.5,"delay", 2));
		
		// Added here and removed in OnDisable, so the static event stops calling into this menu
		// once it is disabled.
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		// Covers a sign-in that finished before this scene loaded.
		checklogin();
	}
	void callingadd()
	{
	}
	void OnDisable()
	{
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}
	void checklogin()
	{
		if(GSConfig.isSignG){
			google.guiTexture.texture=GsignedIn;
		}
	}
	/// <summary>
	/// Swaps the texture and sets the shared flag; checklogin then applies the same swap again.
	/// </summary>
	private void authenticationSucceededEvent(string param)
	{
		Debug.Log ("authenticationSucceededEvent: " + param);
		
		google.guiTexture.texture=GsignedIn;
		GSConfig.isSignG = true;
		checklogin();
	
	}
	public void showChartBoost()
	{
	}
	
	void Update () {
		
		
		if(Input.GetMouseButtonDown(0))
		{
			// While the more-games view is open, clicks reach no menu button.
			if(!WebViewTest.ismoreGamesShowing)
			{
				ray = Camera.main.ScreenPointToRay( Input.mousePosition);
				
				if (Physics.Raycast(ray, out hit, 100))
				{
				}
				
				MovementControl(Input.mousePosition);
			}
		}
		y=settingsBtn.gameObject.transform.position.y;
		
		// Polled every frame, so a flag set without this event still updates the texture.
		checklogin();
	}
	
	void MovementControl(Vector2 position)
	{
		// GetScreenRect and Input.mousePosition both use pixels from the bottom-left, so they
		// compare directly.
		if(newstart.GetScreenRect().Contains(position)&&!WebViewTest.ismoreGamesShowing)
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();

			Application.LoadLevel("levelselectionpage");
		}
		if(settingsBtn.GetScreenRect().Contains(position)&&!WebViewTest.ismoreGamesShowing)
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			
			Application.LoadLevel("settingsnew");
		}
		if(storebtn.GetScreenRect().Contains(position)&&!WebViewTest.ismoreGamesShowing)
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			
			Application.LoadLevel("Store");
		}
		if(google.GetScreenRect().Contains(position))
		{
			// If authentication succeeds, authenticationSucceededEvent swaps the button texture.
			PlayGameServices.authenticate();
		}
		if(moregames.GetScreenRect().Contains(position))
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			gameConfigs.moreGames();
		}
		
		
	}
	
	private GameObject tweenObject;
	bool nowShowBtn;
	void OnGUI()
	{
		// Each OnGUI call, and there may be several per frame, starts another showBtn. nowShowBtn
		// becomes true 1.5 s after the first call and is never reset.
		StartCoroutine(showBtn());
		if(nowShowBtn)
		{
		}
	}
	
	IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		
		nowShowBtn = true;
	}
}

/*
 * Builds a settings screen from GUITextures found by object name and animates them into place. In
 * Start the main background is stretched to full screen, most elements are sized by
 * menu.scaledRect from their authored inset size, and two get width-based sizes. iTween then
 * slides each element's transform to a fixed viewport position, with staggered delays. Every
 * frame, a left click is hit-tested in MovementControl unless the more-games web view is open.
 * Home loads the menu scene, more games calls gameConfigs.moreGames, the promo button opens a code
 * prompt through gameConfigs.mee, and one button only plays the click sound and logs.
 */
using System;
using UnityEngine;
public class settingsnew : MonoBehaviour {
private GUITexture main_bg;

private GUITexture background;

private GUITexture home;

private GUITexture facebook ;

private GUITexture timuzlogo ;

private GUITexture mute ;

private GUITexture title;

private GUITexture mgames ;

private GUITexture promocode;

private GUITexture gplus ;

private float buttonwidth;

private float buttonheight;

private float pageres;

private float minscreen;

/// <summary>
/// These targets are viewport fractions, from 0 to 1 across and up the screen. For GUITexture
/// objects z only sets draw order, so the logo at z 2 draws over elements at z 1.
/// </summary>
private Vector3 _titlePos = new Vector3(0.4f,0.785f,1f);

private Vector3 _inittitlepos = new Vector3(-0.4f,0.785f,0f);

private Vector3 _homepos = new Vector3(0.85f,0.82f,1f);

private Vector3 _gpluspos = new Vector3(0.06f,0.3f,1f);

private Vector3 _mgamespos = new Vector3(0.67f,0.03f,1f);

private Vector3 _promocodepos = new Vector3(0.36f,0.03f,1f);

private Vector3 _mutepos = new Vector3(0.05f,0.03f,1f);

private Vector3 _fbpos = new Vector3(0.1f,0.45f,1f);

private Vector3 _logopos = new Vector3(0.07f,0.25f,2f);

public static bool mgamesclicked;

private void Start () {
	main_bg = GameObject.Find("MainBG").guiTexture;
	main_bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	
	background = GameObject.Find("BG").guiTexture;
	// The inset origin is 0,0 and only width and height come from the authored inset, so on-screen
	// placement comes from the transform that iTween moves below.
	background.pixelInset = menu.scaledRect(0, 0, background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);
	
	timuzlogo = GameObject.Find("timuzlogo").guiTexture;
	timuzlogo.pixelInset = menu.scaledRect(0, 0, timuzlogo.gameObject.guiTexture.pixelInset.width, timuzlogo.gameObject.guiTexture.pixelInset.height);

	title = GameObject.Find("title").guiTexture;
	title.pixelInset = menu.scaledRect(0, 0, title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height);
	
	mute = GameObject.Find("mute").guiTexture;
	mute.pixelInset = menu.scaledRect(0, 0, mute.gameObject.guiTexture.pixelInset.width, mute.gameObject.guiTexture.pixelInset.height);
	
	home = GameObject.Find("home").guiTexture;
	home.pixelInset = menu.scaledRect(0, 0, home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);
	
	facebook = GameObject.Find("fb").guiTexture;
	// This call reads the authored inset size, and the next line reads guiControl.ydashval and
	// zval, so it must run before the inset is replaced.
	guiControl.buttoncalculations(facebook.gameObject.guiTexture .pixelInset.width , facebook.gameObject.guiTexture .pixelInset.height, 1280,480);
	facebook.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
	
	mgames = GameObject.Find("mgames").guiTexture;
	mgames.pixelInset = menu.scaledRect(0, 0, mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height);
	
	promocode = GameObject.Find("promocode").guiTexture;
	promocode.pixelInset = menu.scaledRect(0, 0, promocode.gameObject.guiTexture.pixelInset.width, promocode.gameObject.guiTexture.pixelInset.height);
	
	gplus = GameObject.Find("gplus").guiTexture;
	// Screen.width is an int, so these are integer divisions. At 1280 wide the size is 98 by 91
	// pixels.
	gplus.pixelInset = new Rect(0,0,Screen.width/13,Screen.width/14);
	
	// The delays stagger the entrance: the logo starts at 0.5 s, most buttons at 1 s, and the
	// title last at 1.3 s. The title's hash has no z key, so its z stays as authored.
	iTween.MoveTo(title.gameObject,iTween.Hash("x",_titlePos.x, "y",_titlePos.y, "time",0.5f,"delay",1.3f));
	iTween.MoveTo(timuzlogo.gameObject,iTween.Hash("x",_logopos.x, "y",_logopos.y,"z",_logopos.z,"time",0.5f,"delay",0.5f));
	iTween.MoveTo(home.gameObject,iTween.Hash("x",_homepos.x, "y",_homepos.y,"z",_homepos.z,"time",0.5f,"delay",1f));
	// Four of the moves use easeOutQuint; the others keep iTween's default ease.
	iTween.MoveTo(facebook.gameObject,iTween.Hash("x",_fbpos.x, "y",_fbpos.y,"z",_fbpos.z,"time",0.75f,"delay",1f,"easetype","easeOutQuint"));
	iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x, "y",_mgamespos.y,"z",_mgamespos.z,"time",1f,"delay",1f,"easetype","easeOutQuint"));
	iTween.MoveTo(promocode.gameObject,iTween.Hash("x",_promocodepos.x, "y",_promocodepos.y,"z",_promocodepos.z,"time",1f,"delay",1f,"easetype","easeOutQuint"));
	iTween.MoveTo(mute.gameObject,iTween.Hash("x",_mutepos.x, "y",_mutepos.y,"z",_mutepos.z,"time",1f,"delay",1f,"easetype","easeOutQuint"));
	iTween.MoveTo(gplus.gameObject,iTween.Hash("x",_gpluspos.x, "y",_gpluspos.y,"z",_gpluspos.z,"time",1f,"delay",1f));
}

void fbShareSuccess(){
	Debug.Log("Shared Successfully");
}

void  Update (){
	if (Input.GetMouseButtonDown(0)){
		if(WebViewTest.ismoreGamesShowing) return;
		MovementControl(Input.mousePosition);
	}
}

void MovementControl(Vector2 position){

	// Web-view state is checked here as well as in Update, so home stays inert while the view is
	// open even if MovementControl is reached another way.
	if (home.GetScreenRect().Contains(position) && !WebViewTest.ismoreGamesShowing){
		GameObject.Find("ButtonclickSound").audio.Play();
		Application.LoadLevel("menu");
	}
	
	if (mgames.GetScreenRect().Contains(position)){
		GameObject.Find("ButtonclickSound").audio.Play();
		gameConfigs. moreGames();
	}

	if (promocode.GetScreenRect().Contains(position)){
		// Passes the prompt text and expected code to the shared gameConfigs.mee instance. Unlike
		// the other branches, it plays no click sound.
		gameConfigs.mee.usePromoCode("Enter Promo Code to Unlock All Trucks, Worth $3.99","PROMO2015");
	}
		
	// This branch only plays the click sound and logs; no share call is made here.
	if (facebook.GetScreenRect().Contains(position)){
		GameObject.Find("ButtonclickSound").audio.Play();
		print("Can Share now");
	}
}

}

/*
 * Shows a pause overlay with a title and four buttons, and acts on clicks on them. At start each
 * texture is found by object name and sized by guiControl.buttoncalculations from its own inset
 * size against a 1280x480 reference. Each texture is then placed at fixed fractions of the screen
 * width. Every frame, a left click is hit-tested against the buttons unless the more-games web
 * view is showing. Retry, close and home each reset Time.timeScale to 1, clear
 * JControlledCar.ispaused and set the listener volume from mute.muted. Retry also restores
 * per-level state from selectlevel's arrays and reloads this scene; close hides the overlay; home
 * loads the menu scene.
 */
using System;
using UnityEngine;
public class pausescreen : MonoBehaviour {
private GUITexture menuBg;

private GUITexture audioBtn;

private GUITexture resetBtn;

private GUITexture homeBtn;

private GUITexture mGamesBtn;

private GUITexture closeBtn;

private GUITexture pausetitle;

private float buttonwidth;

private float buttonheight;

private float pageres;

private float minscreen;

public string levelName;

private bool mgamesclicked;

public Color selectedOverColor;

private void  Start (){


		// Cached so that retry reloads whichever scene this overlay belongs to.
		levelName= Application.loadedLevelName;

		
		pausetitle = GameObject.Find("pausetitle").guiTexture;

		// The next line reads guiControl.ydashval and zval, so this call must run first for each
		// button, before the inset it reads is overwritten.
		guiControl.buttoncalculations(pausetitle.gameObject.guiTexture .pixelInset.width , pausetitle.gameObject.guiTexture .pixelInset.height, 1280,480);

		// Both x and y are divided from Screen.width, not height. At 1280 wide the title lands at
		// x≈582, y≈545.
		pausetitle.pixelInset=new Rect( Screen.width/2.2f, Screen.width/2.35f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		resetBtn = GameObject.Find("retry").guiTexture;

		guiControl.buttoncalculations(resetBtn.gameObject.guiTexture .pixelInset.width , resetBtn.gameObject.guiTexture .pixelInset.height, 1280,480);

		// The three menu buttons share x = width/2.4 and differ in y: width/6, /4.2 and /3.2. At
		// 1280 wide that gives y≈213 (retry), ≈305 (more games) and 400 (home).
		resetBtn.pixelInset=new Rect( Screen.width/2.4f, Screen.width/6f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		mGamesBtn = GameObject.Find("mgames").guiTexture;

		guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture .pixelInset.width , mGamesBtn.gameObject.guiTexture .pixelInset.height, 1280,480);

		mGamesBtn.pixelInset=new Rect( Screen.width/2.4f, Screen.width/4.2f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		homeBtn = GameObject.Find("home").guiTexture;

		guiControl.buttoncalculations(homeBtn.gameObject.guiTexture .pixelInset.width , homeBtn.gameObject.guiTexture .pixelInset.height, 1280,480);

		homeBtn.pixelInset=new Rect( Screen.width/2.4f, Screen.width/3.2f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		closeBtn = GameObject.Find("close").guiTexture;

		guiControl.buttoncalculations(closeBtn.gameObject.guiTexture .pixelInset.width , closeBtn.gameObject.guiTexture .pixelInset.height, 1280,480);

		closeBtn.pixelInset=new Rect( Screen.width/1.34f, Screen.width/2.25f,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		

}

void  Update (){
if (Input.GetMouseButtonDown(0)){
// Clicks are dropped while the web view is open, so they cannot reach the buttons behind it.
if(WebViewTest.ismoreGamesShowing) return;
MovementControl(Input.mousePosition);
}
}
void MovementControl(Vector2 position){
if(resetBtn.GetScreenRect().Contains(position)){
// currentlevel is 1-based, so level 1 reads element 0. Cargo count and time limit are restored to
// the level's starting values before the reload.
selectlevel.goodscount =selectlevel.maxgoods[JControlledCar.currentlevel-1];
			print (selectlevel.goodscount +"=="+"again goods loaded in truck=level is="+selectlevel.kkcurrentlevel);
selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[JControlledCar.currentlevel-1];
		selectlevel.kkcurrentlevel=JControlledCar.currentlevel;

	Application.LoadLevel(levelName);

	// Time.timeScale is global and survives scene loads, so it must be reset here or the reloaded
	// level would keep the paused scale.
	Time.timeScale=1;

	if (!mute.muted) {
				GameObject.Find("ButtonclickSound").audio.Play();
				AudioListener.volume=1;
			}
			else{
				AudioListener.volume=0;
			}
	JControlledCar.ispaused=false;
}
// These are independent ifs, not else-if, so a click inside overlapping rects would run more than
// one action.
if (closeBtn.GetScreenRect().Contains(position)){
		JControlledCar.gamepause=false;

	Time.timeScale=1;

// Deactivating this object also stops its Update, so no more clicks are handled until the object
// is active again.
gameObject.SetActive(false);	

	if (!mute.muted) {
				AudioListener.volume=1;
				GameObject.Find("ButtonclickSound").audio.Play();
			}
			else{
				AudioListener.volume=0;
			}
	JControlledCar.ispaused=false;
}

// This branch leaves timeScale and the pause flags alone, so the game stays paused behind the web
// view.
if(mGamesBtn.GetScreenRect().Contains(position)){
			GameObject.Find("ButtonclickSound").audio.Play();
			gameConfigs. moreGames();
		}
if (homeBtn.GetScreenRect().Contains(position)){
GameObject.Find("ButtonclickSound").audio.Play();
	Time.timeScale=1;
Application.LoadLevel("menu");
if (!mute.muted) {
				
				AudioListener.volume=1;
			}
			else{
				AudioListener.volume=0;
			}
	JControlledCar.ispaused=false;
}
}
}

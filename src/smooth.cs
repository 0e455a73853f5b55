/*
 * Drives a follow camera and draws a countdown. Each FixedUpdate, views 1 and 2 ease relCameraPos
 * toward a fixed offset, move the camera toward newPos and turn it to face the player. Any other
 * view snaps to JControlledCar's driver pose. Candidate points are then built from the player's
 * position, and ViewingPosCheck sets newPos for the next step. OnGUI shows the remaining time as
 * mm:ss, counted from the level's time limit minus time since the static startTime.
 */
using UnityEngine;
using System.Collections;
using System;

public class smooth : MonoBehaviour {
	public Transform player;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private  Vector3 newPos;
	public float smooth1 = 6f;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	int countDownSeconds;
	string text; 
	public Font myFont;
	public static bool isnotReset=true;

	void  Start (){
		camviewvalue=1;
		// Read once at start, so selectlevel.kkmaxtime must hold the level's limit before this
		// scene loads; the pause screen's retry sets it first.
		countDownSeconds=selectlevel.kkmaxtime;
		ResetTimer();
		// For the first 5 seconds the smoothing factor is 1.2, so the camera drifts in slowly;
		// after that it goes back to 6.
		StartCoroutine(wait(5));
	}
	IEnumerator wait(float sec){
		smooth1=1.2f;
		yield return new WaitForSeconds(sec);
		smooth1=6;
	}
	void  FixedUpdate (){
		driverposition=JControlledCar.drivepos;
		driverot=JControlledCar.driverrotation;
		if (camviewvalue==1){
			camview1 =new Vector3(5,16,45);
			// Time.deltaTime inside FixedUpdate returns the fixed step. At 0.02 s each call closes
			// 1% of the remaining gap to the target offset.
			relCameraPos=Vector3.Lerp (relCameraPos,camview1,0.5f*Time.deltaTime);
			// newPos was set at the end of the previous FixedUpdate, so the camera always chases
			// last step's choice.
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
		}
		else if (camviewvalue==2){
			camview1 =new Vector3(5,32,45);
			relCameraPos=Vector3.Lerp (relCameraPos,camview1,0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
		}
		else {
			camview1 =driverposition;
			transform.position = driverposition; 
			transform.rotation = driverot;
		}
		// The five check points run from headPos toward idealPos, above the player, at 0, 25, 50,
		// 75 and 100 percent of the way.
		Vector3 headPos=player.position+relCameraPos;
		Vector3 idealPos= player.position+Vector3.up *relCameraPosMag;
		Vector3[] checkPts= new Vector3[5];
		checkPts[0]=headPos;
		checkPts[1]=Vector3.Lerp(headPos,idealPos,0.25f);
		checkPts[2]=Vector3.Lerp(headPos,idealPos,0.5f);
		checkPts[3]=Vector3.Lerp(headPos,idealPos,0.75f);
		checkPts[4]=idealPos;
		for(int i=0;i<checkPts.Length;i++){
			// ViewingPosCheck stores each point it tests in newPos, so the point that ends the
			// loop is the one the camera heads for next step.
			if(ViewingPosCheck(checkPts[i]) ){
				break;
			}
		}
	}
	bool ViewingPosCheck(Vector3 checkPos){
		newPos=checkPos;
		return true; 
	}
	void SmoothLookAt(){
		Vector3 relPlayerPos= player.position - transform.position;
		// Vector3.up as the up hint keeps the camera level while it turns toward the player.
		Quaternion lookAtRotation= Quaternion.LookRotation(relPlayerPos, Vector3.up);
		transform.rotation= Quaternion.Lerp( transform.rotation, lookAtRotation,smooth1 * Time.deltaTime);
		
	}

	void OnGUI (){
		var centeredStyle = new GUIStyle();
		centeredStyle.font = myFont;
		centeredStyle.normal.textColor = Color.white;
		centeredStyle.fontSize = 20;
		
		// startTime is static, so a ResetTimer call from anywhere restarts this countdown.
		float t = Time.time - startTime;
		restSeconds = countDownSeconds - t;
		if(restSeconds==60) 
			print ("One Minute Left");
		
			// Rounding up makes 59.2 s show as 01:00. Past zero, Abs makes the display count back
			// up: -5.3 rounds to -5 and shows 00:05.
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			displaySeconds = Math.Abs(roundedRestSeconds % 60);
			displayMinutes = Math.Abs(roundedRestSeconds / 60);
			
			text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
			GUI.Label(new Rect(Screen.width/2-100, Screen.height/20, 100, 50), text);
	}
	public static void ResetTimer(){
		startTime = Time.time;
	}
}

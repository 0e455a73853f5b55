/*
 * Turns touches, the held mouse button and the arrow keys into two static flags, accelG and
 * deAccelG. Each Update clears both flags, then sets them again for any touch or mouse position
 * over the drive or brake texture while the control panel is active, or while the up or down arrow
 * is held. Start sizes both textures, then finds and hides the panel.
 */
using UnityEngine;

public class multitouch : MonoBehaviour 
{
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;
	
	public GUITexture Gbrake;
	public GUITexture GDrivee;
	
	private GameObject gearsetup;
	public bool DriveBackwards = false;
	private int BTouchCount = 0;
	private bool Released = false;
	public bool Drive = false;
	
	public static GameObject controls;
	void MovementControl(Vector2 position)
	{
		if(controls.activeInHierarchy)
		{
			if( GDrivee.GetScreenRect().Contains(position))
			{
				accelG= true;
			}

			if(Gbrake.GetScreenRect().Contains(position))
			{
				deAccelG= true;
			}
		}
	}
	
	void Start () {
		gearG = false;
		//for button rects positioning and scaling
		GDrivee.pixelInset = new Rect(0,0,Screen.width/18,Screen.height/5f);
		Gbrake.pixelInset = new Rect(0,0,Screen.width/18,Screen.height/8f);

		// Because the panel is hidden here, touches set no flag until it is activated.
		controls=GameObject.Find ("NewPlayareabtns");
		controls.SetActive (false);
	}
	
	void Update () {
		
		// Cleared first, so a flag is true only on frames where its input is still present.
		accelG = false;
		deAccelG = false;
		
		//multi touch
		Input.multiTouchEnabled=true;
		for(int i=0;i<Input.touchCount;i++)
		{
			MovementControl(Input.touches[i].position);
		}
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}

		
		//keyboard inputtaking
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG=true;
		}
		if(Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG=true;
		}
	}
	void OnMouseDrag()
	{
	}
}

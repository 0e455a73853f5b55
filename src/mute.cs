/*
 * Clicking this object toggles global audio through AudioListener.volume unless the more-games
 * view is open, and each frame it shows the texture for the static muted state.
 */
using UnityEngine;

public class mute : MonoBehaviour 
{
	
	public static bool muted;
	
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	
	void Start () {
	}
	
	void OnMouseDown()
	{
		if(!WebViewTest.ismoreGamesShowing)
		{
			if(!muted)
			{
				muted = true;
				AudioListener.volume = 0;
			}
			else
			{
				muted = false;		
				AudioListener.volume = 1;			
				GameObject.Find ("ButtonclickSound").audio.Play ();
			}
		}
	}
	
	void Update () {
		if(muted)
		{
			transform.guiTexture.texture = muteTex;
		}
		else
		{
			transform.guiTexture.texture = unMuteTex;
		}
	}
}

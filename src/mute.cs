using UnityEngine;

public class mute : MonoBehaviour 
{
	
	public static bool mute1;
	
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	
	void Start () {
	}
	
	void OnMouseDown()
	{
		if(!WebViewTest.ismoreGamesShowing)
		{
			if(!mute1)
			{
				mute1 = true;
				AudioListener.volume = 0;
			}
			else
			{
				mute1 = false;		
				AudioListener.volume = 1;			
				GameObject.Find ("ButtonclickSound").audio.Play ();
			}
		}
	}
	
	void Update () {
		if(mute1)
		{
			transform.guiTexture.texture = muteTex;
		}
		else
		{
			transform.guiTexture.texture = unMuteTex;
		}
	}
}

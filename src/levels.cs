/*
 * Shows a level-select grid with immediate-mode GUI. OnGUI lays out ten buttons in four rows,
 * sized and placed as fractions of the screen, and loads the matching scene when one is pressed.
 * Level 1 always loads. Level n loads only if the unlocked count read from PlayerPrefs is at least
 * n. That count is read once in Start, so changes made while this screen is open are not seen.
 */
using UnityEngine;

public class levels : MonoBehaviour 
{
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when the key is absent, which leaves only level 1 playable.
	/// </summary>
	int levelsUnlocked;
	// Use this for initialization
	void Start () 
	{
		levelsUnlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnGUI()
	{
		// The rects are rebuilt on every OnGUI call, so they follow the current resolution. Each
		// button is an eighth of the screen wide and tall. Rows start at height/8, /3.5, /2.25 and
		// /1.6, and columns at width/6, /3 and /2. At 1280x800 the first row starts at y=100 and
		// the fourth at y=500.
		Rect t1 = new Rect(Screen.width/6, Screen.height/8, Screen.width/8, Screen.height/8);
		Rect t2 = new Rect(Screen.width/3, Screen.height/8,Screen.width/8, Screen.height/8);
		Rect t3 = new Rect(Screen.width/2, Screen.height/8,Screen.width/8, Screen.height/8);
		
		Rect a1 = new Rect(Screen.width/6, Screen.height/3.5f, Screen.width/8, Screen.height/8);
		Rect a2 = new Rect(Screen.width/3,  Screen.height/3.5f, Screen.width/8, Screen.height/8);
		Rect a3 = new Rect(Screen.width/2,  Screen.height/3.5f, Screen.width/8, Screen.height/8);
		
		Rect l1 = new Rect(Screen.width/6,  Screen.height/2.25f, Screen.width/8, Screen.height/8);
		Rect l2 = new Rect(Screen.width/3,  Screen.height/2.25f, Screen.width/8, Screen.height/8);
		Rect l3 = new Rect(Screen.width/2,   Screen.height/2.25f, Screen.width/8, Screen.height/8);
		
		// The tenth button sits alone in the middle column.
		Rect l4 = new Rect(Screen.width/3,  Screen.height/1.60f, Screen.width/8, Screen.height/8);
		
		if(GUI.Button(t1, "LEVEL 1"))
		{
			
			Application.LoadLevel("LEVEL1");
		}
		if(GUI.Button(t2, "LEVEL 2"))
		{
			// This is the same as levelsUnlocked >= 2; for example, a stored 5 opens levels 1 to
			// 5.
			if(levelsUnlocked > 1 || levelsUnlocked == 2)
			{
				Application.LoadLevel("LEVEL2");
			}
		}
		if(GUI.Button(t3, "LEVEL 3"))
		{
			if(levelsUnlocked > 2 || levelsUnlocked == 3)
			{
				Application.LoadLevel("LEVEL3");
			}
		}
		if(GUI.Button(a1, "LEVEL 4"))
		{
			if(levelsUnlocked > 3 || levelsUnlocked == 4)
			{
				Application.LoadLevel("LEVEL4");
			}
		}
		if(GUI.Button(a2, "LEVEL 5"))
		{
			if(levelsUnlocked > 4 || levelsUnlocked == 5)
			{
				Application.LoadLevel("LEVEL5");
			}
		}
		if(GUI.Button(a3, "LEVEL 6"))
		{
			if(levelsUnlocked > 5 || levelsUnlocked == 6)
			{
				Application.LoadLevel("LEVEL6");
			}
		}
		if(GUI.Button(l1, "LEVEL 7"))
		{
			if(levelsUnlocked > 6 || levelsUnlocked == 7)
			{
				Application.LoadLevel("LEVEL7");
			}
		}
		if(GUI.Button(l2, "LEVEL 8"))
		{
			if(levelsUnlocked > 7 || levelsUnlocked == 8)
			{
				Application.LoadLevel("LEVEL8");
			}
		}
		if(GUI.Button(l3, "LEVEL 9"))
		{
			if(levelsUnlocked > 8 || levelsUnlocked == 9)
			{
				Application.LoadLevel("LEVEL9");
			}
		}
		if(GUI.Button(l4, "LEVEL 10"))
		{
			if(levelsUnlocked > 9 || levelsUnlocked == 10)
			{
				Application.LoadLevel("LEVEL10");
			}
		}
		
	}
}

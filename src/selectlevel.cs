using UnityEngine;

public class selectlevel : MonoBehaviour 
{
	//goods in the truck and seconds to drive, for each of the 15 levels
	public static int[] maxgoods = {2,2,3,3,3,4,4,4,5,5,5,6,6,6,7};
	public static int[] kkmaxtimearr = {90,100,110,120,130,140,150,160,170,180,190,200,210,220,240};
	public static int kkcurrentlevel = 1;
	public static int goodscount = maxgoods[0];
	public static int kkmaxtime = kkmaxtimearr[0];
	public static string kklevelname = "LEVEL1";
	
	//scales the 1280x800 layout of the OnGUI labels to the screen
	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width/1280f, Screen.height/800f, 1));
	}
}

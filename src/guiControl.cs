using UnityEngine;

public class guiControl
{
	public static float ydashval;
	public static float zval;
	
	//Screen.width/ydashval and Screen.width/zval: width and height scaled from the custom layout to the screen
	public static void buttoncalculations(float width, float height, float customwidth, float customheight)
	{
		ydashval = Screen.width/(width*Screen.width/customwidth);
		zval = Screen.width/(height*Screen.height/customheight);
	}
}

using UnityEngine;

//the level's state that the other scripts read (the driving itself is not in these files)
public class JControlledCar : MonoBehaviour 
{
	public static int currentlevel = 1;
	public static float timeseconds;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static bool ispaused;
	public static bool gamepause;
}

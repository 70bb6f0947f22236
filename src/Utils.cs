/*
 * Scales positions given for an 800 by 480 layout to the current screen, so getX(400) on a
 * 1280-pixel-wide screen returns 640; percX and percY compute the same values as getX and getY.
 */
using UnityEngine;

public class Utils
{
		
	
	public Utils () {
	}


	public static float getX (float valX)
	{				
		float original_x_percent = valX / 800 * 100;
		


		return original_x_percent / 100 * Screen.width;
	}
	
	
	public static float getY (float valY)
	{
		float original_y_percent = valY / 480 * 100;
		


		return original_y_percent / 100 * Screen.height;
	}
	
	
	public bool isBackKeyPressed ()
	{
		return Input.GetKeyDown (KeyCode.Escape);
	}
	
	
	public static float percX (float valX)
	{
		float original_x_percent = valX / 800 * 100;
		return original_x_percent / 100 * Screen.width;
	}
	
	
	public static float percY (float valY)
	{
		float original_y_percent = valY / 480 * 100;
		return original_y_percent/ 100 * Screen.height;
	}
	
}

/*
 * Rescales a named GUITexture's pixel inset by Screen.width over a 1280-pixel reference, keeping
 * its aspect ratio; helpers hand results through static fields, so they must run in FindAndFit's
 * order.
 */
using UnityEngine;
 
public class GUIUtils : MonoBehaviour
{
	private static float zval ;
	private static float xval ;
	private static float xdashval ;
    private static float ydashval ;
    public static float buttonwidth ;
	public static float buttonheight ;
	public static float pageres ;
	public static float minscreen ;
   
   private static void xfun(float buttonwidth , float buttonheight)
   {
	xval= buttonwidth/ buttonheight;
	    }

	private static void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval= buttonwidth*minscreen/pageres;
	}
	private static  void ydashfun(float minscreen, float xdashval)
	{
		ydashval= minscreen/xdashval;
	
	}
	private static void zfun()
	{
		// Works out to 1280/height, because ydashval is 1280/width and minscreen cancels.
		zval= xval*ydashval;
	}
    public static GUITexture FindAndFit(string buttonName)

    {
        float pageres =1280;
        float minscreen=720;
        
		GUITexture button=GameObject.Find(buttonName).GetComponent<GUITexture>();
		float buttonwidth=button.pixelInset.width;
		float buttonheight=button.pixelInset.height;
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres,minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		// Gives Screen.width*width/1280 by Screen.width*height/1280; for example, 200x100 at 1920
		// wide becomes 300x150 at 0,0.
		button.pixelInset=new Rect(0, 0, Screen.width / ydashval , Screen.width / zval); 

		return button;
    }

        
    
}

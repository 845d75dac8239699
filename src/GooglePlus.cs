/*
 * Places a native Android button from a Java plugin at this object's screen position, and shows or
 * hides it as the object is enabled or disabled. Start resolves the Unity activity, gets the
 * plugin's singleton and hands it the context and coordinates. The enable and disable hooks reuse
 * that context.
 */
using UnityEngine;

public class GooglePlus : MonoBehaviour {
	
	private static AndroidJavaObject activity;
	private AndroidJavaClass playerClass;
	private AndroidJavaObject myToastObject;
	private AndroidJavaObject testobj;
	AndroidJavaObject playerActivityContext;
	public Vector3 mPos;
	public Camera mCam;
	
	// Use this for initialization
	void Start () {
		mPos = mCam.WorldToScreenPoint(transform.position);
		float x = mPos.x;
		// Flips y to count from the top of the screen, e.g. a height of 1920 and a screen y of 200
		// give 1720.
		float y = (Screen.height - mPos.y);
		if (testobj == null) {
			using (AndroidJavaClass playerActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				playerActivityContext = playerActivity.GetStatic<AndroidJavaObject> ("currentActivity");
			}
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.my.plugins.TestUnityProxy")){
				if(playerClass!=null)
				{			
					testobj = playerClass.CallStatic<AndroidJavaObject> ("instance");		
					testobj.Call ("setContext",playerActivityContext);
					testobj.Call ("setActivity",playerActivityContext,System.Convert.ToInt32(x),System.Convert.ToInt32(y));
				}
			}
		}
	}
	void OnEnable()
	{
		// OnEnable runs before Start, so on the first enable testobj is still null and no show
		// call is made.
		if(testobj != null)
		{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.my.plugins.TestUnityProxy")){
				if(playerClass!=null)
				{			
					testobj = playerClass.CallStatic<AndroidJavaObject> ("instance");		
					testobj.Call ("ShowButton",playerActivityContext);
				}
			}
		}
	}
	void OnDisable()
	{
		if(testobj != null)
		{
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.my.plugins.TestUnityProxy")){
				if(playerClass!=null)
				{			
					testobj = playerClass.CallStatic<AndroidJavaObject> ("instance");		
					testobj.Call ("HideButton",playerActivityContext);
				}
			}
		}
	}
}

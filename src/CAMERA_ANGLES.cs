/*
 * Cycles the main camera through three fixed views and a target view, one step per CAMERA call.
 * CAMERA sets one static view flag based on nextView. On the next frame, Update consumes that
 * flag, sends the matching message to the main camera and advances nextView.
 */
using UnityEngine;

public class CAMERA_ANGLES : MonoBehaviour {
	
	public bool ispressed ;

	/// <summary>
	/// These flags are static, so every instance of this class shares them.
	/// </summary>
	static bool view1 ;
	static bool view2 ;
	static bool view3 ;
	static bool view4 ;
	static bool view5 ;
	static bool view6 ;
	
	
	public float id ;
	public GameObject internal_view1;
	public GameObject internal_view2;
	public GameObject internal_view3;
	public GameObject inner_view;

	public GameObject[] cars ;
	int nextView ;

	bool check ;

	void Start () {
		nextView = 0;
		// The saved int is held as a float and picks which ChangeTarget message the fourth view
		// sends. Values other than 0, 1 and 2 send none.
		id = PlayerPrefs.GetInt ("dragon");
	}
	


	// Update is called once per frame
	void Update () {

		// Camera view -------------------------
			if(view1)
			{
			
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("view1");
				view1 =false;
				nextView++;
			}
			if(view2)
			{
			
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("view2");
				view2 =false;
			nextView++;
						}
			if(view3)
			{
			
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("view3");
				view3 =false;
			nextView++;
						}
			if(view4)
			{
				if(id==0)
				{
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
				}
				if(id==1)
				{
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
				}
				if(id==2)
				{
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
				}
				view4 =false;
				// nextView steps 0 to 3 through the three fixed views and back to 0 after the
				// target view, so each CAMERA call advances one view.
				if(nextView==3)
				{
					nextView=0;
				}
		}
	}
    
    public void CAMERA()
	{
		Debug.Log (nextView);
		if (nextView == 0) {				
						view1 = true;
				}

		if (nextView == 1) {				
			view2 = true;
		}

		if (nextView == 2) {				
			view3 = true;
		}

		if (nextView == 3) {				
			view4 = true;
		}

	}
	
	
}

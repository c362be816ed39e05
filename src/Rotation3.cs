/*
 * Turns touch, mouse or Horizontal-axis input into a running wheel angle and draws a rotating
 * steering wheel, placed from x 280, y 315 of the 800×480 reference layout. OnDown stores the
 * pointer's angle around the wheel centre, OnDrag adds each change in that angle to total, and
 * OnUp lets Update bring total back to 0 step by step. The total is kept near ±270 degrees, is
 * written to CarController's steer divided by its divider, and sets the rotation OnGUI draws with.
 */
using UnityEngine;
public class Rotation3 : MonoBehaviour
{
    private bool flag;
    private bool isMouseUp;
    private Rect steeringRect;
    private Rect steeringRect2;
    public Texture2D texture_steering;
    private float stx;
    private float sty;
    private CarController carScript;
    private Vector2 p1;
    private Vector2 p2;
    private float angle2;
    private float angle1;
    private float total;
    private float prevtotal;
    /// <summary>
    /// Written by OnDrag from the comparison with prevtotal.
    /// </summary>
    private bool isClockwise;
	private bool isPaused;
	
    /// <summary>
    /// Static, so all Rotation3 instances share it. When it is false, OnGUI hides the wheel, but
    /// input keeps changing total.
    /// </summary>
    public static bool stopsteer=true;
	private int Platform;
    RaycastHit hit;
    RaycastHit hit2;

    /// <summary>
    /// Id of the finger whose Began landed inside the zone. Other fingers' Ended or Canceled phases
    /// leave the wheel held.
    /// </summary>
    private int steeringFingerId;

	/// <summary>
	/// A true value freezes Update entirely, including the return to centre. OnGUI keeps drawing at
	/// the held angle.
	/// </summary>
	void Pause( bool val  )
	{
		isPaused = val;
	}
    void Start()
    {
        // The texture's width and height size both rectangles, so Start depends on a "steering"
        // texture in a Resources folder.
        texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
        // On a 1600×960 screen, sty = 315/480·960 = 630 and stx = 280/800·1600 = 560, measured
        // from the top-left as GUI coordinates are.
        sty = Utils.getY(315);
        stx = Utils.getX(280);
        flag = false;
        carScript = (CarController)transform.GetComponent("CarController");

        // Both sides scale by getX, keeping the wheel's proportions on any aspect ratio.
        steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width+5), Utils.getX(texture_steering.height+5));
        // Touch zone starts where the wheel is drawn and is taller than it.
        steeringRect2 = new Rect(stx, sty - 30, Utils.getX(texture_steering.width + 6), Utils.getY(texture_steering.height + 100));
        Platform = (int)Application.platform;
    }

    void Update()
    {
		if( ! isPaused ){
        int numberOfTouches = Input.touchCount;

        // The editor path reads the keyboard and mouse. Any other runtime, desktop players
        // included, reads touches.
        if (Platform == (int)RuntimePlatform.OSXEditor || Platform == (int)RuntimePlatform.WindowsEditor)
        {
            // A fully held key adds 8 degrees per frame, and clearing isMouseUp stops the return
            // to centre meanwhile.
            if (Input.GetAxis("Horizontal") > 0)
            {
                isMouseUp = false;
                total += Input.GetAxis("Horizontal") * 8;
                carScript.steer = total / carScript.divider;
            }

            if (Input.GetAxis("Horizontal") < 0)
            {
                isMouseUp = false;
                total += Input.GetAxis("Horizontal") * 8;
                carScript.steer = total / carScript.divider;
            }
            else if (Input.GetAxis("Horizontal") == 0)
            {
            }
            // In the press frame GetMouseButton is true as well, so OnDrag follows OnDown at once
            // and adds nothing, because p1 already equals the pointer. Mouse presses skip the
            // touch-zone check.
            if (Input.GetMouseButtonDown(0))
            {
                OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
            if (Input.GetMouseButton(0))
            {
                OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
            else if (Input.GetMouseButtonUp(0))
            {
                OnUp();
            }
        }
        else
        {
            // No touches releases the wheel each frame, so centring continues.
            if (numberOfTouches == 0)
            {
                OnUp();
            }
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                TouchPhase phase = touch.phase;
                if (phase == TouchPhase.Began && isInBounds(touch.position))
                {
                    OnDown(touch.position);
                    // The finger id stays with the finger while earlier touches lift.
                    steeringFingerId = touch.fingerId;
                }
                // Moved from any finger inside the zone drags the wheel, whatever steeringFingerId
                // holds.
                if (phase == TouchPhase.Moved && isInBounds(touch.position))
                {
                    OnDrag(touch.position);
                }
                else if (phase == TouchPhase.Ended)
                {
                    if (touch.fingerId == steeringFingerId)
                    {
                        OnUp();
                    }
                }
                else if (phase == TouchPhase.Canceled)
                {
                    if (touch.fingerId == steeringFingerId)
                    {
                        OnUp();
                    }
                }
            }
        }
        // total steps toward 0 by getX(14) per frame, which is 28 at 1600 pixels wide. Example:
        // −50 → −22 → 0; the step that crosses 0 snaps to 0 and clears isMouseUp.
        if (isMouseUp)
        {
            if (total > 0)
            {
                total -= Utils.getX(14);
                if (total < 0)
                {
                    total = 0;
                    isMouseUp = false;
                }
                carScript.steer = total/carScript.divider;
            }
            else if (total < 0)
            {
                total += Utils.getX(14);
                if (total > 0)
                {
                    total = 0;
                    isMouseUp = false;
                }
                carScript.steer = total/carScript.divider;
            }
        }
     }   
	}

   

    bool isInBounds(Vector2 position)
    {
        // Flips touch y, counted from the bottom, into GUI y, counted from the top, before testing
        // steeringRect2.
        Vector2 posi = new Vector2(position.x, Screen.height - position.y);
        return steeringRect2.Contains(posi);
    }
    void OnDown(Vector2 touch)
    {
        isMouseUp = false;
        p1 = touch;    
        // The centre's y is flipped to bottom-up so it matches the pointer's coordinates.
        angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx +steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
    }

    void OnDrag(Vector2 touch)
    {
        // Measured against p1 from the previous call, because p1 is updated only at the end. Each
        // call applies the step before it.
        angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);

        // Clamped before adding this step, so total may overshoot ±270 by one step until clamped
        // again here or in OnGUI.
        if (total > 270)
        {
            total = 270;
        }
        if (total < -270)
        {
            total = -270;
        }

        // Whole-degree truncation: sub-degree movement is dropped. Atan2 angles run −180..180,
        // counter-clockwise positive from the right.
        int tempAngle1 = (int)angle1;
        int tempAngle2 = (int)angle2;
        if (tempAngle1 != tempAngle2)
        {
            // Lower half: −20 → −50 adds 30. Upper half: 50 → 20 adds 30. Clockwise motion raises
            // total in both. A pair straddling the horizontal line, or one that is exactly 0, adds
            // nothing.
            if ((tempAngle1 < 0) && (tempAngle2 < 0))
            {
                total = total + Mathf.Abs(tempAngle2) - Mathf.Abs(tempAngle1);
                carScript.steer = total / carScript.divider;
            }
            if ((tempAngle1 > 0) && (tempAngle2 > 0))
            {
                total = total + Mathf.Abs(tempAngle1) - Mathf.Abs(tempAngle2);
                carScript.steer = total / carScript.divider;
            }
            if (total >= prevtotal)
            {
                isClockwise = true;
            }
            else if (total <= prevtotal)
            {
                isClockwise = false;
            }
            prevtotal = total;
        }
        // The next OnDrag compares against this value.
        angle1 = angle2;
        p1 = touch;
    }

    void OnUp()
    {
        // OnDown replaces angle1 before the next drag, so this value matters only until then.
        angle1 = angle2;
        isMouseUp = true;
    }

    float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
    {
        float xDiff = p2.x - p1.x;
        float yDiff = p2.y - p1.y;
        return Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;
    }

    void OnGUI()
    {
        if (transform != null)
        {
            // Also bounds the unclamped keyboard additions from Update.
            if (total > 270)
            {
                total = 270;
            }
            if (total < -270)
            {
                total = -270;
            }
            GUI.color = new Color32(255, 255, 255, 150);
            GUI.depth = 2;
            GUI.color = new Color32(255, 255, 255, 255);
            // The pivot is in GUI coordinates, with y from the top, unlike the flipped centre
            // OnDown and OnDrag use. A positive total rotates the wheel clockwise.
            GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width / 2, sty + steeringRect.height / 2));           
                // Hidden while stopsteer is false or TimeController reports time over or pause.
                if (stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused)
                GUI.DrawTexture(steeringRect, texture_steering);
        }
    }

}

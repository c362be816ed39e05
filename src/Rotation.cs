/*
 * Drives a vehicle's steering from an on-screen wheel. In the editor the wheel follows the
 * Horizontal axis or a mouse drag; on other platforms it follows touches that begin inside a touch
 * zone. OnDown records the pointer's angle around the wheel centre, each OnDrag turns the change
 * in angle into the running total, and OnUp starts the return to centre that Update then carries
 * out frame by frame. The total is kept near ±270 degrees, is written to CarController's steer
 * divided by its divider, and is used by OnGUI to rotate the drawn wheel texture. Positions and
 * sizes come from Utils, which scales values from an 800×480 reference layout to the current
 * screen.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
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
    /// <summary>
    /// Last total seen by OnDrag, compared with the new total only to set isClockwise.
    /// </summary>
    private float prevtotal;
    private bool isClockwise;
    /// <summary>
    /// Static, so one flag is shared by every Rotation instance. When it is false, OnGUI skips
    /// drawing, but Update still processes steering input.
    /// </summary>
    public static bool stopsteer=true;
    private bool isPaused;
    private int Platform;
    RaycastHit hit;
    RaycastHit hit2;
    /// <summary>
    /// Finger that began inside the touch zone. Only its Ended or Canceled phase releases the
    /// wheel.
    /// </summary>
    private int steeringFingerId;

    /// <summary>
    /// While isPaused is true, Update ignores all input and skips the return to centre, so total
    /// and the car's steer hold their values. OnGUI still draws the wheel.
    /// </summary>
    void Pause( bool val  )
	{
		isPaused = val;
	}

    void Start()
    {
        // Load replaces any texture assigned in the Inspector. Start needs this texture's width
        // and height to size both rectangles, so a missing "steering" resource leaves null and the
        // width reads below throw.
        texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
        // Example on a 1600×960 screen: sty = 280/480·960 = 560 and stx = 20/800·1600 = 40, the
        // wheel's top-left corner in GUI coordinates, with y measured from the top.
        sty = Utils.getY(280);
        stx = Utils.getX(20);
        flag = false;
        carScript = (CarController)transform.GetComponent("CarController");

        // Width and height are both scaled with getX, so the wheel keeps its proportions whatever
        // the screen's aspect ratio.
        steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width), Utils.getX(texture_steering.height));
        // The touch zone starts at the left screen edge and 30 unscaled pixels above the wheel,
        // and is padded wider and taller than it. isInBounds tests against this rectangle, not the
        // drawn one.
        steeringRect2 = new Rect(0, sty - 30, Utils.getX(texture_steering.width + 10), Utils.getY(texture_steering.height + 80));
        Platform = (int)Application.platform;
        
		
    }

    void Update()
    {
		if( ! isPaused ){
        int numberOfTouches = Input.touchCount;

        // Only the editor uses keyboard and mouse. Every other platform, desktop players included,
        // takes the touch branch.
        if (Platform == (int)RuntimePlatform.OSXEditor ||
            Platform == (int)RuntimePlatform.WindowsEditor)
        {
            // At full deflection the axis adds 8 degrees per frame. Clearing isMouseUp stops the
            // return to centre while the key is held.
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
            // GetMouseButton is also true in the frame the button goes down, so OnDrag runs right
            // after OnDown. Because p1 was just set, that first drag adds nothing. The mouse needs
            // no touch-zone check.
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
            // With no touches the wheel is released every frame, which keeps the return to centre
            // running.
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
                // A Moved touch from any finger inside the zone drags the wheel. The finger id is
                // checked only on release.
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
        // Each frame total moves toward 0 by getX(14), which is 28 on a 1600-wide screen. The step
        // that would cross 0 snaps to 0 and clears isMouseUp. Example: 40 → 12 → 0.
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
        // Touch y counts from the bottom and GUI rectangles from the top, so y is flipped before
        // the Contains test.
        Vector2 posi = new Vector2(position.x, Screen.height - position.y);
        return steeringRect2.Contains(posi);
    }

    void OnDown(Vector2 touch)
    {
        isMouseUp = false;
        p1 = touch;

        // Wheel centre in screen coordinates, with y from the bottom, to match the pointer
        // position it is measured against.
        angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
    }

    void OnDrag(Vector2 touch)
    {
        // angle2 is measured to p1, the point saved by the previous call, and p1 takes the new
        // position only at the end. Each call therefore applies the movement of the step before.
        angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
        
     // The clamp runs before this step's change, so total can pass ±270 by one step until the next
     // OnDrag or OnGUI clamps it.
     if (total > 270)
        {
            total = 270;
        }
        if (total < -270)
        {
            total = -270;
        }

        // Angles are truncated to whole degrees, so movement under a degree adds nothing. Atan2
        // gives −180..180, with 0 pointing right and counter-clockwise positive.
        int tempAngle1 = (int)angle1;
        int tempAngle2 = (int)angle2;
        if (tempAngle1 != tempAngle2)
        {
            // Below the centre, moving from −30 to −60 adds 30; above it, moving from 60 to 30
            // also adds 30. Either way, clockwise screen motion raises total. If the two angles
            // lie on opposite sides of the horizontal line, or either is 0, the step adds nothing.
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
        // Kept for the next OnDrag to compare against.
        angle1 = angle2;
        p1 = touch;
    }

    void OnUp()
    {
        // The next OnDown overwrites angle1 with a freshly measured angle.
        angle1 = angle2;
        isMouseUp = true;
    }

    float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
    {
        float xDiff = p2.x - p1.x;
        float yDiff = p2.y - p1.y;
        // Inside this method, the parameters p1 and p2 hide the fields of the same names.
        return Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;
    }

    void OnGUI()
    {
        if (transform != null)
        {
            // This clamp also covers keyboard changes made in Update, which add to total with no
            // limit of their own.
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
            // RotateAroundPivot takes its pivot in GUI coordinates, so here the centre uses sty +
            // height/2 without the flip used in OnDown and OnDrag. A positive total turns the
            // texture clockwise on screen.
            GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width / 2, sty + steeringRect.height / 2));
            
            // Drawing stops when stopsteer is false or when TimeController's static flags report
            // time over or pause. Input handling in Update carries on regardless.
            if (stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused)
                GUI.DrawTexture(steeringRect, texture_steering);
        }
    }
}

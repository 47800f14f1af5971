/*
 * Acts as an on-screen joystick: tk2d press and release events toggle isTouch. Each frame the knob
 * sprite follows the touch within range of this object's centre, fading in while held and easing
 * back and fading out when released. input, xinput and yinput give the knob offset divided by
 * range, so input lies in 0..1 and the axes lie in -1..1. A direction arrow turns toward the angle
 * from AngleCtrl.
 */
using UnityEngine;

public class CarUICtrl : MonoBehaviour {
    public bool isTouch;
    public float range = 10;
    public tk2dSprite touchPoint;
	public tk2dSprite touchDir;
	public tk2dUIItem touchzone;
    public float angle;
    public Camera uicamera;
    Vector3 touchPosition;
    Vector2 touchSave;
    float pointDistance;

    public float input;
    public float xinput;
	public float yinput;
    public Vector3 pointLocalPosition = Vector3.one;
	// Use this for initialization
	void Start () {
        GetComponent<tk2dUIItem>().OnUp += OnUp;
        GetComponent<tk2dUIItem>().OnDown += OnDown;
	}

	// Update is called once per frame
	void Update () 
    {
        if (isTouch)
        {
            if (touchPoint.color.a < 0.8f)
            {
                touchPoint.color = new Color(1, 1, 1, touchPoint.color.a + Time.deltaTime * 5);
            }

            // Converts the screen touch to world space and takes the knob's own depth, so only x
            // and y affect the distance.
            touchPosition = uicamera.ScreenToWorldPoint(touchzone.Touch.position);
            touchPosition.z = touchPoint.transform.position.z;
            pointDistance = Vector2.Distance(transform.position, touchPosition);
            // Clamps the knob to the circle edge: with range 10, a touch 15 units away ends up 10
            // units away in the same direction.
            if (pointDistance > range)
            {
                pointDistance = range;
                touchPosition = (touchPosition - transform.position).normalized;                
                touchSave = new Vector2(touchPosition.x, touchPosition.y);
                touchSave *= range;
                touchPosition = transform.position + new Vector3(touchSave.x, touchSave.y, touchPosition.z);
                touchPosition.z = touchPoint.transform.position.z;
                
            }
            touchPoint.transform.position = touchPosition;
            
            AngleCtrl();

			touchDir.transform.rotation = Quaternion.Lerp(touchDir.transform.rotation,Quaternion.Euler(0,0,angle),5f * Time.deltaTime); 

            input = pointDistance / range;
            xinput = (touchPoint.transform.position.x - transform.position.x) / range;
			yinput = (touchPoint.transform.position.y - transform.position.y) / range;
        }
        else
        {
            if (touchPoint.color.a > 0.5f)
            {
                touchPoint.color = new Color(1, 1, 1, touchPoint.color.a - Time.deltaTime * 2);
            }

            xinput = 0;
			yinput = 0;
            input = 0;

            touchPosition = transform.position;
            touchPosition.z = touchPoint.transform.position.z;
            touchPoint.transform.position = Vector3.Lerp(touchPoint.transform.position, touchPosition,10 * Time.deltaTime);  

			touchDir.transform.rotation = Quaternion.Lerp(touchDir.transform.rotation,Quaternion.Euler(0,0,0),5f * Time.deltaTime); 
        }

        // Both branches move the knob, so its local z is forced back to -0.15 afterwards.
        pointLocalPosition = touchPoint.transform.localPosition;
        pointLocalPosition.z = -0.15f;
        touchPoint.transform.localPosition = pointLocalPosition;

	}
    void AngleCtrl()
    {
        touchSave = touchPoint.transform.position - transform.position;
        angle = Vector2.Angle(Vector2.up,touchSave.normalized);

        if (touchPoint.transform.position.x > transform.position.x)
        {
            // Vector2.Angle only returns 0..180, so positions to the right are mirrored: a knob
            // straight to the right gives 90, which becomes 270.
            angle = 360 - angle;
        }

		
    }

    void OnUp()
    {
        isTouch = false;
    }
    void OnDown()
    {
        isTouch = true;
    }
}

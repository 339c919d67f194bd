using UnityEngine;
using System.Collections.Generic;

public class CamSwipe : MonoBehaviour
{
    private Vector3 fp;   //First touch position
    private Vector3 lp;   //Last touch position
    private float dragDistance;  //minimum distance for a swipe to be registered

    private List<Vector3> touchPositions = new List<Vector3>();

    public Vector2 dv;

	void Start()
	{
		// With integer maths, a screen 1080 high gives a drag threshold of 216 pixels.
		dragDistance = Screen.height * 20 / 100; //dragDistance is 20% height of the screen
	}

	void Update() {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                touchPositions.Add(touch.position);
            }
            // A touch that ends without a recorded start, for example one that began before this
            // object was enabled, is skipped.
            if (touch.phase == TouchPhase.Ended && touchPositions.Count > 0)
            {
                // The swipe runs from where the touch began to where it ended.
                fp = touchPositions[touchPositions.Count - 1];
                lp = touch.position;
                touchPositions.Clear();

                if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                {
                    // dv holds the last swipe vector in pixels.
                    dv = new Vector2((lp.x - fp.x), (lp.y - fp.y));
                    //It's a drag
                    //check if the drag is vertical or horizontal
                    if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                    {   //If the horizontal movement is greater than the vertical movement...
                        if ((lp.x > fp.x))  //If the movement was to the right)
                        {   //Right swipe
                            Debug.Log("Right Swipe");
                        }
                        else
                        {   //Left swipe
                            Debug.Log("Left Swipe");
                        }
                    }
                    else
                    {   //the vertical movement is greater than the horizontal movement
                        if (lp.y > fp.y)  //If the movement was up
                        {   //Up swipe
                            Debug.Log("Up Swipe");
                        }
                        else
                        {   //Down swipe
                            Debug.Log("Down Swipe");
                        }
                    }
                }

            }

        }
	}
}

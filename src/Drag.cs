/*
 * Lets the player drag a sprite with the mouse. When the sprite's world position enters a
 * rectangle set for its object name, it hands the step to the Scene3 component on Canvas1 and
 * removes itself. OnMouseDown records the grab offset and stores the start position in the
 * GameManager singleton. OnMouseDrag moves the object each frame and tests the zones, and
 * OnMouseUp puts the object back at the stored position. Zones are tested during the drag, not on
 * release, so a piece snaps into place the moment it crosses into its area.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    private Vector3 screenPoint;
    /// <summary>
    /// World-space distance from the cursor to the object at pick-up; adding it back during the
    /// drag keeps the grabbed point under the cursor instead of jumping the object's pivot there.
    /// </summary>
    private Vector3 offset;

    // Add events for action used.
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;

        // Run action if do event.
        if (ActionDownEvent != null) ActionDownEvent();
        // Stored in the singleton rather than in this component, so it holds the pick-up point of
        // whichever draggable was grabbed last; OnMouseUp returns the object there.
        GameManager.Instance.old_position = gameObject.transform.position;

        // Stops this object's Animator while it is held, which needs an Animator on the same
        // object.
        gameObject.GetComponent<Animator>().enabled = false;
        GameObject.Find("click_sound").GetComponent<AudioSource>().Play();
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        // Run action if do event.
        if (ActionMoveEvent != null) ActionMoveEvent();

        //*****************sezer**************//

        if (transform.name == "sezer")
        {
            // Bounds are strict and in world units: at (4.5, -1.5) the scissors are inside x 3..6
            // and y -2.77..-0.61. flag1 is raised here, so this placement can succeed only once.
            if (gameObject.transform.position.x < 6f && gameObject.transform.position.x > 3f && gameObject.transform.position.y < -0.61f && gameObject.transform.position.y > -2.77f && !GameManager.Instance.sezer_cutting_flag1)
            {
                GameManager.Instance.sezer_cutting_flag1 = true;
                gameObject.transform.localPosition = new Vector3(4.53f, -2.95f, 0f);
                gameObject.GetComponent<SpriteRenderer>().flipX = true;
                GameObject.Find("Canvas1").GetComponent<Scene3>().sezering();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        //*****************shawer**************//

        if (transform.name == "shawer")
        {
            // The shower and the iron test the same rectangle; only the object name decides which
            // Scene3 method runs.
            if (gameObject.transform.position.x < 3.13f && gameObject.transform.position.x > -2.3f && gameObject.transform.position.y < 2.14f && gameObject.transform.position.y > -1.89f)
            {
                GameObject.Find("Canvas1").GetComponent<Scene3>().shawering();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        //*****************iron**************//

        if (transform.name == "iron")
        {
            if (gameObject.transform.position.x < 3.13f && gameObject.transform.position.x > -2.3f && gameObject.transform.position.y < 2.14f && gameObject.transform.position.y > -1.89f)
            {
                // The iron is snapped to a fixed local position and iron_flag raised before
                // Scene3.ironing is called.
                gameObject.transform.localPosition = new Vector3(-2.85f, -0.46f, 0f);
                GameManager.Instance.iron_flag = true;
                GameObject.Find("Canvas1").GetComponent<Scene3>().ironing();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        //*****************chalk**************//

        if (transform.name == "chalk")
        {
            if (gameObject.transform.position.x < 6.16f && gameObject.transform.position.x > -3.3f && gameObject.transform.position.y < 3.18f && gameObject.transform.position.y > -3.12f)
            {
                GameObject.Find("Canvas1").GetComponent<Scene3>().chalking();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        //*****************sezer cutting**************//

        if (transform.name == "sezer")
        {
            // Fires only while sezer_cutting_flag2 is true and clears it at once, so each raising
            // of the flag gives one call to sezer_cutting.
            if (gameObject.transform.position.x < 6.16f && gameObject.transform.position.x > -3.3f && gameObject.transform.position.y < 3.18f && gameObject.transform.position.y > -3.12f && GameManager.Instance.sezer_cutting_flag2)
            {
                GameManager.Instance.sezer_cutting_flag2 = false;
                GameObject.Find("Canvas1").GetComponent<Scene3>().sezer_cutting();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }

        //*****************stitching**************//

        if (transform.name == "stitching-machine")
        {
            if (gameObject.transform.position.x < 3.46f && gameObject.transform.position.x > -1.44f && gameObject.transform.position.y < 2.29f && gameObject.transform.position.y > -2.57f)
            {
                GameObject.Find("Canvas1").GetComponent<Scene3>().stitching_dress();
                Destroy(gameObject.GetComponent<Drag>());
            }
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // Run action if do event.
        if (ActionUpEvent != null) ActionUpEvent();
        // Any release that reaches here puts the object back where the press began, so a drop
        // outside every zone undoes the drag.
        gameObject.transform.position = GameManager.Instance.old_position;
    }

    // A drop inside a zone destroys this component, so OnMouseUp does not run; the cursor hidden
    // on pick-up is shown again here.
    void OnDestroy()
    {
        Cursor.visible = true;
    }
}

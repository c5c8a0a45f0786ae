/*
 * Uses the same press-drag-release handling as the Scene3 dragger, for the care tools of later
 * stages. Each named object has a world-space rectangle, and entering it calls the matching method
 * on the Scene4, Scene6 or Scene7 component found by object name, then removes this component. The
 * press also switches off a hint: the tissue's Animator for the tissue paper, or the indicator
 * object for every other tool. The tissue paper is the one case that needs repeated work: it fades
 * a stain a little on every drag frame spent in its zone instead of firing on first entry.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    private Vector3 screenPoint;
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
        // Shared through GameManager with the other draggers; OnMouseUp restores it.
        GameManager.Instance.old_position = gameObject.transform.position;

        if (transform.name == "tissue_paper")
        {
            GameObject.Find("tissue").GetComponent<Animator>().enabled = false;
        }
        else
        {
            // For any tool other than the tissue paper, the indicator is parked at world x = 10,
            // set to animator state 2 and then has its Animator stopped.
            GameObject.Find("indicator").transform.position = new Vector3(10f, 0f, 0);
            GameObject.Find("indicator").GetComponent<Animator>().SetInteger("state", 2);
            GameObject.Find("indicator").GetComponent<Animator>().enabled = false;
        }
        GameObject.Find("click_sound").GetComponent<AudioSource>().Play();

    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        // Run action if do event.
        if (ActionMoveEvent != null) ActionMoveEvent();

        //*****************milking*****************//

        if (transform.name == "jug")
        {
            // A jug inside the small box x -0.34..0.87, y -1.18..0.48 is snapped to a fixed spot
            // before Scene4 starts pouring.
            if (gameObject.transform.position.x < 0.87f && gameObject.transform.position.x > -0.34f && gameObject.transform.position.y < 0.48f && gameObject.transform.position.y > -1.18f)
            {
                gameObject.transform.localPosition = new Vector3(0.43f, -0.19f, 0);
                GameObject.Find("Scene4").GetComponent<Scene4>().milk_pouring();
                Destroy(gameObject.GetComponent<Drag1>());
            }
        }
        //***********thermometer**********//

        if (transform.name == "thermometer")
        {
            // Thermometer, stethoscope and ice pack all report to the Scene6 component; only the
            // first two are snapped to a fixed local spot first.
            if (gameObject.transform.position.x < -0.33f && gameObject.transform.position.x > -1.72f && gameObject.transform.position.y < -0.15f && gameObject.transform.position.y > -1.35f)
            {
                gameObject.transform.localPosition = new Vector3(-0.929f, -0.684f, 0);
                GameObject.Find("Scene6").GetComponent<Scene6>().thermometer();
                Destroy(gameObject.GetComponent<Drag1>());
            }
        }


        //***********stethoscope**********//

        if (transform.name == "stethoscope")
        {
            // This box is under half a unit tall (y -1.686..-1.188), so the stethoscope must be
            // brought in fairly precisely.
            if (gameObject.transform.position.x < 1.451f && gameObject.transform.position.x > -0.46f && gameObject.transform.position.y < -1.188f && gameObject.transform.position.y > -1.686f)
            {
                gameObject.transform.localPosition = new Vector3(0.361f, -1.563f, 0);
                GameObject.Find("Scene6").GetComponent<Scene6>().stethoscope();
                Destroy(gameObject.GetComponent<Drag1>());
            }
        }

        //*****************ice_pack**************//

        if (transform.name == "ice-pack")
        {
            if (gameObject.transform.position.x < 1.97f && gameObject.transform.position.x > -1.18f && gameObject.transform.position.y < 0.86f && gameObject.transform.position.y > 0f)
            {
                GameObject.Find("Scene6").GetComponent<Scene6>().ice();
                Destroy(gameObject.GetComponent<Drag1>());
            }
        }

        //***************injection**************//

        if (transform.name == "injection")
        {
            // The injection only snaps into place and stops being draggable; no scene method is
            // called from here.
            if (gameObject.transform.position.x < 2.45f && gameObject.transform.position.x > 0.9f && gameObject.transform.position.y < 0.03f && gameObject.transform.position.y > -1.1f)
            {
                gameObject.transform.localPosition = new Vector3(1.5f, -0.31f, 0f);
                Destroy(gameObject.GetComponent<Drag1>());
            }
        }

        //*************swabbing**************//

        if (transform.name == "tissue_paper")
        {
            // OnMouseDrag runs every frame while the button is held, so keeping the tissue in this
            // box lowers spot1's alpha by 0.005 per frame even without moving. From full opacity
            // it takes about 180 frames ((1 - 0.1) / 0.005) to drop below 0.1.
            if (gameObject.transform.position.x < 0.72f && gameObject.transform.position.x > -0.328f && gameObject.transform.position.y < -0.324f && gameObject.transform.position.y > -0.84f)
            {
                // RGB is forced to white each frame; only alpha carries over from the previous
                // value.
                GameObject.Find("spot1").GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GameObject.Find("spot1").GetComponent<SpriteRenderer>().color.a - 0.005f);
                if (GameObject.Find("spot1").GetComponent<SpriteRenderer>().color.a < 0.1f)
                {

                    // Once the stain is nearly clear, the tissue is tweened to world (10, 0, 0)
                    // over one second and the component is removed so it cannot be dragged again.
                    iTween.MoveTo(GameObject.Find("tissue_paper"), iTween.Hash("position", new Vector3(10f, 0f, 0f), "time", 1f, "easetype", "easeInOutBack"));
                    Destroy(gameObject.GetComponent<Drag1>());
                }
            }
        }

        //*****************feeding**************//

        if (transform.name == "feeder")
        {
            // A feeder entering the box x -0.82..0.82, y -1.27..-0.81 is snapped just below it at
            // (0.04, -1.43), and Scene7.milking starts.
            if (gameObject.transform.position.x < 0.82f && gameObject.transform.position.x > -0.82f && gameObject.transform.position.y < -0.81f && gameObject.transform.position.y > -1.27f)
            {
                gameObject.transform.localPosition = new Vector3(0.04f, -1.43f, 0f);
                GameObject.Find("Scene7").GetComponent<Scene7>().milking();
                Destroy(gameObject.GetComponent<Drag1>());
            }

        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // Run action if do event.
        if (ActionUpEvent != null) ActionUpEvent();
        // Release outside every zone returns the tool to its pick-up position.
        gameObject.transform.position = GameManager.Instance.old_position;
    }

    // A drop inside a zone destroys this component, so OnMouseUp does not run; the cursor hidden
    // on pick-up is shown again here.
    void OnDestroy()
    {
        Cursor.visible = true;
    }
}

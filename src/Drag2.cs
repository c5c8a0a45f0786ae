/*
 * Handles dragging for the tissue paper and the feeder. Pick-up stops each one's Animator,
 * dragging tests a world-space box for each name, and release returns the object to the position
 * saved in GameManager. The tissue paper fades the spot1 stain while held in its box, playing a
 * scratching sound at the start of the fade. When the stain is nearly gone, it sends the tissue
 * away, brings the Button object in and removes this component. The feeder calls Scene7.milking on
 * first entry into its box.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class Drag2 : MonoBehaviour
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
        GameManager.Instance.old_position = gameObject.transform.position;

        // Each name stops its own hint Animator; the feeder's is looked up by name, so it is
        // whichever active object is called feeder.
        if (transform.name == "tissue_paper")
            GameObject.Find("tissue").GetComponent<Animator>().enabled = false;

        if (transform.name == "feeder")
            GameObject.Find("feeder").GetComponent<Animator>().enabled = false;

        GameObject.Find("click_sound").GetComponent<AudioSource>().Play();
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        // Run action if do event.
        if (ActionMoveEvent != null) ActionMoveEvent();

        //**************swabbing****************//

        if (transform.name == "tissue_paper")
         {
            if (gameObject.transform.position.x < 0.72f && gameObject.transform.position.x > -0.328f && gameObject.transform.position.y < -0.324f && gameObject.transform.position.y > -0.84f)
            {
                // Alpha falls 0.005 per held frame inside the box while RGB is reset to white,
                // about 180 frames from 1 to below 0.1.
                GameObject.Find("spot1").GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GameObject.Find("spot1").GetComponent<SpriteRenderer>().color.a - 0.005f);
                // The scratch starts while alpha is above 0.9, roughly the first 20 in-zone frames
                // from full opacity ((1 - 0.9) / 0.005), and is not restarted while it plays.
                if (GameObject.Find("spot1").GetComponent<SpriteRenderer>().color.a > 0.9f && !GameObject.Find("Scratching").GetComponent<AudioSource>().isPlaying)
                    GameObject.Find("Scratching").GetComponent<AudioSource>().Play();
                if (GameObject.Find("spot1").GetComponent<SpriteRenderer>().color.a < 0.1f)
                {
                    // Stopping the scratch here ends the sound if it is still playing when the
                    // stain clears.
                    GameObject.Find("Scratching").GetComponent<AudioSource>().Stop();
                    // The Button moves in local coordinates after a 1.2 s delay, while the tissue
                    // leaves at once for world (10, 0, 0).
                    iTween.MoveTo(GameObject.Find("Button"), iTween.Hash("position", new Vector3(364f, -212f, 0f), "time", 1f, "delay", 1.2f, "easeType", "easeInOutBack", "islocal", true));
                    iTween.MoveTo(GameObject.Find("tissue_paper"), iTween.Hash("position", new Vector3(10f, 0f, 0f), "time", 1f, "easetype", "easeInOutBack"));                  
                    Destroy(gameObject.GetComponent<Drag2>());

                }
            }
        }

    //*************feeding**************//

    if (transform.name == "feeder")
        {
            if (gameObject.transform.position.x < 0.82f && gameObject.transform.position.x > -0.82f && gameObject.transform.position.y < -0.81f && gameObject.transform.position.y > -1.27f)
            {
                // The feeder snaps to (0.04, -1.43), below its box, before Scene7.milking is
                // called.
                gameObject.transform.localPosition = new Vector3(0.04f, -1.43f, 0f);
                GameObject.Find("Scene7").GetComponent<Scene7>().milking();
                Destroy(gameObject.GetComponent<Drag2>());
            }
            
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // Run action if do event.
        if (ActionUpEvent != null) ActionUpEvent();
        // A release outside both boxes returns the object to its pick-up position.
        gameObject.transform.position = GameManager.Instance.old_position;
    }

    // A drop inside a zone destroys this component, so OnMouseUp does not run; the cursor hidden
    // on pick-up is shown again here.
    void OnDestroy()
    {
        Cursor.visible = true;
    }
}

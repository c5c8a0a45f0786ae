/*
 * Runs the level-select screen. A button press records the chosen level number in GameManager,
 * plays a particle effect at that button, locks all six buttons and, after 1.5 seconds, shows the
 * loading canvas. Scene3 is loaded once the PlayerPrefs load flag reads 1, and Escape returns to
 * Scene1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene2 : MonoBehaviour
{
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject btn4;
    public GameObject btn5;
    public GameObject btn6;

    public GameObject selection_sound;
    public GameObject loading_canvas;
    public GameObject particle;

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("load", 0);
        loading_canvas.SetActive(false);
        // 0 means no level chosen; it stays 0 if Selection gets a number outside 1..6.
        GameManager.Instance.selection = 0;
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.bottom);
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("load") == 1)
        {
            SceneManager.LoadScene("Scene3");

            PlayerPrefs.SetInt("load", 0);
        }
        //back pressed//
        if (Input.GetKey(KeyCode.Escape))
        {
            // The music object kept alive from Scene1 is removed first, since Scene1's Start plays
            // its own bg_sound and keeps it alive again.
            Destroy(GameObject.Find("bg_sound"));
            SceneManager.LoadScene("Scene1");

        }



    }


    //****************for level selection********************//
    public void Selection(int number)
    {

        selection_sound.GetComponent<AudioSource>().Play();
        // All six buttons are disabled together, so a second tap cannot pick another level or
        // schedule next_scene twice during the 1.5 s wait.
        btn1.GetComponent<Button>().enabled = false;

        btn2.GetComponent<Button>().enabled = false;
        btn3.GetComponent<Button>().enabled = false;
        btn4.GetComponent<Button>().enabled = false;
        btn5.GetComponent<Button>().enabled = false;
        btn6.GetComponent<Button>().enabled = false;
        // Invoke calls next_scene by its name string, so renaming that method would silently stop
        // the delayed step.
        Invoke("next_scene", 1.5f);
        Debug.Log("Buton Active");
        // Each case puts the particle at its button's world position; for example, 4 plays it at
        // (-3.91, -2.44) and stores 4. Any other number leaves the selection unchanged, but the
        // buttons stay locked and next_scene still runs.
        switch (number)
        {
            case 1:
                particle.transform.position = new Vector3(3.79f, -2.44f, 0f);
                particle.GetComponent<ParticleSystem>().Play();
                GameManager.Instance.selection = 1;
                break;
            case 2:
                particle.transform.position = new Vector3(-0.04f, 0.92f, 0f);
                particle.GetComponent<ParticleSystem>().Play();
                GameManager.Instance.selection = 2;
                break;
            case 3:
                particle.transform.position = new Vector3(3.79f, 0.92f, 0f);
                particle.GetComponent<ParticleSystem>().Play();
                GameManager.Instance.selection = 3;
                break;
            case 4:
                particle.transform.position = new Vector3(-3.91f, -2.44f, 0f);
                particle.GetComponent<ParticleSystem>().Play();
                GameManager.Instance.selection = 4;
                break;
            case 5:
                particle.transform.position = new Vector3(-0.08f, -2.44f, 0f);
                particle.GetComponent<ParticleSystem>().Play();
                GameManager.Instance.selection = 5;
                break;
            case 6:
                particle.transform.position = new Vector3(-4.12f, 0.92f, 0f);
                particle.GetComponent<ParticleSystem>().Play();
                GameManager.Instance.selection = 6;
                break;
        }
    }
    void next_scene()
    {
        TeldetixAli.ShowInterstitial();
        // Showing the loading canvas is the last step here; the move to Scene3 waits on the load
        // flag polled in Update.
        loading_canvas.SetActive(true);

    }
}

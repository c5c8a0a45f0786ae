/*
 * Drives the title screen: it starts background music that survives later scene loads, opens and
 * closes an exit prompt, and moves to Scene2 once the load flag in PlayerPrefs reads 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene1 : MonoBehaviour
{
    public GameObject play_saound;
    public GameObject bg_sound;
    public GameObject exit;
    public GameObject loading_canvas;
    // Use this for initialization
    void Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.bottom);

        PlayerPrefs.SetInt("load", 0);
        loading_canvas.SetActive(false);
        bg_sound.GetComponent<AudioSource>().Play();
        // Kept across scene loads; Scene2 destroys it by name before going back here.
        DontDestroyOnLoad(bg_sound);



    }
    void Update()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            exit.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        // PlayerPrefs persists, so the flag is put back to 0 right after the load request; a stale
        // 1 would otherwise trigger the jump again.
        if (PlayerPrefs.GetInt("load") == 1)
        {
            SceneManager.LoadScene("Scene2");

            PlayerPrefs.SetInt("load", 0);
        }


    }
    //plays level scene//
    public void play()
    {
        play_saound.GetComponent<AudioSource>().Play();
        loading_canvas.SetActive(true);
    }

    //open rate us//
    public void rate_us()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.babycaregame");
    }

    //links more games//
    public void more_games()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    //exit game//
    public void yes()
    {
        Application.Quit();
    }

    //exit no//
    public void no()
    {
        // x = 1150 returns the prompt to where it sits until Escape centres it at (0, 0, 0).
        exit.transform.localPosition = new Vector3(1150f, 0f, 0f);
    }
}

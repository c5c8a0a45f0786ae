/*
 * Runs one tailoring mini-game scene as a fixed chain of stages: a straight cut that drains a
 * guide line, two rounds of spraying water, ironing that fades the water, a chalk trace, a timed
 * cut along an iTween path that sends four cloth pieces away, a thread colour pick, and a
 * stitching run that reveals the next button. Each stage ends by enabling the collider or animator
 * of the next tool. That hand-off comes either from a coroutine or from an iTween oncomplete
 * callback that names a method of this component, so those method names must stay as they are.
 * Per-frame progress lives in Update, gated by two private flags and by the sezer_flag and
 * iron_flag fields on the GameManager singleton, which Start resets. Fill and move amounts are
 * fixed per frame, so the length of those stages depends on frame rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene3 : MonoBehaviour
{
    /// <summary>
    /// The tools move in world space, but the *_bg objects are always tweened with islocal set, so
    /// their coordinates (-812, -369 and so on) are local positions.
    /// </summary>
    public GameObject sezer, line, round_cloth, shawer, iron, chalk, cloth, cloth_pieces, sezer_bg, shawer_bg, iron_bg;
    /// <summary>
    /// Running height of the sezer during the first cut. Update adds 0.017 per frame and writes it
    /// back with x pinned at 4.53, so the inspector value, not the object's current position, sets
    /// the starting height.
    /// </summary>
    public float sezer_position_y;
    /// <summary>
    /// new_sezer replaces the sezer sprite when the first cut ends. The six plain colour sprites
    /// are thread lines that thread_selection assigns to thread_doted_lines.
    /// </summary>
    public Sprite new_sezer, red, green, blue, purple, brown, pink;
    /// <summary>
    /// The round and cloth variants are picked in Start from GameManager.Instance.selection.
    /// </summary>
    public Sprite round_red, round_green, round_blue, round_purple, round_brown, round_pink;
    public Sprite cloth_red, cloth_green, cloth_blue, cloth_purple, cloth_brown, cloth_pink;
    /// <summary>
    /// One set of five section sprites per colour. Start copies the matching set onto middle and
    /// the four corner objects, and sezering2 later moves the corners apart.
    /// </summary>
    public Sprite middle_red, lower_right_red, upper_right_red, upper_left_red, lower_left_red;
    public Sprite middle_green, lower_right_green, upper_right_green, upper_left_green, lower_left_green;
    public Sprite middle_blue, lower_right_blue, upper_right_blue, upper_left_blue, lower_left_blue;
    public Sprite middle_brown, lower_right_brown, upper_right_brown, upper_left_brown, lower_left_brown;
    public Sprite middle_pink, lower_right_pink, upper_right_pink, upper_left_pink, lower_left_pink;
    public Sprite middle_purple, lower_right_purple, upper_right_purple, upper_left_purple, lower_left_purple;
    /// <summary>
    /// particle1 is played and stopped by shawering_delay. The water layers are set to full alpha
    /// there and faded by Update while iron_flag is set. doted_lines and complete_lines fill in
    /// opposite directions during the chalk trace.
    /// </summary>
    public GameObject particle1, water_layer1, water_layer2, doted_lines, complete_lines;   
    public GameObject middle, lower_right, upper_right, upper_left, lower_left, cutting_sound, shower_sound, star_particle, selection_sound, line_sound, machine_sound, next_btn, iron_sound;
    /// <summary>
    /// The six colour buttons are grown by sezering2 and shrunk by thread_over. selection_panel is
    /// only active between those two steps.
    /// </summary>
    public GameObject red_btn, green_btn, blue_btn, purple_btn, brown_btn, pink_btn, selection_panel, threading_machine, thread_doted_lines;
    /// <summary>
    /// True while the chalk trace runs. chalking sets it, and Update clears it when doted_lines
    /// reaches zero.
    /// </summary>
    bool image_fill=false;
    /// <summary>
    /// True while the thread line fills. stitching_dress sets it, and Update clears it when the
    /// fill reaches one.
    /// </summary>
    bool thread_flag = false;
    
    // Use this for initialization
    void Start()
    {
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BottomCenter);
        // Selection 1 to 6 maps to pink, brown, red, blue, green and purple. Any other value
        // changes no sprite, so the ones assigned in the inspector remain.
        switch (GameManager.Instance.selection)
        {
            case 1:
                round_cloth.GetComponent<SpriteRenderer>().sprite = round_pink;
                cloth.GetComponent<SpriteRenderer>().sprite = cloth_pink;
                middle.GetComponent<SpriteRenderer>().sprite = middle_pink;
                lower_right.GetComponent<SpriteRenderer>().sprite = lower_right_pink;
                upper_right.GetComponent<SpriteRenderer>().sprite = upper_right_pink;
                upper_left.GetComponent<SpriteRenderer>().sprite = upper_left_pink;
                lower_left.GetComponent<SpriteRenderer>().sprite = lower_left_pink;

                break;

            case 2:
                round_cloth.GetComponent<SpriteRenderer>().sprite = round_brown;
                cloth.GetComponent<SpriteRenderer>().sprite = cloth_brown;
                middle.GetComponent<SpriteRenderer>().sprite = middle_brown;
                lower_right.GetComponent<SpriteRenderer>().sprite = lower_right_brown;
                upper_right.GetComponent<SpriteRenderer>().sprite = upper_right_brown;
                upper_left.GetComponent<SpriteRenderer>().sprite = upper_left_brown;
                lower_left.GetComponent<SpriteRenderer>().sprite = lower_left_brown;

                break;

            case 3:
                round_cloth.GetComponent<SpriteRenderer>().sprite = round_red;
                cloth.GetComponent<SpriteRenderer>().sprite = cloth_red;
                middle.GetComponent<SpriteRenderer>().sprite = middle_red;
                lower_right.GetComponent<SpriteRenderer>().sprite = lower_right_red;
                upper_right.GetComponent<SpriteRenderer>().sprite = upper_right_red;
                upper_left.GetComponent<SpriteRenderer>().sprite = upper_left_red;
                lower_left.GetComponent<SpriteRenderer>().sprite = lower_left_red;


                break;

            case 4:
                round_cloth.GetComponent<SpriteRenderer>().sprite = round_blue;
                cloth.GetComponent<SpriteRenderer>().sprite = cloth_blue;
                middle.GetComponent<SpriteRenderer>().sprite = middle_blue;
                lower_right.GetComponent<SpriteRenderer>().sprite = lower_right_blue;
                upper_right.GetComponent<SpriteRenderer>().sprite = upper_right_blue;
                upper_left.GetComponent<SpriteRenderer>().sprite = upper_left_blue;
                lower_left.GetComponent<SpriteRenderer>().sprite = lower_left_blue;

                break;

            case 5:
                round_cloth.GetComponent<SpriteRenderer>().sprite = round_green;
                cloth.GetComponent<SpriteRenderer>().sprite = cloth_green;
                middle.GetComponent<SpriteRenderer>().sprite = middle_green;
                lower_right.GetComponent<SpriteRenderer>().sprite = lower_right_green;
                upper_right.GetComponent<SpriteRenderer>().sprite = upper_right_green;
                upper_left.GetComponent<SpriteRenderer>().sprite = upper_left_green;
                lower_left.GetComponent<SpriteRenderer>().sprite = lower_left_green;
                break;
               
            case 6:
                round_cloth.GetComponent<SpriteRenderer>().sprite = round_purple;
                cloth.GetComponent<SpriteRenderer>().sprite = cloth_purple;
                middle.GetComponent<SpriteRenderer>().sprite = middle_purple;
                lower_right.GetComponent<SpriteRenderer>().sprite = lower_right_purple;
                upper_right.GetComponent<SpriteRenderer>().sprite = upper_right_purple;
                upper_left.GetComponent<SpriteRenderer>().sprite = upper_left_purple;
                lower_left.GetComponent<SpriteRenderer>().sprite = lower_left_purple;
                break;
        }
        // The machine starts at local (-10, -2) and is only brought to world (-5.93, -2.82) by
        // through_obj, once the chalk stage is being set up.
        threading_machine.transform.localPosition = new Vector3(-10f, -2f, 0f);
        // These flags live on GameManager.Instance rather than on this component, and Update reads
        // sezer_flag and iron_flag every frame, so they are cleared before any stage can begin.
        GameManager.Instance.sezer_cutting_flag1 = false;
        GameManager.Instance.sezer_cutting_flag2 = false;
        GameManager.Instance.iron_flag = false;
        GameManager.Instance.sezer_flag = false;
        // Only the sezer collider is turned on here. The shower, iron, chalk and machine colliders
        // are turned on one by one as each earlier stage ends.
        sezer.GetComponent<BoxCollider>().enabled = true;
        thread_flag = false;
        image_fill = false;
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey stays true on every frame the key is held, so this block can run on more than one
        // frame before the load takes effect.
        if (Input.GetKey(KeyCode.Escape))
        {
            Destroy(GameObject.Find("bg_sound"));
            SceneManager.LoadScene("Scene1");
        }
        // The thread fill rises by 0.0013 per frame, about 770 frames from 0 to 1. That is near
        // 12.8 s at 60 fps, inside the 14 s of animation that stitching_process plays.
        if (thread_flag)
        {
            thread_doted_lines.GetComponent<Image>().fillAmount = thread_doted_lines.GetComponent<Image>().fillAmount + 0.0013f;
            // complete_lines is shared with the chalk stage. That stage fills it, and this one
            // drains it while the thread line fills. stitching_dress sets fillClockwise before this
            // starts.
            complete_lines.GetComponent<Image>().fillAmount = complete_lines.GetComponent<Image>().fillAmount - 0.0013f;
            // Image clamps fillAmount to the range 0 to 1, so this exact comparison with 1 is
            // eventually met and the flag drops.
            if (thread_doted_lines.GetComponent<Image>().fillAmount==1)
            {
                thread_flag = false;
            }
        }
        // During the first cut the line loses 0.0035 per frame, about 286 frames in all. The sezer
        // climbs 0.017 per frame, roughly 4.9 units over the whole drain.
        if (GameManager.Instance.sezer_flag)
        {
            line.GetComponent<Image>().fillAmount = line.GetComponent<Image>().fillAmount - 0.0035f;
            sezer_position_y = sezer_position_y + 0.017f;
            sezer.transform.position = new Vector3(4.53f, sezer_position_y, 0f);
            Debug.Log("sezer move");
            // Clamping makes the fill land exactly on zero. sezer_flag is cleared at the end of
            // this block so the finishing tweens are queued only once.
            if (line.GetComponent<Image>().fillAmount==0)
            {
                cutting_sound.GetComponent<AudioSource>().Stop();
                sezer.GetComponent<Animator>().enabled = false;
                sezer.GetComponent<SpriteRenderer>().sprite = new_sezer;
                sezer.GetComponent<SpriteRenderer>().flipX = false;
                iTween.MoveTo(sezer, iTween.Hash("position", new Vector3(-5.71f, 2.87f, 0f), "time", 1f, "delay", 1f));
                // call_shawer fires when this tween completes, about 3 s after the line empties (2
                // s delay plus the 1 s move). By then the sezer has already reached its parking
                // spot.
                iTween.MoveTo(round_cloth, iTween.Hash("position", new Vector3(30f, 0f, 0f), "time", 1f, "delay", 2f,"easetype","easeInOutBack", "oncomplete", "call_shawer", "oncompletetarget", this.gameObject));
                GameManager.Instance.sezer_flag = false;
            }
        }
        // Each water layer loses 0.003 alpha per frame, going from 1 to 0 in about 333 frames.
        // Both layers are found by name on every frame, so the objects must keep these names and
        // stay active.
        if (GameManager.Instance.iron_flag)
        {
            GameObject.Find("water_layer1").GetComponent<SpriteRenderer>().color = 
                new Color(1f, 1f, 1f, GameObject.Find("water_layer1").GetComponent<SpriteRenderer>().color.a -0.003f);
            GameObject.Find("water_layer2").GetComponent<SpriteRenderer>().color =
                new Color(1f, 1f, 1f, GameObject.Find("water_layer2").GetComponent<SpriteRenderer>().color.a - 0.003f);
        }
        // The chalk trace is the inverse pair of fills: dotted drains while complete grows, each
        // by 0.0013 per frame, about 770 frames.
        if (image_fill)
        {
            doted_lines.GetComponent<Image>().fillAmount = doted_lines.GetComponent<Image>().fillAmount - 0.0013f;
            complete_lines.GetComponent<Image>().fillAmount = complete_lines.GetComponent<Image>().fillAmount + 0.0013f;
            if (doted_lines.GetComponent<Image>().fillAmount==0)
            {
                image_fill = false;
                line_sound.GetComponent<AudioSource>().Stop();
                chalk.GetComponent<Animator>().enabled = false;
                // The chalk goes back to its slot, and its oncomplete hands over to sezer_enable
                // for the second cut.
                iTween.MoveTo(chalk, iTween.Hash("position", new Vector3(-5.71f,2.87f,0), "delay", 0.5f,"time", 1f, "easetype", "easeInOutBack", "oncomplete", "sezer_enable", "oncompletetarget", this.gameObject));
            }
        }
    }
    /// <summary>
    /// Starts the first cut. Update does the movement and the line drain while sezer_flag is true,
    /// so this method only raises the flag and starts the animation and sound.
    /// </summary>
    public void sezering()
    {
        GameManager.Instance.sezer_flag = true;
        sezer.GetComponent<Animator>().enabled = true;
        sezer.GetComponent<Animator>().SetBool("state", true);
        cutting_sound.GetComponent<AudioSource>().Play();


    }
    /// <summary>
    /// Callback for the round cloth leaving the screen. It arms the shower so shawering can follow.
    /// </summary>
    void call_shawer()
    {
        shawer.GetComponent<BoxCollider>().enabled = true;
        shawer.GetComponent<Animator>().enabled = true;
        
    }
    /// <summary>
    /// Runs as the oncomplete of the iron's final move. The 3 s wait outlasts the 2 s of delay plus
    /// time on the outgoing tweens. After it, the whole cloth is swapped for cloth_pieces and the
    /// chalk guide is shown. Chalk, sezer, machine and the three backgrounds are brought in, while
    /// the shower and iron stay off screen.
    /// </summary>
    IEnumerator through_obj()
    {
        iTween.MoveTo(sezer, iTween.Hash("position", new Vector3(-12.625f, 2.76f, 0), "delay", 1f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.MoveTo(sezer_bg, iTween.Hash("position", new Vector3(-812f, 176f, 0), "delay", 1f, "time", 1f, "islocal", true, "easetype", "easeInOutBack"));
        iTween.MoveTo(shawer, iTween.Hash("position", new Vector3(-12.625f, 2.76f, 0), "delay", 1f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.MoveTo(shawer_bg, iTween.Hash("position", new Vector3(-812f, 4f, 0), "delay", 1f, "time", 1f, "islocal", true, "easetype", "easeInOutBack"));
        iTween.MoveTo(iron, iTween.Hash("position", new Vector3(-12.625f, 2.76f, 0), "delay", 1f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.MoveTo(iron_bg, iTween.Hash("position", new Vector3(-812f, -172f, 0), "delay", 1f, "time", 1f, "islocal", true, "easetype", "easeInOutBack"));
        yield return new WaitForSeconds(3);

        cloth_pieces.SetActive(true);
        cloth.SetActive(false);
        cloth.transform.position = new Vector3(0.87f, 0, 0);
        doted_lines.SetActive(true);
        iTween.MoveTo(chalk, iTween.Hash("position", new Vector3(-5.71f, 2.87f, 0), "delay", 1f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.MoveTo(sezer_bg, iTween.Hash("position", new Vector3(-369f, 183f, 0), "delay", 1f, "time", 1f, "islocal", true, "easetype", "easeInOutBack"));
        iTween.MoveTo(sezer, iTween.Hash("position", new Vector3(-5.91f, 0.01f, 0), "delay", 1f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.MoveTo(shawer_bg, iTween.Hash("position", new Vector3(-372f, 4f, 0), "delay", 1f, "time", 1f, "islocal", true, "easetype", "easeInOutBack"));
        iTween.MoveTo(threading_machine, iTween.Hash("position", new Vector3(-5.93f, -2.82f, 0), "delay", 1f, "time", 1f, "easetype", "easeInOutBack"));
        // Only this last tween carries the callback. All six share the same 1 s delay and 1 s
        // time, so chalk_enable runs once the whole set has arrived.
        iTween.MoveTo(iron_bg, iTween.Hash("position", new Vector3(-368f, -172f, 0), "delay", 1f, "time", 1f, "islocal", true, "easetype", "easeInOutBack", "oncomplete", "chalk_enable", "oncompletetarget", this.gameObject));

    }
    /// <summary>
    /// Arms the chalk so chalking can start the trace.
    /// </summary>
    void chalk_enable()
    {
        chalk.GetComponent<BoxCollider>().enabled = true;
    }
    public void shawering()
    {
        // Started by name, so it can only be stopped by name as well.
        StartCoroutine("shawering_delay");
    }
    /// <summary>
    /// Two spray passes at two shower positions, each giving 1.5 s of sound and particles and then
    /// a water layer at full alpha. The waits add up to 11.2 s before the iron is armed.
    /// </summary>
    IEnumerator shawering_delay()
    {
        shawer.transform.localPosition = new Vector3(2.82f, 1.59f, 0);
        yield return new WaitForSeconds(1f);
        shower_sound.GetComponent<AudioSource>().Play();
        particle1.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1.5f);
        shower_sound.GetComponent<AudioSource>().Stop();
        particle1.GetComponent<ParticleSystem>().Stop();
        yield return new WaitForSeconds(1f);
        GameObject.Find("water_layer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(1f);
        // This 2 s move overlaps the following 1 s wait, so the second spray starts halfway
        // through the move.
        iTween.MoveTo(shawer, iTween.Hash("position", new Vector3(1.313f, -0.376f, 0f), "time", 2f));
        yield return new WaitForSeconds(1f);
        shower_sound.GetComponent<AudioSource>().Play();
        particle1.GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1.5f);
        shower_sound.GetComponent<AudioSource>().Stop();
        particle1.GetComponent<ParticleSystem>().Stop();
        yield return new WaitForSeconds(1f);
        GameObject.Find("water_layer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(shawer, iTween.Hash("position", new Vector3(-5.91f, 0.01f, 0f), "time", 2f));
        // The 2.2 s wait covers the 2 s return tween, so the iron becomes active only after the
        // shower is back.
        yield return new WaitForSeconds(2.2f);
        iron.GetComponent<BoxCollider>().enabled = true;
        iron.GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// Starts the chalk trace that Update runs while image_fill is true. It also raises
    /// sezer_cutting_flag2 on GameManager, which Start clears again on the next load.
    /// </summary>
    public void chalking()
    {
        chalk.GetComponent<Animator>().enabled=true;
        line_sound.GetComponent<AudioSource>().Play();
        image_fill = true;
        GameManager.Instance.sezer_cutting_flag2 = true;

    }
    /// <summary>
    /// Reached as the chalk's return callback. It switches the sezer animator from state to back,
    /// attaches a Drag component and re-enables the collider for the second cut.
    /// </summary>
    public void sezer_enable()
    {
        sezer.GetComponent<Animator>().enabled = true;
        sezer.GetComponent<Animator>().SetBool("state", false);
        sezer.GetComponent<Animator>().SetBool("back", true);
        sezer.AddComponent<Drag>();
        sezer.GetComponent<BoxCollider>().enabled = true;       
    }
    /// <summary>
    /// The cutting sound starts here and is stopped inside sezering2 at the 15 s mark.
    /// </summary>
    public void sezer_cutting()
    {
        StartCoroutine("sezering2");
        cutting_sound.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Timeline from start: the path runs from 0 to 15 s, and the cutting animation begins at 1 s.
    /// The corner pieces are released at 4, 8, 11 and 15 s, each moving 15 units out diagonally in
    /// local space after a 1 s delay. The sezer returns between 16 and 18 s, and the colour panel
    /// opens at 19 s.
    /// </summary>
    IEnumerator sezering2()
    {
        // The path name must match an iTweenPath present in the scene.
        iTween.MoveTo(sezer, iTween.Hash("path", iTweenPath.GetPath("New Path 1"), "time", 15f, "easeType", "easeInOutSine"));
        yield return new WaitForSeconds(1f);
        sezer.GetComponent<Animator>().enabled = true;
        sezer.GetComponent<Animator>().SetBool("cutting", true);
        yield return new WaitForSeconds(3f);
        iTween.MoveTo(lower_right, iTween.Hash("position", new Vector3(15f, -15f, 0), "delay", 1f, "time", 1f, "islocal", true));
        // Each released corner also has its rotation tweened back to zero while it moves out.
        iTween.RotateTo(lower_right, iTween.Hash("rotation", new Vector3(0f, 0, 0)));
        yield return new WaitForSeconds(4f);
        iTween.MoveTo(upper_right, iTween.Hash("position", new Vector3(15f, 15f, 0), "delay", 1f, "time", 1f, "islocal", true));
        iTween.RotateTo(upper_right, iTween.Hash("rotation", new Vector3(0f, 0, 0)));
        yield return new WaitForSeconds(3f);
        iTween.MoveTo(upper_left, iTween.Hash("position", new Vector3(-15f, 15f, 0), "delay", 1f, "time", 1f, "islocal", true));
        iTween.RotateTo(upper_left, iTween.Hash("rotation", new Vector3(0f, 0, 0)));
        yield return new WaitForSeconds(4f);
        iTween.MoveTo(lower_left, iTween.Hash("position", new Vector3(-15f, -15f, 0), "delay", 1f, "time", 1f, "islocal", true));
        iTween.RotateTo(lower_left, iTween.Hash("rotation", new Vector3(0f, 0, 0)));
        // The cut animation and sound end together with the 15 s path.
        sezer.GetComponent<Animator>().enabled = false;
        cutting_sound.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(sezer, iTween.Hash("position", new Vector3(-5.91f, 0.01f, 0f), "delay", 1f, "time", 1f, "easetype","easeInOutBack"));
        yield return new WaitForSeconds(3f);
        // The buttons grow to unit size in x and y after a 0.5 s delay. thread_selection handles
        // the pick.
        selection_panel.SetActive(true);
        iTween.ScaleTo(red_btn, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(green_btn, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(blue_btn, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(purple_btn, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(brown_btn, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(pink_btn, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));


    }

    /// <summary>
    /// threadcolor 1 to 6 selects red, green, blue, purple, brown and pink, an order different from
    /// Start's cloth mapping. The star burst is placed on the matching cell of a three-by-two grid,
    /// with the top row at y 1.57 and the bottom row at y -2.3.
    /// </summary>
    public void thread_selection(int threadcolor)
    {
        selection_sound.GetComponent<AudioSource>().Play();
        switch(threadcolor)
        {
            case 1:
                star_particle.transform.position = new Vector3(-3.85f, 1.57f, 0);
                star_particle.GetComponent<ParticleSystem>().Play();
                thread_doted_lines.GetComponent<Image>().sprite = red;
                break;
            case 2:
                star_particle.transform.position = new Vector3(0f, 1.57f, 0);
                star_particle.GetComponent<ParticleSystem>().Play();
                thread_doted_lines.GetComponent<Image>().sprite = green;
                break;
            case 3:
                star_particle.transform.position = new Vector3(3.8f, 1.57f, 0);
                star_particle.GetComponent<ParticleSystem>().Play();
                thread_doted_lines.GetComponent<Image>().sprite = blue;
                break;
            case 4:
                star_particle.transform.position = new Vector3(-3.8f, -2.3f, 0);
                star_particle.GetComponent<ParticleSystem>().Play();
                thread_doted_lines.GetComponent<Image>().sprite = purple;
                break;
            case 5:
                star_particle.transform.position = new Vector3(0.1f, -2.3f, 0);
                star_particle.GetComponent<ParticleSystem>().Play();
                thread_doted_lines.GetComponent<Image>().sprite = brown;
                break;
            case 6:
                star_particle.transform.position = new Vector3(3.8f, -2.3f, 0);
                star_particle.GetComponent<ParticleSystem>().Play();
                thread_doted_lines.GetComponent<Image>().sprite = pink;
                break;

        }
        // All six buttons are disabled for any argument, including one outside 1 to 6, so only the
        // first pick counts and thread_over always starts.
        red_btn.GetComponent<Button>().enabled = false;
        green_btn.GetComponent<Button>().enabled = false;
        blue_btn.GetComponent<Button>().enabled = false;
        purple_btn.GetComponent<Button>().enabled = false;
        brown_btn.GetComponent<Button>().enabled = false;
        pink_btn.GetComponent<Button>().enabled = false;
        StartCoroutine("thread_over");
    }
    /// <summary>
    /// From the pick: the buttons start shrinking at 2.5 s and are gone by 3.5 s. The panel hides
    /// at 4 s, and the machine is armed at 6 s.
    /// </summary>
    IEnumerator thread_over()
    {
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(red_btn, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(green_btn, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(blue_btn, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(purple_btn, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(brown_btn, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        iTween.ScaleTo(pink_btn, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        yield return new WaitForSeconds(2f);
        selection_panel.SetActive(false);
        yield return new WaitForSeconds(2f);
        threading_machine.GetComponent<Animator>().enabled=true;
        threading_machine.GetComponent<BoxCollider>().enabled = true;

    }
    /// <summary>
    /// Sorting order 40 draws the machine over renderers with a lower order in its layer.
    /// thread_flag starts the thread fill in Update, while stitching_process drives the animator
    /// timeline.
    /// </summary>
    public void stitching_dress()
    {
        machine_sound.GetComponent<AudioSource>().Play();
        threading_machine.GetComponent<SpriteRenderer>().sortingOrder=40;
        threading_machine.GetComponent<Animator>().enabled = true;
        threading_machine.GetComponent<Animator>().SetBool("entry_point", true);
        thread_flag = true;
        complete_lines.GetComponent<Image>().fillClockwise = true;
        StartCoroutine("stitching_process");
    }
    /// <summary>
    /// Six seconds of entry animation and eight of stitching come first. The machine is then shrunk
    /// to 0.6 and parked, and the next button starts sliding in 15.5 s after the start, plus its
    /// own 0.5 s delay.
    /// </summary>
    IEnumerator stitching_process()
    {
        yield return new WaitForSeconds(6f);
        threading_machine.GetComponent<Animator>().SetBool("entry_point", false);
        threading_machine.GetComponent<Animator>().SetBool("stiching", true);
        yield return new WaitForSeconds(8f);
        machine_sound.GetComponent<AudioSource>().Stop();
        threading_machine.GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(threading_machine, iTween.Hash("scale", new Vector3(0.6f, 0.6f, 0f), "delay", 0.5f, "time", 1f));
        iTween.MoveTo(threading_machine, iTween.Hash("position", new Vector3(-5.89f, -2.79f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack"));
        yield return new WaitForSeconds(1.5f);
        // The target is a local position, so it depends on the button's parent in the UI.
        iTween.MoveTo(next_btn, iTween.Hash("position", new Vector3(335f, -243f, 0f), "delay", 0.5f, "time", 1f, "easetype", "easeInOutBack", "islocal",true));

    }
    /// <summary>
    /// The press animation and its sound run for 8 s inside iron_delay.
    /// </summary>
    public void ironing()
    {
        StartCoroutine("iron_delay");
        iron_sound.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// After the 8 s press and a 0.5 s pause, the iron leaves with a 1 s delay and a 1 s move, and
    /// through_obj is its oncomplete. iron_flag is cleared as soon as that move is queued, which
    /// ends the water fade in Update.
    /// </summary>
    IEnumerator iron_delay()
    {
        iron.GetComponent<Animator>().enabled = true;
        iron.GetComponent<Animator>().SetBool("iron_press", true);
        yield return new WaitForSeconds(8f);
        iron.GetComponent<Animator>().enabled = false;
        iron_sound.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(iron, iTween.Hash("position", new Vector3(-7.95f, -1.94f, 0f), "delay", 1f, "time", 1f,"oncomplete", "through_obj", "oncompletetarget", this.gameObject));
        GameManager.Instance.iron_flag = false;
    }
    /// <summary>
    /// Plays the selection sound and moves on to Scene6.
    /// </summary>
    public void next_scene()
    {
        selection_sound.GetComponent<AudioSource>().Play();
        SceneManager.LoadScene("Scene6");

    }
}

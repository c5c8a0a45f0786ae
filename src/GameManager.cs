using UnityEngine;

/// <summary>
/// State shared across scenes for the whole run: the outfit chosen in Scene2, the fairy dress-up
/// progress, the tailoring stage flags and the position a dragged tool returns to.
/// </summary>
public class GameManager
{
    static GameManager instance;

    // Made on first use and kept for the whole run.
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameManager();
            return instance;
        }
    }

    public int selection;
    public int fairy_count;
    public Vector3 old_position;
    public bool sezer_flag;
    public bool sezer_cutting_flag1;
    public bool sezer_cutting_flag2;
    public bool iron_flag;
}

/*
 * Holds the game's shared run state: pause flag, life, coin score, elapsed time and missions
 * cleared, reached through a static instance set in Start. Start sets the starting values, and
 * reset restores all of them except pause and missions cleared. reset also resets Linedraw.
 */
using UnityEngine;

public class GameAttribute : MonoBehaviour
{
    public static GameAttribute instance;
    public int starterLife = 3;

    [HideInInspector]
    public bool pause;
    [HideInInspector]
    public float life;
    [HideInInspector]
    public int coin;
    [HideInInspector]
    public float timeDur;

    int numMissionsCleared;


    // Use this for initialization
    void Start()
    {
        instance = this;
        pause = false;
        coin = 0;
        timeDur = 0f;
        life = starterLife;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setPause(bool val)
    {
        pause = val;
    }

    public bool getPause()
    {
        return pause;
    }

    /// <summary>
    /// Scales the per-frame time by amountCount, so it must be called once per frame. For example,
    /// amountCount 2 at 60 fps adds about 2 per second.
    /// </summary>
    public void addTimeDur(float amountCount)
    {
        timeDur += amountCount * Time.smoothDeltaTime;
    }

    public float getTimeDur()
    {
        return timeDur;
    }

    public void resetScore()
    {
        coin = 0;
    }

    /// <summary>
    /// Clamps at zero: with coin 10, addScore(-20) leaves 0.
    /// </summary>
    public void addScore(int val)
    {
        coin += val;
        if (coin < 0)
            coin = 0;
    }

    public int getScore()
    {
        return coin;
    }

    public void resetLife()
    {
        life = starterLife;
    }

    /// <summary>
    /// Clamps at zero, so life never goes negative.
    /// </summary>
    public void decLife(int val)
    {
        life -= val;
        if (life < 0f)
            life = 0f;
    }

    public float getLife()
    {
        return life;
    }

    public void setNumMissionsCleared(int num)
    {
        numMissionsCleared = num;
    }

    public int getNumMissionsCleared()
    {
        return numMissionsCleared;
    }

    public void reset()
    {
        coin = 0;
        timeDur = 0;
        life = starterLife;
        Linedraw.instance.reset();
    }
}

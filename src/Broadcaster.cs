/*
 * Counts bars down from three and activates the game-over object once when they reach zero;
 * LevelComplete activates its own object.
 */
using UnityEngine;

public class Broadcaster : MonoBehaviour
{
    public int bars = 3;
    public GameObject gameover;
    public GameObject levelcomplete;

    public void DecreaseBar()
    {
        if (bars > 0 && --bars == 0)
        {
            WaterGameOver();
        }
    }
    public void WaterGameOver()
    {
        gameover.SetActive(true);
    }
    public void LevelComplete()
    {
        levelcomplete.SetActive(true);
    }
}

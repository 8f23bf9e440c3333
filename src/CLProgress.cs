using UnityEngine;

public class CLProgress : MonoBehaviour
{
    // Saves the level after the finished one, which the gameplay scene then reads as the level to play.
    public void updateLevel(string key, int level)
    {
        PlayerPrefs.SetInt(key, level + 1);
    }
}

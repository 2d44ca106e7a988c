/*
 * Keeps the current score and a high score stored in PlayerPrefs under "highScore", updating the
 * Text on every point.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
    public Text score;
    public static int highScoreCount;

    public static int scoreCount = 0;

    static ScoreManager instance;

    void Start () {
        // Reset the score.
        instance = this;
        scoreCount = 0; 
        highScoreCount = PlayerPrefs.GetInt("highScore",0);
	}

    static public void AddPoint()
    {

        // Relies on Start having set instance; a call made before Start runs has no instance to
        // forward to.
        instance.InstanceAddPoint();

    }

    void InstanceAddPoint()
    {

        // Points stop counting once EndGame.dead is set.
        if(EndGame.dead) { return; }
        scoreCount= scoreCount + 1;
        score.text = scoreCount.ToString();

        if (scoreCount > highScoreCount)
        {
            highScoreCount = scoreCount;
            PlayerPrefs.SetInt("highScore", highScoreCount); 
        }
    }

    void OnDestroy () {
        PlayerPrefs.SetInt("highScore", highScoreCount);
        PlayerPrefs.Save();
	}

}

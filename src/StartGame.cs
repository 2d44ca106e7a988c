/*
 * Spawns the chosen player character. On the first scene load of a run, it also shows the
 * instructions and keeps time and audio paused until SameAsStart is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour {

    public GameObject[] playerPrefab;
    public static GameObject Player;
    public GameObject instructions;
    public GameObject RestartScreenCanvas;
    /// <summary>
    /// Static, so it stays false after the first load, and reloading this scene does not show the
    /// instructions again.
    /// </summary>
    static bool firstTimeToPlay = true;
    static bool didShowInstructions;
   

    private void Awake()
    {
        instructions.SetActive(false);
        ShowInstructionsOnFirstPlay();
    }

    void ShowInstructionsOnFirstPlay()
    {
        if (firstTimeToPlay)
        {
            firstTimeToPlay = false;
            didShowInstructions = true;
            instructions.SetActive(true);
        }
    }

    public void SameAsStart()
    {
        instructions.SetActive(false);
        Time.timeScale = 1;
        AudioListener.pause = false;
    }

    void Start()
    {
        // Awake has already run and set this flag, so the pause applies only on that first load.
        // The flag is cleared straight away.
        if (didShowInstructions)
        {
            Time.timeScale = 0;
            AudioListener.pause = true;
            didShowInstructions = false; 
        }

        // Uses the saved character index, which is 0 if none was saved; playerPrefab must have an
        // entry at that index.
        Player = Instantiate(playerPrefab[PlayerPrefs.GetInt("characterSelected")]);
        RestartScreenCanvas.GetComponent<Canvas>().enabled = false;
        if (StartScreenManager.mute)
        {
            Player.GetComponent<AudioSource>().mute = true;
        }

    }

}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartScreenManager : MonoBehaviour {

    GameObject[] characterList;
    int index;          // Character Index.
    public Text HighScoreDisplay;
    public Text ScoreToUnlockDisplay;
    int highScorePrefs;

    public static bool mute;
    public GameObject MusicBTN;
    public GameObject MuteMusicBTN;

    // Use this for initialization
    void Start () {

       characterList = new GameObject[transform.childCount];
        index = PlayerPrefs.GetInt("characterSelected");
       // Setting all the charachter list to be in-active, and get the selected on to be active.
        for (int i = 0; i < transform.childCount ; ++i) {

            characterList[i] = transform.GetChild(i).gameObject;
            characterList[i].SetActive(false);

        }

       if (characterList[index])
        {
            characterList[index].SetActive(true);
        }

        // Display high score.
            highScorePrefs = PlayerPrefs.GetInt("highScore",0);
            HighScoreDisplay.text = highScorePrefs.ToString();


        // Display mute or not. pausing the music.
        if (mute)
        {
            MusicBTN.SetActive(false);
            MuteMusicBTN.SetActive(true);
        } else
        {
            MusicBTN.SetActive(true);
            MuteMusicBTN.SetActive(false);
        }


    }

    public void Update()
    {
        // Make sure that if 1 or 2 or 3 is choosen, then 'score to unlock' text will vanish.
        if(index == 0 || index ==1 || index == 2)
        {
            ScoreToUnlockDisplay.text = string.Empty;
        }

        // Make sure that if player is choosing 4 or above, then show 'score to unlock' text.
        if(index > 2 && highScorePrefs < (index - 2) * 50 )
        {
            ScoreToUnlockDisplay.text = "score " + (index - 2) * 50 + " to unlock";
        }

        if(index > 2 && highScorePrefs >= (index - 2) * 50)
        {
            ScoreToUnlockDisplay.text = string.Empty;
        }

    }

    public void ToggleLeft()
    {
        characterList[index].SetActive(false);
        index--;
        if (index < 0)
        {
            index = characterList.Length - 1;
        }
        characterList[index].SetActive(true);

    }

    public void ToggleRight()
    {
        characterList[index].SetActive(false);
        index++;
        if(index == characterList.Length)
        {
            index = 0;
        }
        characterList[index].SetActive(true);
    }

    public void MuteTheMusic()
    {
        mute = !mute;
        if (mute)
        {
            MusicBTN.SetActive(false);
            MuteMusicBTN.SetActive(true);
        }
        else
        {
            MusicBTN.SetActive(true);
            MuteMusicBTN.SetActive(false);
        }

    }

    public void QuitTheGame()
    {
        Application.Quit();
    }

    public void EnterStory()
    {
        Application.LoadLevel("Story");
    }

    public void ConfirmBTN()
    {
        PlayerPrefs.SetInt("characterSelected", index);

        // check score to unlock.
        if (index > 2 && highScorePrefs < (index - 2) * 50)
        {
            return;
        }
        Application.LoadLevel("Main");
    }

}

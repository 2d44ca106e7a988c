/*
 * Shows one child object at a time as a sequence of pages. The pages step left or right, and the
 * scene returns to Start after the last page or on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryManager : MonoBehaviour {

    GameObject[] storyList;
    /// <summary>
    /// Nothing assigns it before Start, so it begins at 0 and the first child is shown first.
    /// </summary>
    int index;

    // Use this for initialization
    void Start() {

        storyList = new GameObject[transform.childCount];
       // Setting all the story list to be in-active, and get the selected on to be active.
        for (int i = 0; i < transform.childCount; ++i)
        {

            storyList[i] = transform.GetChild(i).gameObject;
            storyList[i].SetActive(false);

        }

        if (storyList[index])
        {
            storyList[index].SetActive(true);
        }

    }

    public void ToggleLeft()
    {
        storyList[index].SetActive(false);
        index--;
        // Stepping left from the first page wraps to the last one.
        if (index < 0)
        {
            index = storyList.Length - 1;
        }
        storyList[index].SetActive(true);

    }

    public void ToggleRight()
    {
        storyList[index].SetActive(false);
        index++;
        // Stepping past the last page wraps index to 0 and loads the Start scene; the first page
        // is then reactivated in this scene.
        if (index == storyList.Length)
        {
            index = 0;
            Application.LoadLevel("Start");
        }
        storyList[index].SetActive(true);
    }

    public void QuitTheStory()
    {
        Application.LoadLevel("Start");
    }
}

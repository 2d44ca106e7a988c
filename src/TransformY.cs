/*
 * Shows one of thirteen obstacle-row patterns and raises this object by raiseY over time. It then
 * hides and resets its parent once the player has moved far enough ahead.
 * SimulatedStartMethodOfTransformY picks the pattern, enables its rows and starts the rise.
 * FixedUpdate then advances the rise each physics step and watches the player's distance. The last
 * chosen pattern is static, so every instance shares it and it steers the next pick, whichever
 * instance makes it.
 */
using UnityEngine;

public class TransformY : MonoBehaviour
{
    private bool isLerping;
    private Vector3 startPosition, endPosition;
    private float timeStartedLerping;

	public float raiseY;

	/// <summary>
	/// Duration of the rise in seconds, not a speed, so a larger value makes the rise slower.
	/// </summary>
	public float transformSpeed;
	/// <summary>
	/// Needs at least five entries, since the patterns use indices 0 to 4.
	/// </summary>
	public GameObject[] rowsArray;
	public int playerFarAway;

	private int randomPattern;
	/// <summary>
	/// Starts at 30, outside 1 to 13, so the first pick is never redrawn or overridden.
	/// </summary>
	private static int lastIndexValue = 30;

    public void SimulatedStartMethodOfTransformY()
    {
        // Every row is hidden first so that only the new pattern's rows show.
        for (int i = 0; i < rowsArray.Length; i++)
        {
            rowsArray[i].SetActive(false);
        }

        //Random.Range max is exclusive
        randomPattern = Random.Range(1, 14);

        // A repeat is redrawn only once, and the second draw stands even if it matches again.
        if (randomPattern == lastIndexValue)
        {
            randomPattern = Random.Range(1, 14);
        }

        // These follow-ups override any draw: a previous 4 always yields 5, and a previous 1
        // yields 4 and then 5.
        if (lastIndexValue == 1)
        {
            randomPattern = 4;
        }
        if (lastIndexValue == 2)
        {
            randomPattern = 3;
        }
        if (lastIndexValue == 4)
        {
            randomPattern = 5;
        }

        lastIndexValue = randomPattern;

        GenerateRowPattern(randomPattern);
        StartLerping();
    }

    void FixedUpdate()
    {
         if (isLerping)
         {
             float timeSinceStarted = Time.time - timeStartedLerping;
             // For example, transformSpeed 2 with 1 second elapsed gives 0.5, which is halfway.
             // Lerp clamps values past 1 to the end position.
             float percentageComplete = timeSinceStarted / transformSpeed;

             transform.position = Vector3.Lerp(startPosition, endPosition, percentageComplete);

             if (percentageComplete >= 1.0f)
             {
                 isLerping = false;
             }
         }

        // This is checked every step, even mid-rise, and deactivating the parent also stops this
        // FixedUpdate until it is reactivated.
        if(StartGame.Player.transform.position.z > gameObject.transform.position.z + playerFarAway)
        {
            gameObject.transform.parent.gameObject.SetActive( false );
            gameObject.transform.parent.gameObject.transform.position = Vector3.zero;
            // Vector2.up * -2.1f converts to (0, -2.1, 0) in world space.
            gameObject.transform.position = Vector2.up * -2.1f;
        }
     }

    private void StartLerping()
    {
        isLerping = true;
        timeStartedLerping = Time.time;

        startPosition = transform.position;
        // The rise starts from wherever the object is now.
        endPosition = transform.position + Vector3.up * raiseY;
    }

    private void GenerateRowPattern(int randomPatternToSwitch)
    {
        switch(randomPatternToSwitch)
        {
            case 1:
                rowsArray[1].SetActive(true);
                rowsArray[3].SetActive(true);
                break;
            case 2:
                rowsArray[0].SetActive(true);
                rowsArray[4].SetActive(true);

                break;
            case 3:
                rowsArray[1].SetActive(true);
                rowsArray[2].SetActive(true);
                rowsArray[3].SetActive(true);

                break;
            case 4:
                rowsArray[0].SetActive(true);
                rowsArray[2].SetActive(true);
                rowsArray[4].SetActive(true);
                break;
            case 5:
                rowsArray[0].SetActive(true);
                rowsArray[1].SetActive(true);
                rowsArray[3].SetActive(true);
                rowsArray[4].SetActive(true);
                break;
            case 6:
                rowsArray[1].SetActive(true);
                rowsArray[2].SetActive(true);
                break;
            case 7:
                rowsArray[2].SetActive(true);
                rowsArray[3].SetActive(true);
                break;
            case 8:
                rowsArray[0].SetActive(true);
                rowsArray[1].SetActive(true);
                rowsArray[4].SetActive(true);
                break;
            case 9:
                rowsArray[0].SetActive(true);
                rowsArray[3].SetActive(true);
                rowsArray[4].SetActive(true);
                break;
            case 10:
                rowsArray[0].SetActive(true);
                rowsArray[1].SetActive(true);
                break;
            case 11:
                rowsArray[3].SetActive(true);
                rowsArray[4].SetActive(true);
                break;
            case 12:
                rowsArray[2].SetActive(true);
                rowsArray[4].SetActive(true);
                break;
            case 13:
                rowsArray[0].SetActive(true);
                rowsArray[2].SetActive(true);
                break;

        }
    }
}

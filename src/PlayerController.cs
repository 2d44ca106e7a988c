/*
 * Moves the player forward at a constant speed and shifts it between five lanes when the first
 * touch begins on one side of the screen, tilting it while it travels between lanes. Update turns
 * input into a target position and rotation, and FixedUpdate applies them to the Rigidbody and
 * makes the camera follow. Touching a "Tower" trigger ends the game through EndGame.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour {

	Rigidbody rb;
	float moveHorizontal;
	Vector3 movement;
	public GameObject mainCamera;
	public float camBackwardOffset;
	Vector3 touchPosition;
	public float speedHorizontal;
	public float speedForward;
	float floorWidth=2;
	int floor;
	public float xMin;
	public float xMax;
	public float tilt;
	float screenCenter;
	float camPositionY;
	float camPositionZ;
	public GameObject explosionPrefab;
	Vector3 targetPosition;
	Quaternion targetRotation;
	float floorTarget;
	float distanceToFloorTarget;
	float targetTilt;

	void Start(){
		rb = this.gameObject.GetComponent<Rigidbody>();
		targetPosition = transform.position;
		targetRotation = Quaternion.identity;
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		camPositionY = mainCamera.transform.position.y;
		screenCenter = Screen.width / 2;

	}

	void Update(){
		if(Input.touchCount>0)
		if (Input.GetTouch(0).phase == TouchPhase.Began) {
			touchPosition = Input.GetTouch(0).position;

			// A touch exactly on screenCenter matches neither test, so it changes neither the lane
			// nor the tilt.
			if (touchPosition.x > screenCenter) {
				floor++;
				targetTilt = 90;
			}
			if (touchPosition.x < screenCenter) {
				floor--;
				targetTilt = -90;
			}
			// With floorWidth 2 this limits floorTarget to -4..4; for example, floor 1 targets x =
			// 2.
			floor=Mathf.Clamp(floor,-2,2);
		}
		floorTarget = floor * floorWidth;
		targetPosition.x=Mathf.MoveTowards(targetPosition.x,floorTarget,speedHorizontal*Time.deltaTime);
		distanceToFloorTarget = floorTarget - targetPosition.x;
		// The exact comparison works because MoveTowards returns the target itself once it is
		// within one step, so the tilt eases back to upright on arrival.
		if (distanceToFloorTarget == 0) targetTilt = 0;
		targetRotation = Quaternion.RotateTowards (targetRotation, Quaternion.Euler (0, 0, -targetTilt), 120 * Time.deltaTime);


	}
	void FixedUpdate () {
		
		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so forward speed does not
		// depend on frame rate.
		targetPosition.z += speedForward * Time.deltaTime;
		rb.MovePosition(targetPosition);
		rb.MoveRotation (targetRotation);
		camPositionZ = transform.position.z + camBackwardOffset;
		// The camera stays at x 0 and its starting height, and follows only the player's z plus
		// the offset.
		mainCamera.transform.position = new Vector3 (0, camPositionY, camPositionZ);
	}

	void OnTriggerEnter(Collider coll) {
		if (coll.tag == "Score")
		{
				ScoreManager.AddPoint();

		}
		if (coll.tag == "Tower")
		{
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<AudioSource>().Play();
			EndGame.explosionInstance = Instantiate(explosionPrefab,this.gameObject.transform.position,this.gameObject.transform.rotation);
			PlayerPrefs.Save ();
			EndGame.dead = true;
			EndGame.HidePlayer();
		}
	}


}

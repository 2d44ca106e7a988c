/*
 * Keeps a gradient backdrop behind the player. Each physics step moves it to the player's z, and
 * each frame eases its _Color2 toward the floor colour published by RowFloorColors.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour
{
	public static Color32 currentColor;
	private Color32 topColor;
	private Color32 bottomColor;
	private float positionZ;
	private float positionY;
	public void Start()
	{
		this.positionY = base.gameObject.transform.position.y;
		this.topColor = new Color32(54, 200, 252, 1);
		Material material = GetComponent<Renderer>().material;
		material.SetColor("_Color1", this.topColor);
		material.SetColor("_Color2", new Color32(255, 117, 201, 1));
	}
	private void Update()
	{
		this.bottomColor = RowFloorColors.bottomColor;
		if (this.bottomColor.r != BackgroundController.currentColor.r
			|| this.bottomColor.g != BackgroundController.currentColor.g
			|| this.bottomColor.b != BackgroundController.currentColor.b)
		{
			Material material = GetComponent<Renderer>().material;
			BackgroundController.currentColor = material.GetColor("_Color2");
			// Lerping by Time.deltaTime * 4 closes a fraction of the remaining gap each frame,
			// about 0.067 at 60 fps, so the colour eases in rather than jumping.
			material.SetColor("_Color2", Color.Lerp(BackgroundController.currentColor, this.bottomColor, Time.deltaTime * 4f));
		}
	}
	private void FixedUpdate()
	{
		this.positionZ = StartGame.Player.transform.position.z;
		base.transform.position = new Vector3(0f, this.positionY, this.positionZ);
	}
}

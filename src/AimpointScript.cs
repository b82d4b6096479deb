/*
 * Moves the shared aim point during the first player's human throw: holding the mouse places it at
 * the raycast hit and holds the throw button, and otherwise it drifts randomly. Each frame the arm
 * then follows the aim point, and an enabled Accuracy child ring pulses in scale.
 */
using UnityEngine;

public class AimpointScript : MonoBehaviour
{
	public float Accuracy = 1f;
	private float tTime;

	public bool AccuracyEnabled = false;
	Vector3 offset;
	Vector3 finalOffset;
	float offsetDelay;
	float AccuracyOffsetDelay;
	float AccuracyOffsetSpeed;

	// Use this for initialization
	void Awake ()
	{
		// Registers in the shared Scripts holder so other components can reach this instance.
		Scripts.aimpointScript = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameData.paused) return;
		if (Scripts.playerManager == null) return;
		if (Scripts.playerManager.players == null) return;

		// Only the first player's throwing state counts, and presses over NGUI widgets or during
		// AI turns are ignored.
		if (Scripts.playerManager.players[0].playerState == PlayerController.PlayerState.THROWDART && UICamera.hoveredObject == null && !Scripts.playerManager.players[0].isAiController)
		{
			if (Input.GetMouseButton(0))
			{
				Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit))
				{
					Scripts.gameManager.aimpoint.transform.position = hit.point + new Vector3(0f, 15f, 0f);
					Scripts.gameManager.aimpoint.SetActive(true);
					Scripts.interfaceScript.interfacePanelScript.HideButtons();
					Scripts.interfaceScript.HoldThrowButton();
				}
			}
			else if (!Scripts.interfaceScript.throwButtonHold)
			{
				offsetDelay -= Time.deltaTime;
				// Every 0.3 to 0.5 seconds a new drift target is chosen, and the Lerp below eases
				// finalOffset toward it so the wander stays smooth.
				if (offsetDelay <= 0f)
				{
					offset = new Vector3(Random.Range(-0.4f, 0.4f), Random.Range(-0.4f, 0.4f), 0f);
					offsetDelay = 0.3f + Random.Range(0f, 0.2f);
				}
				finalOffset = Vector3.Lerp(finalOffset, offset, Time.deltaTime * 3.8f);
				Scripts.gameManager.aimpoint.transform.position += finalOffset * (Time.deltaTime * 10f);
			}
			if (Scripts.interfaceScript.throwButtonHold && Input.GetMouseButtonUp(0)) Scripts.interfaceScript.ReleaseThrowButton();
		}

		// The arm follows at 80% of the aim x and half of the aim y, lowered by 60: an aim at (10,
		// 20) puts it at (8, -50).
		Scripts.armScript.transform.position = new Vector3(Scripts.gameManager.aimpoint.transform.position.x * 0.8f, -60f + Scripts.gameManager.aimpoint.transform.position.y * 0.5f, Scripts.armScript.transform.position.z);
		Scripts.armScript.transform.localRotation = Quaternion.Euler(0f, Scripts.gameManager.aimpoint.transform.position.x * 0.25f, 0f);

		if (AccuracyEnabled) UpdateAccuracy();
	}

	public void UpdateAccuracy()
	{
		AccuracyOffsetDelay -= Time.deltaTime;
		if (AccuracyOffsetDelay <= 0f)
		{
			AccuracyOffsetSpeed = Random.Range(1f, 10f);
			AccuracyOffsetDelay = 0.3f + Random.Range(0f, 0.8f);
		}

		tTime += Time.deltaTime * 5f;
        // The scale swings between -1 and 1 with a period of about 1.26 seconds, since the phase
        // advances 5 radians per second.
        Accuracy = Mathf.Sin(tTime);
		Scripts.gameManager.aimpoint.transform.FindChild("Accuracy").transform.localScale = new Vector3(Accuracy, Accuracy, 1f);
	}
	public void EnableAccuracy()
	{
		AccuracyEnabled = true;
		Scripts.gameManager.aimpoint.transform.FindChild("Accuracy").gameObject.SetActive(true);
	}
	public void DisableAccuracy()
	{
		AccuracyEnabled = false;
		Scripts.gameManager.aimpoint.transform.FindChild("Accuracy").gameObject.SetActive(false);
	}
}

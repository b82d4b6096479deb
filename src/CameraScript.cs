/*
 * Moves the game camera each frame. It eases toward 40% of the aimpoint's x and y at a fixed
 * depth, adds finalOffset, and blends the field of view toward 45 when zoomed or 60 when not. It
 * then looks at a point 150 units ahead on z. Nothing moves while GameData.paused is set or the
 * game manager or its aimpoint is missing.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
	Vector3			originalPosition;
	Vector3			offset;
	Vector3			finalOffset;
	float			offsetDelay;	
	Vector3			originalLookAtPosition;
	Vector3			lookatPosition;
	public bool		ZoomToAimpoint;
	
	void	Awake()
	{
		Scripts.cameraScript	= this;		
	}
	
	// Use this for initialization
	void 	Start () 
	{
		originalPosition		= this.transform.position;
		// The first look target is 150 units along the camera's starting forward direction.
		lookatPosition			= this.transform.position + this.transform.forward * 150.0f;      
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if(GameData.paused)
		{
			return;	
		}
		if(Scripts.gameManager == null)
		{
			return;
		}
		if(Scripts.gameManager.aimpoint == null)
		{
			return;
		}
		
		
		// Example: with the aimpoint at x = 10, the target x is 4. At 60 fps the blend factor is
		// about 0.17 per frame, and Lerp clamps it to 1 at low frame rates.
		originalPosition		= Vector3.Lerp(	originalPosition, 
												new Vector3(Scripts.gameManager.aimpoint.transform.position.x * 0.4f, Scripts.gameManager.aimpoint.transform.position.y * 0.4f, originalPosition.z),
												Time.deltaTime * 10.0f);
		
		// Rebuilt from the smoothed base each frame, so finalOffset is applied once and never
		// builds up.
		this.transform.position		= originalPosition;
		this.transform.position 	+= finalOffset;

		if(ZoomToAimpoint)
		{			
			// These blends use Time.timeScale, not deltaTime, so they step per frame and stop when
			// timeScale is 0. Zooming in (0.04) converges four times faster than zooming out
			// (0.01).
			this.transform.GetComponent<Camera>().fieldOfView	= Mathf.Lerp(this.transform.GetComponent<Camera>().fieldOfView, 45.0f, Time.timeScale * 0.04f);
			// Both branches aim at the same point 150 units ahead of the smoothed base; only the
			// field of view differs.
			lookatPosition				= Vector3.Lerp(	lookatPosition, 
														new Vector3(originalPosition.x, originalPosition.y, originalPosition.z) + new Vector3(0, 0, 150.0f),
														Time.timeScale * 0.08f);
			
		}
		else
		{
			this.transform.GetComponent<Camera>().fieldOfView	= Mathf.Lerp(this.transform.GetComponent<Camera>().fieldOfView, 60.0f, Time.timeScale * 0.01f);	
			lookatPosition									= Vector3.Lerp(	lookatPosition, 
																			new Vector3(originalPosition.x, originalPosition.y, originalPosition.z) + new Vector3(0, 0, 150.0f),
																			Time.timeScale * 0.08f);
		}		

		this.transform.LookAt(lookatPosition);		
	}
	
	public void	ZoomInToAimpoint()
	{
		ZoomToAimpoint = true;		
	}
	
	public void	ZoomOutFromAimpoint()
	{
		ZoomToAimpoint = false;		
	}
}

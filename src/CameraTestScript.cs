/*
 * A test rig for camera and aiming. It places an aimpoint where the camera's forward ray first
 * hits, and lets a held mouse drag that aimpoint across the z = 0 plane. On release it spawns a
 * dart prefab at the "Dart" object's position. LateUpdate keeps the camera turned toward the
 * aimpoint.
 */
using UnityEngine;

public class CameraTestScript : MonoBehaviour
{
	GameObject Aimpoint;
	Vector3 tOldLookat;
	float	ArmAngle;
	/// <summary>
	/// Cleared while the held mouse is over the aimpoint, so the release that ends a drag spawns no
	/// dart. The release check runs first in Update and so sees the value from the last held frame.
	/// </summary>
	bool	canShoot = true;
	// Use this for initialization
	void Start () 
	{
		Aimpoint = (GameObject)Instantiate(Resources.Load("Prefabs/Aimpoint_Prefab", typeof(GameObject)));
		RaycastHit tRayCastHit;
		// If the forward ray hits nothing, the aimpoint keeps the prefab's own position.
		if (Physics.Raycast(new Ray( this.transform.position, this.transform.forward), out tRayCastHit))
		{
			Aimpoint.transform.position = tRayCastHit.point;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(Input.GetMouseButtonUp(0) && canShoot)
		{
			CreateDart(GameObject.Find("Dart").transform.position, this.transform.forward);
		}
		
		if(Input.GetMouseButton(0))
		{
			RaycastHit tRayCastHit;
			Ray mouseRay = this.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(mouseRay, out tRayCastHit))
			{
				if(tRayCastHit.transform.name.Contains("Aimpoint"))
				{
					canShoot = false;
					// Eases toward the hit point at 3 × deltaTime per frame, with z forced to 0 so
					// the aimpoint stays on that plane.
					Aimpoint.transform.position = Vector3.Lerp(Aimpoint.transform.position, new Vector3(tRayCastHit.point.x, tRayCastHit.point.y, 0), 3.0f * Time.deltaTime);
				}
				else
				{
					canShoot = true;
				}
			}
		}
	}
	
	void CreateDart( Vector3 vOrigin, Vector3 vDirection)
	{
		RaycastHit tRayCastHit;
		Ray outRay = this.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		// Only the Ray value is reused; its origin and direction are replaced by the dart position
		// and the camera's forward direction.
		outRay.origin = vOrigin;
		outRay.direction = this.transform.forward;
		// A dart is spawned only when this ray hits a collider.
		if (Physics.Raycast(outRay, out tRayCastHit))
		{
			GameObject Dart = (GameObject)Instantiate(Resources.Load("Prefabs/Dart_Prefab", typeof(GameObject)));
			Dart.transform.position = outRay.origin;
			Vector3 tRotationOffset = new Vector3(Random.Range(-5.0f, 5.0f), Random.Range(-5.0f, 5.0f), 0);
		}
	}
	
	void LateUpdate()
	{
		// LateUpdate runs after every Update, so the camera faces the position the aimpoint was
		// dragged to in this frame.
		this.transform.LookAt(Aimpoint.transform.position);
	}
}

/*
 * Animates one thrown dart and scores it. Init fixes the material and score up front by raycasting
 * from origin to target and parsing the hit object's name. Update then moves the dart along a
 * straight lerp, raised by a parabolic height offset. On arrival it reports to the parent
 * PlayerController once, plays a hit sound, attaches a shadow and switches to a brief wiggle. Init
 * must run before the first Update, which does nothing while GameData.paused is set.
 */
using UnityEngine;

public class DartScript : MonoBehaviour
{
	enum DartState
	{
		FLYING = 1,
		HIT = 2
	}
	
	Vector3			origin;
	Vector3			target;
	Vector3			tRotationOffset;
	float			duration;
	float			time;
	float			percentage;	
	float			height;
	float			currentheight;
	Vector3			tOldPosition;	
	DartState		dartState;	
	/// <summary>
	/// Stays 0 when the ray misses or the name's number fails to parse, and is reported as-is on
	/// landing.
	/// </summary>
	int				dartScore;
	/// <summary>
	/// Set true only for "Double" hits in Init.
	/// </summary>
	bool			hitDoubleOrBull;
	
	GameObject		dartShadow;
	
	float			ThrowAnimationTime;
	
	float			wiggleOffset;
	float			rollOffset;
	Quaternion		HitRotation;
	
	PlayerController parentController;
	
	public void Init(Vector3 anOrigin, Quaternion anOrientation, Vector3 anTarget, float aDuration, float aHeight, PlayerController aParent)
	{		
		// Each dart gets its own material copy, chosen by the parent's dartMaterialID.
		this.transform.FindChild("Dart").GetComponent<Renderer>().sharedMaterial = (Material)Instantiate(Resources.Load("Materials/Darts/Dart" + aParent.dartMaterialID.ToString() + "_Material", typeof(Material)));		
		
		origin 		= anOrigin;
		target 		= anTarget;
		duration 	= aDuration;
		duration 	= 0.5f;
		height 		= aHeight;
			
		this.transform.rotation = anOrientation;			
		// Replaces the given orientation's x and y with a -40 pitch, keeps its roll and adds a
		// random 0 to 90 degrees.
		this.transform.localRotation 	= Quaternion.Euler(-40, 0, this.transform.localEulerAngles.z + Random.Range(0.0f, 90.0f));	
		this.transform.position = origin;
			
		RaycastHit tRayCastHit;
				
		//Cast a ray from the origin to the target and see where it hits
		if(Physics.Raycast(new Ray(anOrigin, anTarget - anOrigin), out tRayCastHit))
		{			
			// Expects underscore-separated names whose second part is a number and third part is a
			// ring. For example, "Seg_20_Triple" scores 60, and an unrecognised third part keeps
			// the bare number.
			string[] tSplitString	= tRayCastHit.transform.name.Split('_');
			// On a parse failure TryParse writes 0, which skips the switch.
			int.TryParse(tSplitString[1], out dartScore);			
			if(dartScore > 0)
			{
				switch(tSplitString[2])
				{
					case "Single":
					{
						dartScore = (dartScore * 1);	
						hitDoubleOrBull = false;
					}
					break;
					case "Double":
					{
						dartScore = (dartScore * 2);
						hitDoubleOrBull = true;
					}
					break;
					case "Triple":
					{
						dartScore = (dartScore * 3);
						hitDoubleOrBull = false;
					}
					break;
				}
			}					
		}			
		
		
		// Becomes the resting roll once the dart has landed.
		rollOffset = Random.Range(-45.0f, 45.0f);
		
		ThrowAnimationTime = Scripts.armScript.ThrowAnimationDuration;
		
		parentController	= aParent;
	
		dartState 		= DartState.FLYING;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameData.paused)
		{
			return;	
		}
		
		ThrowAnimationTime -= Time.deltaTime;
		
		switch(dartState)
		{
			//Dart is in flight, lerp the position to the final position
			case DartState.FLYING:
			{							
				//Increment the time
				time 	+= Time.deltaTime;
				//Calc how far along the dart is (between 0 and 1)
				percentage = Mathf.Clamp(time / duration, 0.0f, 1.0f);
				
				if(percentage < 1)
				{				
					this.transform.Rotate(tRotationOffset);
				}
				
				if(percentage < 1)
				{
					// The pitch eases from -40 to 0 across the flight; for example, at percentage
					// 0.5 it is -20.
					this.transform.localRotation = Quaternion.Euler(-40 + (40 * percentage), this.transform.localEulerAngles.y, this.transform.localEulerAngles.z);
				}
				this.transform.position = Vector3.Lerp(origin, target, percentage);
				
				//Calculate the height offset
				currentheight = (percentage - 1.0f) * percentage * height;
	
				//Save the lerped position - height offset as it's next position	
				this.transform.position -= new Vector3(0, currentheight, 0);
				tOldPosition = this.transform.position;
				//Check to see if the dart has reached it's destination
				if(percentage >= 1.0f)
				{					
					// The state switches to HIT in this same frame, so the result is reported
					// exactly once.
					parentController.GetDartResult(dartScore, hitDoubleOrBull);		
					
					wiggleOffset	= 0.2f;															
					HitRotation 	= transform.localRotation;
					// The resting pose gets up to ±6 degrees of random tilt, with its roll set to
					// rollOffset.
					HitRotation		= Quaternion.Euler(HitRotation.eulerAngles.x + Random.Range(-6.0f, 6.0f), HitRotation.eulerAngles.y + Random.Range(-6.0f, 6.0f), rollOffset);
					Scripts.audioManager.PlaySFX("HitBoard" + Random.Range(1,3), 1.0f, 0).pitch = 0.7f + Random.Range(0.0f, 0.5f);
					
					dartShadow 		= (GameObject)Instantiate(Resources.Load("Prefabs/DartShadow_Prefab", typeof(GameObject)));
					dartShadow.transform.position 	= transform.position;
					dartShadow.transform.rotation 	= Quaternion.identity;
					
					// The shadow is parented so it follows the dart; HIT re-centres it and resets
					// its world rotation every frame.
					dartShadow.transform.parent 	= this.transform;					

					dartState = DartState.HIT;
				}
			}
			break;
			
			//Dart has landed, wiggle it
			case DartState.HIT:
			{
				// Wiggle amplitude is ±20 × wiggleOffset. Starting at 0.2, that is about ±4
				// degrees, fading to none within 0.2 s, after which the dart rests at HitRotation.
				wiggleOffset -= Time.deltaTime;
				if(wiggleOffset <= 0.0f)
				{
					wiggleOffset = 0;					
				}
				transform.localRotation	= Quaternion.Euler(HitRotation.eulerAngles.x + Random.Range(-20.0f, 20.0f) * wiggleOffset, HitRotation.eulerAngles.y + Random.Range(-20.0f, 20.0f) * wiggleOffset, HitRotation.eulerAngles.z);
				dartShadow.transform.localPosition	= Vector3.zero;
				dartShadow.transform.rotation 		= Quaternion.identity;
			}
			break;
		}
	}
}

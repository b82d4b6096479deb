/*
 * Runs the player's throwing arm: it keeps a dart attached to the "DartBone" bone, switches
 * between a looping idle clip and a single-play throw clip, and skins the arm and dart with
 * materials chosen by the first player's IDs. Awake registers the instance in Scripts.armScript
 * and clones the three arm materials. Start then spawns the dart, reads the throw length and
 * applies the dart material. Start and both Update*Material calls need Scripts.playerManager to
 * exist. Show must be used to re-enable the arm, because it refreshes both materials.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmScript : MonoBehaviour
{
	public GameObject dart;
	/// <summary>
	/// Indexed directly by players[0].armTextureID, so only IDs 0 to 2 select a material.
	/// </summary>
	List<Material>	armMaterial;
	Material dartMaterial;
	/// <summary>
	/// Set in Start from the "Throw" clip length, in seconds; DartScript.Init copies it when a dart
	/// is launched.
	/// </summary>
	public float ThrowAnimationDuration;
	public float ReleaseDartTime = 0.7f;
	
	void Awake()
	{
		Scripts.armScript	= this;		
		armMaterial = new List<Material>();
		// Instantiate gives each arm its own copy, so swapping materials never touches the project
		// asset.
		armMaterial.Add((Material)Instantiate(Resources.Load("Materials/Arm_Material", typeof(Material))));
		armMaterial.Add((Material)Instantiate(Resources.Load("Materials/Arm2_Material", typeof(Material))));
		armMaterial.Add((Material)Instantiate(Resources.Load("Materials/Arm3_Material", typeof(Material))));
	}
	
	// Use this for initialization
	void Start () 
	{		
		dart = (GameObject)Instantiate(Resources.Load("Prefabs/Dart_Prefab", typeof(GameObject)));
		// Parenting to the bone makes the held dart follow the animated hand; zeroed local
		// position puts it at the bone's origin.
		dart.transform.parent = GameObject.Find("DartBone").transform;
		dart.transform.localPosition = Vector3.zero;
		dart.transform.localRotation = Quaternion.Euler(-90,0,0);
		dart.transform.localScale = new Vector3(1,1,1);	
		
		ThrowAnimationDuration = this.GetComponent<Animation>().GetClip("Throw").length;

		// Must run after the dart is created, because both this call and Idle reach into the
		// dart's MeshRenderer.
		UpdateDartMaterial();
		Idle();
	}
	
	public void Throw()
	{
		this.GetComponent<Animation>().wrapMode = WrapMode.Once;
		// The integer Random.Range excludes its upper bound, so this picks "ThrowArm1" or
		// "ThrowArm2". Loop 0 means the source is destroyed after one play, and the pitch falls
		// between 0.7 and 1.2.
		AudioSource s = Scripts.audioManager.PlaySFX("ThrowArm" + Random.Range(1,3), 0.5f, 0);
			s.pitch = 0.7f + Random.Range(0.0f, 0.5f);
		this.GetComponent<Animation>().Play("Throw");
	}
	
	public void HideDart()
	{
		// Only the renderer is turned off; Idle turns it back on for the next throw.
		dart.GetComponentInChildren<MeshRenderer>().enabled = false;
	}
	
	public void Idle()
	{		
		dart.GetComponentInChildren<MeshRenderer>().enabled = true;
		this.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		this.GetComponent<Animation>().Play("Idle");	
	}	
	
	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
	
	public void Show()
	{		
		// The arm material is set while the object is still inactive, and the dart material after
		// it is activated.
		UpdateArmMaterial();
		this.gameObject.SetActive(true);
		UpdateDartMaterial();
	}
	
	public void UpdateArmMaterial()
	{
		this.gameObject.transform.FindChild("Arm").GetComponent<SkinnedMeshRenderer>().sharedMaterial = armMaterial[Scripts.playerManager.players[0].armTextureID];
	}
	
	public void UpdateDartMaterial()
	{
		// Each call instantiates a fresh material from "Materials/Darts/Dart{id}_Material" in place
		// of the previous call's; a missing id gives a null load and the cast fails.
		Destroy(dartMaterial);
		dartMaterial = (Material)Instantiate(Resources.Load("Materials/Darts/Dart" + Scripts.playerManager.players[0].dartMaterialID.ToString() + "_Material", typeof(Material)));
		dart.GetComponentInChildren<MeshRenderer>().sharedMaterial = dartMaterial;
	}
}

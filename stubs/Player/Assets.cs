/*
 * Stand-in for the game's resources: blank prefabs, materials with no texture and silent clips with a
 * length, registered under the paths that the scripts load. The board has one mesh collider per
 * segment, sized as a standard board in centimetres with its face at the prefab's z. Each stage has a
 * wall collider at its own position, reaching well behind the board on every side; a dart on it scores 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Assets
{
	static readonly int[] Numbers = { 20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5 };

	public static void Register()
	{
		Engine.buildingAsset = true;
		foreach (string stage in new[] { "GarageStage", "BarStage", "ChampionshipStage" })
		{
			GameObject prefab = Scene.Make(stage + "_Prefab", null);
			Scene.Make("Stage_Wall", prefab).AddComponent<BoxCollider>().size = new Vector3(400f, 400f, 1f);
			Resources.Register("Prefabs/" + stage + "_Prefab", prefab);
		}
		GameObject disco = Scene.Make("Disco", (GameObject)Resources.Load("Prefabs/ChampionshipStage_Prefab"));
		Scene.Make("Light1", disco).AddComponent<ParticleSystem>();
		Scene.Make("Light2", disco).AddComponent<ParticleSystem>();

		GameObject arm = Scene.Make("arm_Prefab", null);
		arm.AddComponent<ArmScript>();
		Animation animation = arm.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = "Throw", length = 1f }, "Throw");
		animation.AddClip(new AnimationClip { name = "Idle", length = 2f }, "Idle");
		GameObject armMesh = Scene.Make("Arm", arm);
		armMesh.AddComponent<SkinnedMeshRenderer>();
		Scene.Make("DartBone", armMesh).transform.localPosition = new Vector3(0, 60, 0);
		Resources.Register("Prefabs/arm_Prefab", arm);

		Resources.Register("Prefabs/DartBoard_Prefab", Board());

		GameObject aimpoint = Scene.Make("Aimpoint_Prefab", null);
		aimpoint.transform.position = new Vector3(0, 35, 170);
		aimpoint.AddComponent<BoxCollider>();
		Scene.Make("Accuracy", aimpoint, false).AddComponent<UISprite>().spriteName = "Accuracy";
		Resources.Register("Prefabs/Aimpoint_Prefab", aimpoint);

		GameObject dart = Scene.Make("Dart_Prefab", null);
		Scene.Make("Dart", dart).AddComponent<MeshRenderer>();
		Resources.Register("Prefabs/Dart_Prefab", dart);
		Resources.Register("Prefabs/DartShadow_Prefab", Scene.Make("DartShadow_Prefab", null));
		Engine.buildingAsset = false;

		foreach (string material in new[] { "Arm", "Arm2", "Arm3" })
		{
			Resources.Register("Materials/" + material + "_Material", new Material { name = material + "_Material" });
		}
		for (int i = 1; i <= 8; i++)
		{
			Resources.Register("Materials/Darts/Dart" + i + "_Material", new Material { name = "Dart" + i + "_Material" });
		}
		string[] sounds = { "Menu/Click", "CrowdSmall", "CrowdMedium", "Achievement", "Applause1", "Applause2", "ThrowDart", "ThrowArm1", "ThrowArm2", "HitBoard1", "HitBoard2", "PlayerSwitch", "LegWonJingle", "DartsWinner" };
		foreach (string sound in sounds)
		{
			Resources.Register("Audio/SFX/" + sound, new AudioClip { name = sound, length = 1.5f });
		}
		Resources.Register("Audio/Music/MenuMusic", new AudioClip { name = "MenuMusic", length = 120f });
	}

	static GameObject Board()
	{
		GameObject board = Scene.Make("DartBoard_Prefab", null);
		Ring(board, "Score_25_Double", 0f, 0.635f, 99f, 60);
		Ring(board, "Score_25_Single", 0.635f, 1.59f, 99f, 60);
		for (int i = 0; i < Numbers.Length; i++)
		{
			float start = 99f - 18f * i;
			Ring(board, "Score_" + Numbers[i] + "_Single", 1.59f, 9.9f, start, 3);
			Ring(board, "Score_" + Numbers[i] + "_Triple", 9.9f, 10.7f, start, 3);
			Ring(board, "Score_" + Numbers[i] + "_Single", 10.7f, 16.2f, start, 3);
			Ring(board, "Score_" + Numbers[i] + "_Double", 16.2f, 17f, start, 3);
		}
		return board;
	}

	/// <summary>A flat ring piece between two radii, from aStart degrees clockwise in 6 degree steps.</summary>
	static void Ring(GameObject aBoard, string aName, float anInner, float anOuter, float aStart, int aSteps)
	{
		List<Vector3> vertices = new List<Vector3>();
		List<int> triangles = new List<int>();
		for (int s = 0; s <= aSteps; s++)
		{
			float a = (aStart - 6f * s) * MathF.PI / 180f;
			vertices.Add(new Vector3(anInner * MathF.Cos(a), anInner * MathF.Sin(a), 0));
			vertices.Add(new Vector3(anOuter * MathF.Cos(a), anOuter * MathF.Sin(a), 0));
			if (s > 0)
			{
				int i = 2 * s - 2;
				triangles.AddRange(new[] { i, i + 1, i + 3, i, i + 3, i + 2 });
			}
		}
		Scene.Make(aName, aBoard).AddComponent<MeshCollider>().sharedMesh = new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
	}
}

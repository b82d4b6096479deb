/*
 * Builds small scenes, either the named CameraTest scene or objects added inside Engine.Load, and
 * checks what single components do to them after some simulated time.
 */
using UnityEngine;
using Xunit;

public class SceneMakerTests : Session
{
	[Fact]
	public void TheCameraTestDragsTheAimpointAndAClickMakesADart()
	{
		Start("CameraTest");
		GameObject aimpoint = GameObject.Find("Aimpoint_Prefab(Clone)");
		Assert.Equal(0f, aimpoint.transform.position.z, 3);
		// A press held for one second before release moves the aimpoint right and makes no dart,
		// while a quick click lower down adds one.
		Run("mouse 643 360", "wait 1", "mouse up");
		Assert.True(aimpoint.transform.position.x > 0.1f);
		Assert.DoesNotContain("Dart_Prefab(Clone)", Show());
		Run("mouse 640 250", "mouse up");
		Assert.Contains("Dart_Prefab(Clone)", Show());
	}

	[Fact]
	public void UIViewportFitsItsCameraBetweenTheMarkers()
	{
		Camera viewport = null;
		Engine.Load(() =>
		{
			GameObject source = new GameObject();
			source.AddComponent<Camera>();
			GameObject topLeft = new GameObject();
			topLeft.transform.position = new Vector3(-5.132f, 2.887f, 10);
			GameObject bottomRight = new GameObject();
			bottomRight.transform.position = new Vector3(5.132f, -2.887f, 10);
			GameObject go = new GameObject();
			viewport = go.AddComponent<Camera>();
			UIViewport fit = go.AddComponent<UIViewport>();
			fit.topLeft = topLeft.transform;
			fit.bottomRight = bottomRight.transform;
			fit.fullSize = 4f;
		});
		// With the markers at plus and minus 5.132 by 2.887, the viewport rect runs from 0.25 to
		// 0.75 on both axes. The orthographic size of 2 matches fullSize 4 times the rect height
		// 0.5.
		Run("wait 0.1");
		Assert.Equal(0.25f, viewport.rect.x, 2);
		Assert.Equal(0.25f, viewport.rect.y, 2);
		Assert.Equal(0.5f, viewport.rect.width, 2);
		Assert.Equal(0.5f, viewport.rect.height, 2);
		Assert.Equal(2f, viewport.orthographicSize, 2);
	}

	[Fact]
	public void UITiledSpriteIsTiled()
	{
		UISlicedSprite sprite = null;
		Engine.Load(() => sprite = new GameObject().AddComponent<UITiledSprite>());
		Assert.Equal(UISlicedSprite.Type.Tiled, sprite.type);
	}

	[Fact]
	public void ScrollScriptMovesTheLabelsTextureWithTime()
	{
		// The material is made outside Load so the test still holds it and can read the offset
		// that the script writes.
		Material material = new Material();
		ScrollScript scroll = null;
		Engine.Load(() =>
		{
			GameObject go = new GameObject();
			go.AddComponent<UILabel>();
			go.AddComponent<MeshRenderer>().sharedMaterial = material;
			scroll = go.AddComponent<ScrollScript>();
			scroll.scrollX = 0.5f;
			scroll.scrollY = -1f;
		});
		Run("wait 2");
		// The offset follows Time.time times each scroll speed, so x is half the time and y is its
		// negative.
		Assert.Equal(UnityEngine.Time.time * 0.5f, material.GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(-UnityEngine.Time.time, material.GetTextureOffset("_MainTex").y, 3);
	}

	[Fact]
	public void TempAnimationLoopsItsObjectsAnimation()
	{
		Animation animation = null;
		Engine.Load(() =>
		{
			GameObject go = new GameObject();
			animation = go.AddComponent<Animation>();
			go.AddComponent<TempAnimation>();
		});
		Run("wait 0.1");
		Assert.Equal(WrapMode.Loop, animation.wrapMode);
	}
}

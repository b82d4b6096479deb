/*
 * Rewinds the loading-bar and fade-in tweens and hides the fade-out when shown, then plays the bar
 * tween forward every frame.
 */
using UnityEngine;

public class LoaderPanel : MonoBehaviour
{
	public TweenScale loadingBarFG;
	
	private void Awake()
	{
		loadingBarFG.Reset();
	}
	
	private void OnEnable()
	{
		loadingBarFG.Reset();
		Scripts.interfaceScript.fadeOut.SetActive(false);
		Scripts.interfaceScript.fadeIn.GetComponent<TweenAlpha>().Reset();
	}
	
	private void Update ()
	{
		loadingBarFG.Play(true);
	}
}

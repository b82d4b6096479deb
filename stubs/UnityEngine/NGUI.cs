/*
 * Stand-in for the NGUI interface library's classes that the scripts name: widgets keep their text,
 * colour, sprite name and alpha; a tween moves its value from start to end while enabled and then
 * calls what the scene wired to it.
 */
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UISlicedSprite : UISprite
{
	public enum Type
	{
		Sliced,
		Tiled
	}

	public virtual Type type
	{
		get { return Type.Sliced; }
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public Action onFinished;
	float factor;
	bool forward = true;

	void Update()
	{
		factor = Mathf.Clamp(factor + (forward ? 1f : -1f) * Time.deltaTime / duration, 0f, 1f);
		Sample(factor);
		if (factor == (forward ? 1f : 0f))
		{
			enabled = false;
			if (onFinished != null)
			{
				onFinished();
			}
		}
	}

	public void Play(bool aForward)
	{
		forward = aForward;
		enabled = true;
	}

	public void Reset()
	{
		factor = forward ? 0f : 1f;
		Sample(factor);
	}

	protected abstract void Sample(float aFactor);
}

public class TweenAlpha : UITweener
{
	public float from;
	public float to = 1f;

	protected override void Sample(float aFactor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.alpha = Mathf.Lerp(from, to, aFactor);
		}
	}
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to = Vector3.one;

	protected override void Sample(float aFactor)
	{
		transform.localScale = Vector3.Lerp(from, to, aFactor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float aFactor)
	{
		transform.localPosition = Vector3.Lerp(from, to, aFactor);
	}
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}

/// <summary>Edits the text of the label on its own object.</summary>
public class UIInput : MonoBehaviour
{
	public string text
	{
		get { return GetComponent<UILabel>().text; }
		set { GetComponent<UILabel>().text = value; }
	}
}

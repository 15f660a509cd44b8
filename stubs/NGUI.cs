// Stand-in for the NGUI interface library: widgets, textures, labels, buttons, tweens and
// NGUITools.Broadcast, with only the members the scripts call. NGUI is not to be had here.
using System;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public Color color = Color.white;
	int widgetWidth = 100, widgetHeight = 100;
	AspectRatioSource aspectSource;
	float aspectRatio = 1;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public AspectRatioSource keepAspectRatio {
		get { return aspectSource; }
		set { aspectSource = value; aspectRatio = (float)widgetWidth / widgetHeight; }
	}

	public int width {
		get { return widgetWidth; }
		set { widgetWidth = value; if (aspectSource == AspectRatioSource.BasedOnWidth) widgetHeight = (int)Math.Round (value / aspectRatio); }
	}

	public int height {
		get { return widgetHeight; }
		set { widgetHeight = value; if (aspectSource == AspectRatioSource.BasedOnHeight) widgetWidth = (int)Math.Round (value * aspectRatio); }
	}

	/// <summary>
	/// Empty in this stub, unlike NGUI's UIWidget, which rounds the widget's local position and
	/// scale to whole numbers.
	/// </summary>
	public virtual void MakePixelPerfect () { }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public float fillAmount = 1;

	/// <summary>The widget takes its texture's size.</summary>
	public override void MakePixelPerfect ()
	{
		if (!mainTexture) return;
		keepAspectRatio = AspectRatioSource.Free;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

/// <summary>Plays from `from` to `to` over duration while enabled, then stops (Once) or goes on.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public float duration = 1;
	public Style style;
	float factor;
	int direction = 1;

	public void PlayForward () { direction = 1; enabled = true; }
	public void PlayReverse () { direction = -1; enabled = true; }

	public void ResetToBeginning ()
	{
		factor = direction > 0 ? 0 : 1;
		Sample (factor);
	}

	void Update ()
	{
		factor += direction * Time.deltaTime / duration;
		if (factor >= 1 || factor <= 0) {
			if (style == Style.Loop) factor = direction > 0 ? 0 : 1;
			else if (style == Style.PingPong) { factor = Math.Clamp (factor, 0, 1); direction = -direction; }
			else { Sample (Math.Clamp (factor, 0, 1)); enabled = false; return; }
		}
		Sample (factor);
	}

	protected abstract void Sample (float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float t) { transform.localPosition = Vector3.Lerp (from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample (float t) { transform.localScale = Vector3.Lerp (from, to, t); }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	protected override void Sample (float t) { if (GetComponent<UIWidget> () is UIWidget w) w.alpha = Mathf.Lerp (from, to, t); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float t) { transform.localRotation = Quaternion.Euler (Vector3.Lerp (from, to, t)); }
}

public static class NGUITools
{
	/// <summary>SendMessage to every active object.</summary>
	public static void Broadcast (string funcName)
	{
		foreach (GameObject go in UnityEngine.Engine.ActiveObjects ().ToList ()) go.SendMessage (funcName);
	}
}

// Stand-in for the NGUI interface kit: the widgets the game's scripts read and write (label, sprite,
// texture, button, input), the position and colour tweens, and EventDelegate. Nothing is drawn; the
// start's `show` command prints the widgets' state.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	public int width, height;

	/// <summary>Sizes the widget to its texture.</summary>
	public void MakePixelPerfect()
	{
		if (mainTexture != null) { width = mainTexture.width; height = mainTexture.height; }
	}
}

public class UIButton : MonoBehaviour { }

/// <summary>Writes its value into its label and calls onChange when the value changes.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool isSelected;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (value == mValue) return;
			mValue = value;
			if (label != null) label.text = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class EventDelegate
{
	MonoBehaviour target;
	string methodName;

	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Execute()
	{
		if (target != null) target.gameObject.SendMessage(methodName);
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		list.Clear();
		list.Add(del);
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (var d in list.ToArray()) d.Execute();
	}
}

/// <summary>Reaches its end value after the duration, then runs onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float elapsed;

	protected abstract void Finish();

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += 0.02f;
		if (elapsed < duration) return;
		enabled = false;
		Finish();
		EventDelegate.Execute(onFinished);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 to;
	protected override void Finish() { transform.position = to; }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		var tween = Begin<TweenPosition>(go, duration);
		tween.to = pos;
		return tween;
	}
}

public class TweenColor : UITweener
{
	public Color to, value = Color.white;
	protected override void Finish() { value = to; }
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		var tween = Begin<TweenColor>(go, duration);
		tween.to = color;
		return tween;
	}
}

// Stand-in for the 2D Toolkit plug-in (tk2d), a small replacement: sprites and text keep what is
// set on them; UI items raise their events and send their messages when the host presses,
// releases or clicks them (Down, Up, Click), and a disabled item ignores taps.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public string spriteName;

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dTiledSprite : tk2dSprite
{
	public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	// What is shown: the text as of the last Commit.
	public string shown;

	public void Commit() { shown = text; }
}

public class tk2dUITouch
{
	public Vector2 position;
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown, OnUp, OnClick;
	public event Action<tk2dUIItem> OnClickUIItem;
	public tk2dUITouch Touch = new tk2dUITouch();
	public GameObject sendMessageTarget;
	public bool IsPressed { get; private set; }
	public string SendMessageOnDownMethodName = "", SendMessageOnUpMethodName = "", SendMessageOnClickMethodName = "";

	public void Down(Vector2 position)
	{
		if (!enabled) return;
		Touch.position = position;
		IsPressed = true;
		if (OnDown != null) OnDown();
		Send(SendMessageOnDownMethodName);
	}

	public void Up()
	{
		if (!enabled) return;
		IsPressed = false;
		if (OnUp != null) OnUp();
		Send(SendMessageOnUpMethodName);
	}

	public void Click()
	{
		if (!enabled) return;
		if (OnClick != null) OnClick();
		if (OnClickUIItem != null) OnClickUIItem(this);
		Send(SendMessageOnClickMethodName);
	}

	void Send(string method)
	{
		if (sendMessageTarget != null && method != "") sendMessageTarget.SendMessage(method);
	}
}

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandler(tk2dButton source);
	public event ButtonHandler ButtonPressedEvent;

	public void Press()
	{
		if (ButtonPressedEvent != null) ButtonPressedEvent(this);
	}
}

public class tk2dUIToggleButton : MonoBehaviour
{
	public bool IsOn;
	public event Action<tk2dUIToggleButton> OnToggle;

	// A click on the item of the same object flips it.
	void Awake()
	{
		GetComponent<tk2dUIItem>().OnClick += () =>
		{
			IsOn = !IsOn;
			if (OnToggle != null) OnToggle(this);
		};
	}
}

public class tk2dUIScrollableArea : MonoBehaviour { }

public class tk2dUIScrollbar : MonoBehaviour
{
	public float Value;

	public void SetScrollPercentWithoutEvent(float percent) { Value = percent; }
}

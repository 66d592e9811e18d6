// Stand-in for a community GUI-transition helper (not its code): an area of the screen whose GUI
// function is drawn inside a group that slides in from or out past a screen edge, or grows from
// and shrinks to nothing about its centre (the spin is left out).
using System;
using UnityEngine;

public class GUIArea
{
	// The area at rest; the drawn rectangle moves away from it during a transition.
	public Rect myRect;
	Action function;
	Rect from, to;
	float start, length;

	public GUIArea(Action function, Rect rect)
	{
		this.function = function;
		myRect = from = to = rect;
	}

	// Full height against the left or right edge, sized as a fraction of the screen.
	public GUIArea(Action function, Vector2 sizeAsScreenFraction, string side)
		: this(function, new Rect(side == "right" ? Screen.width * (1 - sizeAsScreenFraction.x) : 0, 0, Screen.width * sizeAsScreenFraction.x, Screen.height * sizeAsScreenFraction.y)) { }

	Rect Current()
	{
		float t = length > 0 ? Mathf.Clamp01((Time.realtimeSinceStartup - start) / length) : 1;
		return new Rect(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.width, to.width, t), Mathf.Lerp(from.height, to.height, t));
	}

	void Move(Rect a, Rect b, float seconds)
	{
		from = a;
		to = b;
		start = Time.realtimeSinceStartup;
		length = seconds;
	}

	Rect Shifted(float x) { return new Rect(x, myRect.y, myRect.width, myRect.height); }
	Rect Point() { return new Rect(myRect.x + myRect.width / 2, myRect.y + myRect.height / 2, 0, 0); }

	public void enterLeft(float seconds) { Move(Shifted(-myRect.width), myRect, seconds); }
	public void exitLeft(float seconds) { Move(Current(), Shifted(-myRect.width), seconds); }
	public void enterRight(float seconds) { Move(Shifted(Screen.width), myRect, seconds); }
	public void exitRight(float seconds) { Move(Current(), Shifted(Screen.width), seconds); }
	public void enterSpinScale(float seconds) { Move(Point(), myRect, seconds); }
	public void exitSpinScale(float seconds) { Move(Current(), Point(), seconds); }

	public void displayGUI()
	{
		GUI.BeginGroup(Current());
		function();
		GUI.EndGroup();
	}
}

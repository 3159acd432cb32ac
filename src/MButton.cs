using UnityEngine;

public delegate void MButtonDelegate (MButton a);

/// <summary>
/// A sprite that calls onDown on mouse down and onClick on mouse up, while enable is set.
/// </summary>
public class MButton : MSprite
{
	public MButtonDelegate onDown;
	public MButtonDelegate onClick;
	public bool enable = true;

	void OnMouseDown ()
	{
		if (enable && onDown != null)
			onDown (this);
	}

	void OnMouseUp ()
	{
		if (enable && onClick != null)
			onClick (this);
	}
}

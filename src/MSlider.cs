using UnityEngine;

public delegate void MSliderDelegate (MSlider a);

/// <summary>
/// A bar whose value, 0 to 1, follows the mouse dragged along its width; then onUpdate is called.
/// </summary>
public class MSlider : MUIComponent
{
	public float value;
	public MSliderDelegate onUpdate;

	void OnMouseDrag ()
	{
		Bounds bounds = renderer.bounds;
		float x = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
		value = Mathf.Clamp01 ((x - bounds.min.x) / bounds.size.x);
		if (onUpdate != null)
			onUpdate (this);
	}
}

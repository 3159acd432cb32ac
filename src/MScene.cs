using UnityEngine;

/// <summary>
/// Base of the scenes and popups: Start builds the GUI, the back key calls OnBackClick, and the
/// controls are found among the children by name.
/// </summary>
public class MScene : MonoBehaviour
{
	// The popup's background.
	public MSprite back;

	void Start ()
	{
		InitGui ();
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			OnBackClick ();
	}

	protected virtual void InitGui ()
	{
	}

	protected virtual void OnBackClick ()
	{
	}

	public MButton getButton (string name)
	{
		return find<MButton> (name);
	}

	public MSound getSound (string name)
	{
		return find<MSound> (name);
	}

	public MLabel getLabel (string name)
	{
		return find<MLabel> (name);
	}

	public MSlider getSlider (string name)
	{
		return find<MSlider> (name);
	}

	private T find<T> (string name) where T : Component
	{
		foreach (T control in GetComponentsInChildren<T> (true)) {
			if (control.name == name)
				return control;
		}
		return null;
	}

	/// <summary>
	/// Gives the renderers under the scene increasing sorting orders, in hierarchy order.
	/// </summary>
	protected void distribToLayer ()
	{
		int order = 0;
		foreach (Renderer r in GetComponentsInChildren<Renderer> (true))
			r.sortingOrder = order++;
	}
}

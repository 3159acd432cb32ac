using UnityEngine;

/// <summary>
/// A text shown by the renderer beside it.
/// </summary>
public class MLabel : MUIComponent
{
	public string text;
}

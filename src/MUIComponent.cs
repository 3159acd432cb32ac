using UnityEngine;

/// <summary>
/// Base of the GUI controls.
/// </summary>
public class MUIComponent : MonoBehaviour
{
}

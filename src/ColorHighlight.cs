using UnityEngine;

/// <summary>
/// While enabled, pulses the renderer's material colour between white and color.
/// </summary>
public class ColorHighlight : MonoBehaviour
{
    public Color color = new Color(1, 0.8f, 0);

    void Update()
    {
        renderer.material.color = Color.Lerp(Color.white, color, Mathf.PingPong(Time.time * 2, 1));
    }
}

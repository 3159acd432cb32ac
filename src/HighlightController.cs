/*
 * Turns the build-mode tile highlight on or off across the whole map. The instance property
 * returns the controller already in the scene, or creates one on a new object named after the
 * type; ChangeHighlight passes the flag to the tileScript of every object tagged grassTile.
 */
using UnityEngine;

public class HighlightController : MonoBehaviour
{
    private static HighlightController _instance = null;
    public static HighlightController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(HighlightController)) as HighlightController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<HighlightController>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Highlights every grass tile, or gives each its own colour back.
    /// </summary>
    public void ChangeHighlight(bool on)
    {
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("grassTile"))
            tile.GetComponent<tileScript>().Highlight(on);
    }
}

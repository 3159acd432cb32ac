/*
 * Gives shared access to one SoundController: a read while none is cached finds one in the scene
 * or, failing that, creates a game object named after the class to hold it.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    private static SoundController _instance = null;
    public static SoundController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(SoundController)) as SoundController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<SoundController>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }

    public MSound win;
}

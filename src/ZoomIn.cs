using UnityEngine;

/// <summary>
/// "Zoom-" zooms the camera out over the whole map and hides the GUI; a click here, or the back
/// key, brings the normal view and the GUI back.
/// </summary>
public class ZoomIn : MonoBehaviour
{
    private float size;
    private Vector3 position;

    void Start()
    {
        GameObject.Find("Zoom-").GetComponent<MButton>().onClick = delegate(MButton a) {
            Camera cam = Camera.main;
            MSprite map = GameObject.Find("GlobalGenerate").GetComponent<MSprite>();
            size = cam.orthographicSize;
            position = cam.transform.position;
            cam.orthographicSize = Mathf.Max(map.height / 2, map.width / 2 / cam.aspect);
            cam.transform.position = new Vector3(map.transform.position.x, map.transform.position.y, position.z);
            Game.instance.zoom = true;
            WindowsController.instance.GUIHide();
        };
    }

    void OnMouseDown()
    {
        zoom();
    }

    public void zoom()
    {
        if (!Game.instance.zoom)
            return;
        Camera.main.orthographicSize = size;
        Camera.main.transform.position = position;
        Game.instance.zoom = false;
        WindowsController.instance.GUIShow();
    }
}

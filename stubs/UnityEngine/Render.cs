// A plain stand-in for the Unity engine's renderers, sprites, colliders and camera: no drawing,
// only the state that the scripts read and the player prints.
using System;

namespace UnityEngine
{
    public class Material
    {
        public Color color;

        public Material(Color color) { this.color = color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        internal Material mat;

        public Material material
        {
            get
            {
                if (mat == null)
                    mat = new Material(Color.white);
                return mat;
            }
        }

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    // Under labels, where Unity draws the text mesh.
    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        // The sprite's pixel size at 100 pixels a unit, times the world scale, around the position.
        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? Vector3.zero : Vector3.Scale(new Vector3(sprite.width / 100f, sprite.height / 100f), transform.lossyScale);
                return new Bounds(transform.position, size);
            }
        }
    }

    public class Sprite : Object
    {
        internal int width, height;
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 screen, unlike Unity, which reports the real window size; aspect and
        /// the point conversions rest on it.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                // The camera's enabled flag is not checked, unlike Unity, whose Camera.main takes
                // the first enabled camera tagged MainCamera.
                GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
                return cameras.Length == 0 ? null : cameras[0].GetComponent<Camera>();
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) * Screen.width + Screen.width / 2f,
                (p.y - c.y) / (2 * orthographicSize) * Screen.height + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2f) / Screen.width * 2 * orthographicSize * aspect + c.x,
                (p.y - Screen.height / 2f) / Screen.height * 2 * orthographicSize + c.y, p.z + c.z);
        }
    }
}

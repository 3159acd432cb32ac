/*
 * Grid tile that picks a random ground sprite and attaches itself under the GameObject named
 * "Grid" plus gridId. In build mode, a click places a building on it through BCS. It can tint
 * itself for highlighting or blocking and later restore its starting color.
 */
using UnityEngine;

public class tileScript : MonoBehaviour
{
    public Color colorHighlight;
    public Color colorBlock;

    public int gridId; //номер сетки, от которой зависит запрет строительства в определенном районе

    bool _treeFlag;

    public bool treeFlag
    {
        get { return _treeFlag; }
        set { _treeFlag = value; }
    }

    bool _buildFlag;

    public bool buildFlag
    {
        get { return _buildFlag; }
        set { _buildFlag = value; }
    }

    bool _blockFlag;

    public bool blockFlag
    {
        get { return _blockFlag; }
        set { _blockFlag = value; }
    }

    public int id;
    private Color startcolor;
    private bool click;

    void Start()
    {
        // The upper bound of the integer Range is exclusive, so the result is 0 to 3, one value
        // per ground sprite.
        int random = UnityEngine.Random.Range(0, 4);
        if (random == 0)
        {
            (gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/ground1");
        }
        if (random == 1)
        {
            (gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/ground2");
        }
        if (random == 2)
        {
            (gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/ground3");
        }
        if (random == 3)
        {
            (gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/ground4");
        }

        // If no object named "Grid" plus gridId exists, Find returns null and this line throws.
        transform.parent = GameObject.Find("Grid" + gridId).transform;
        // Captured once, so both unhighlighting and unblocking return to this color.
        startcolor = renderer.material.color;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // treeFlag is not checked here, so a tile with a tree can still be built on.
        if (!blockFlag && !buildFlag && Game.instance.buildFlag)
        {

            Game.instance.audioPlay("sounds/postroika_domika");

            HighlightController.instance.ChangeHighlight(false);

            BCS.instance.CreateBuilding(this);
        }


    }

    public void Highlight(bool on)
    {
        if (on)
        {
            // Built or tree tiles are shown in translucent red instead of the highlight color.
            if (!buildFlag && !treeFlag)
            {
                renderer.material.color = colorHighlight;
            }
            else
            {
                renderer.material.color = new Color(1, 0, 0, 0.75f);
            }
        }
        else
        {
            renderer.material.color = startcolor;
        }
    }

    private void BlockControl()
    {
        if (GameObject.Find("Grid" + gridId).GetComponent<GridScript>().blockFlag == true)
        {
            blockFlag = true;
            renderer.material.color = colorBlock;
        }
        else
        {
            // The color is reset only if it is still the block tint, so any other current tint is
            // left as is.
            if (renderer.material.color == colorBlock)
                renderer.material.color = startcolor;
            blockFlag = false;
        }
    }
}

/*
 * Builds the play field as a count by count set of Grid prefabs laid out in a diamond, then
 * restyles fixed tiles as roads. Start instantiates each grid, gives it the name "Grid" plus its
 * id, then schedules Replace and AddRoad by name through Invoke. Replace finds those grids by name
 * again, positions them, records the shared static bounds read through the GetMin and GetMax
 * properties, moves the camera and hides the loading screen. AddRoad depends on the tile names
 * that each grid's GridScript gives its tiles. AddBlocks, AddTree and SortingTree act on the same
 * named or tagged objects.
 */
using UnityEngine;

public class GlobalGenerate : MonoBehaviour {

    public int count;
    public int maxTree;
    /// <summary>
    /// These are static, so every instance shares one set of bounds. They start at 0, so the
    /// recorded range always includes 0. They hold layout values only once Replace has run.
    /// </summary>
    private static float minX = 0;
    private static float maxX = 0;
    private static float minY = 0;
    private static float maxY = 0;


    /// <summary>
    /// Read-only access to the bounds that Replace records; before Replace runs, each of these
    /// returns 0.
    /// </summary>
    public static float GetMaxX
    {
        get
        {
            return maxX;
        }
    }
    public static float GetMaxY
    {
        get
        {
            return maxY;
        }
    }
    public static float GetMinX
    {
        get
        {
            return minX;
        }
    }
    public static float GetMinY
    {
        get
        {
            return minY;
        }
    }
    // Use this for initialization
    void Start()
    {
        // The loading cover is shown before the grids are built, and Replace hides it again once
        // the layout is done.
        GameObject.Find("Loading").renderer.enabled = true;

        // j is the row and i the column, and id = j * count + i. With count 4, the grid at j 1, i
        // 2 gets id 6 and the name Grid6, which Replace and AddBlocks later look up by that name.
        for (int j = 0; j < count; j++)
            for (int i = 0; i < count; i++)
            {
                GameObject grid = Instantiate(Resources.Load("Grid", typeof(GameObject))) as GameObject;
                grid.GetComponent<GridScript>().id = j * count + i;
                grid.name = "Grid" + grid.GetComponent<GridScript>().id.ToString();


            }
        // Invoke calls these by name after the given delays. Replace (0.01 s) therefore comes
        // before AddRoad (0.02 s), and both run after Start has returned.
        Invoke("Replace", 0.01f);
        Invoke("AddRoad", 0.02f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Replace()
    {

        for (int j = 0; j < count; j++)
            for (int i = 0; i < count; i++)
            {

                // Each grid is found by the name Start gave it. If a grid is renamed or missing,
                // grid is null and the GetComponent call on the next line throws.
                GameObject grid = GameObject.Find("Grid" + (j * count + i).ToString());
                float width = grid.GetComponent<MSprite>().width;
                float height = grid.GetComponent<MSprite>().height;
                // Diamond layout: x = (i + j) * width / 2 and y = (j - i) * height / 2. With width
                // 2 and height 1, the grid at i 0, j 0 sits at the origin, i 1, j 0 lands at (1,
                // -0.5), and i 1, j 1 lands at (2, 0).
                float posx = i * width / 2 + j * width / 2;
                float posy = j * height / 2 - i * height / 2;
                grid.transform.position = new Vector2(posx, posy);
                if (posx < minX)
                    minX = posx;
                if (posx > maxX)
                    maxX = posx;
                if (posy < minY)
                    minY = posy;
                if (posy > maxY)
                    maxY = posy;
            }
        Debug.Log(minX + "    " + maxX + "    " + minY + "    " + maxY + "    ");
        // The camera's x is half the width of this object's own MSprite, not of the grid bounds
        // just computed. The camera's z is set to -10.
        float map = GetComponent<MSprite>().width;
        GameObject.Find("Main Camera").transform.position = new Vector3(map / 2, 0, -10);
        // Loading is hidden and its collider is turned off so it stops receiving clicks; its label
        // is hidden too.
        GameObject.Find("Loading").renderer.enabled = false;
        GameObject.Find("Loading").collider2D.enabled = false;
        GameObject.Find("LoadingLabel").renderer.enabled = false;
    }
    void AddBlocks()
    {
        // With count 4, ids 0 to 4, 7, 8 and 11 to 15 form the outer ring of the 4 by 4 layout,
        // leaving ids 5, 6, 9 and 10 unflagged.
        GameObject.Find("Grid0").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid1").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid2").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid3").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid4").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid7").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid8").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid11").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid12").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid13").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid14").GetComponent<GridScript>().blockFlag = true;
        GameObject.Find("Grid15").GetComponent<GridScript>().blockFlag = true;
    }
    void AddTree()
    {
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("grassTile"))
        {
            // A maxTree of 0 skips every tile. Random.Range with ints excludes the upper bound, so
            // it returns 1 to maxTree - 1, and a tile gets a tree with a chance of 1 in maxTree -
            // 1. For example, maxTree 5 gives 1 in 4, and maxTree 1 makes Range return 1 every
            // time. Tiles whose tileScript has blockFlag set never get a tree.
            if (maxTree != 0)
            {
                int random = UnityEngine.Random.Range(1, maxTree);
                if (random == 1 && !tile.GetComponent<tileScript>().blockFlag)
                {
                    tile.GetComponent<tileScript>().treeFlag = true;
                }
            }

        }


    }

    void SortingTree()
    {
        // Only tree-tagged objects that carry a Sorting component are changed.
        foreach (GameObject tree in GameObject.FindGameObjectsWithTag("tree"))
        {
            if (tree != null && tree.GetComponent<Sorting>() != null)
            {
                tree.GetComponent<Sorting>().active = true;

            }
        }
    }
    void AddRoad()
    {

        // Indices 0 to 5 of grids 9, 8, 10 and 11 get the road1 sprite and their buildFlag set.
        // With mapsize 6, that is row j 0 of each of those grids.
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile9_" + (i)).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road1");

            GameObject.Find("tile9_" + i).GetComponent<tileScript>().buildFlag = true;
        }
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile8_" + (i)).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road1");
            GameObject.Find("tile8_" + i).GetComponent<tileScript>().buildFlag = true;
        }
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile10_" + (i)).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road1");
            GameObject.Find("tile10_" + i).GetComponent<tileScript>().buildFlag = true;
        }
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile11_" + (i)).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road1");
            GameObject.Find("tile11_" + i).GetComponent<tileScript>().buildFlag = true;
        }
        // Here the index steps by 6 (0, 6, ..., 30). With mapsize 6, that is column i 0 of grids
        // 6, 2, 10 and 14, drawn with road2.
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile6_" + 6 * i).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road2");
            GameObject.Find("tile6_" + 6 * i).GetComponent<tileScript>().buildFlag = true;
        }
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile2_" + 6 * i).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road2");
            GameObject.Find("tile2_" + 6 * i).GetComponent<tileScript>().buildFlag = true;
        }
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile10_" + 6 * i).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road2");
            GameObject.Find("tile10_" + 6 * i).GetComponent<tileScript>().buildFlag = true;
        }
        for (int i = 0; i <= 5; i++)
        {
            (GameObject.Find("tile14_" + 6 * i).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road2");
            GameObject.Find("tile14_" + 6 * i).GetComponent<tileScript>().buildFlag = true;
        }
        (GameObject.Find("tile10_" + 0).renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/road3");
        GameObject.Find("tile10_" + 0).GetComponent<tileScript>().buildFlag = true;
    }
}

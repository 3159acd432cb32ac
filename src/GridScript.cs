/*
 * Fills one grid with a mapsize by mapsize set of tile prefabs, using the same diamond layout
 * GlobalGenerate uses for grids. Each tile is named and tagged with its grid id and index so other
 * code can find it.
 */
using UnityEngine;

public class GridScript : MonoBehaviour
{

    public int mapsize;
    public int id;
    public GameObject tileprefab;
    public bool generateAtStart = false;
    public bool blockFlag = false;
    // Use this for initialization
    void Start()
    {
        transform.parent = GameObject.Find("GridGenerator").transform;
        if (generateAtStart)
        {
            Generate();
        }

    }
    void Generate()
    {
        for (int j = 0; j < mapsize; j++)
            for (int i = 0; i < mapsize; i++)
            {
                // Tile spacing comes from the prefab renderer's bounds. The computed positions are
                // world positions measured from the origin.
                float posx = i * tileprefab.renderer.bounds.size.x / 2 + j * tileprefab.renderer.bounds.size.x / 2;
                float posy = j * tileprefab.renderer.bounds.size.y / 2 - i * tileprefab.renderer.bounds.size.y / 2;
                Vector2 pos = new Vector2(posx, posy);
                GameObject tile = Instantiate(tileprefab, pos, Quaternion.identity) as GameObject;
                MSprite spTile = tile.GetComponent<MSprite>();
                // Setting the name through the component renames the tile's GameObject to "tile"
                // plus grid id, "_" and index. For example, grid 9, index 5 becomes tile9_5, the
                // form AddRoad searches for.
                spTile.name = "tile" + id + "_" + (j * mapsize + i).ToString();
                spTile.GetComponent<tileScript>().id = j * mapsize + i;
                spTile.GetComponent<tileScript>().gridId = id;
            }
    }
}

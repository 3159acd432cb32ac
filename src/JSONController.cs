/*
 * Moves the player's state between the running game and the profile's three JSON strings. Save
 * collects the BCS values, the level and every object tagged "building" into playerJSON,
 * buildingsJSON and tilesJSON. ActivateJSON goes the other way: it restores the values and
 * rebuilds each building through BCS.Build. LoadTilesData then marks the saved tiles as built, and
 * LoadDefault takes the values from a resource instead of the profile. Save changes only the
 * Profile object in memory.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Keeps the city in the profile as JSON: the player's values and level, the buildings, and the
/// tiles they stand on.
/// </summary>
public class JSONController : MonoBehaviour
{
    private static JSONController _instance = null;
    public static JSONController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(JSONController)) as JSONController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<JSONController>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// The starting values from Resources/default.json.
    /// </summary>
    public void LoadDefault()
    {
        // The resource must hold all eight keys that SetPlayer reads, each as an integer.
        SetPlayer(JObject.Parse(Resources.Load<TextAsset>("default").text));
    }

    public void ActivateJSON()
    {
        Profile profile = MApplication.instance.profile;
        SetPlayer(JObject.Parse(profile.playerJSON));
        // Each entry carries the six keys that Save writes; buildings are placed at z 0.
        foreach (JObject b in JArray.Parse(profile.buildingsJSON))
            BCS.instance.Build((string)b["name"], (int)b["number"], (int)b["income"], (string)b["tile"], new Vector3((float)b["x"], (float)b["y"], 0));
    }

    /// <summary>
    /// Marks the saved built tiles again; the tiles must have been generated.
    /// </summary>
    public void LoadTilesData()
    {
        // Entries are tile names, the same strings that each building stores in its tile field.
        foreach (JToken tile in JArray.Parse(MApplication.instance.profile.tilesJSON))
            GameObject.Find((string)tile).GetComponent<tileScript>().buildFlag = true;
    }

    public void Save()
    {
        BCS bcs = BCS.instance;
        JObject player = new JObject();
        player["money"] = bcs.money;
        player["energy"] = bcs.energy;
        player["gems"] = bcs.gems;
        player["happy"] = bcs.happy;
        player["population"] = bcs.population;
        player["populationall"] = bcs.populationall;
        player["exp"] = bcs.exp;
        player["level"] = LevelController.instance.level;
        JArray buildings = new JArray();
        JArray tiles = new JArray();
        // The tag covers every building, whether placed by CreateBuilding or rebuilt from the
        // profile.
        foreach (GameObject building in GameObject.FindGameObjectsWithTag("building"))
        {
            BuildingScript script = building.GetComponent<BuildingScript>();
            JObject b = new JObject();
            b["name"] = building.name;
            b["number"] = script.number;
            b["income"] = script.income;
            b["tile"] = script.tile;
            b["x"] = building.transform.position.x;
            b["y"] = building.transform.position.y;
            buildings.Add(b);
            // One tile entry per building, in the same order as the buildings array.
            tiles.Add(script.tile);
        }
        Profile profile = MApplication.instance.profile;
        // Formatting.None writes compact JSON with no indentation.
        profile.playerJSON = player.ToString(Formatting.None);
        profile.buildingsJSON = buildings.ToString(Formatting.None);
        profile.tilesJSON = tiles.ToString(Formatting.None);
    }

    private void SetPlayer(JObject player)
    {
        BCS bcs = BCS.instance;
        bcs.money = (int)player["money"];
        bcs.energy = (int)player["energy"];
        bcs.gems = (int)player["gems"];
        bcs.happy = (int)player["happy"];
        bcs.population = (int)player["population"];
        bcs.populationall = (int)player["populationall"];
        bcs.exp = (int)player["exp"];
        LevelController.instance.level = (int)player["level"];
    }
}

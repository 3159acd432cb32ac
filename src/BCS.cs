using UnityEngine;

/// <summary>
/// The building controller: the player's resources, shown in the indicator labels, and the placing
/// of the selected card's building on a tile.
/// </summary>
public class BCS : MonoBehaviour
{
    private static BCS _instance = null;
    public static BCS instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(BCS)) as BCS;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<BCS>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }

    public int money;
    public int energy;
    public int gems;
    public int happy;
    public int population;
    public int populationall;
    public int exp;
    // The card whose building the next tile click places.
    public BuyCardScript card;
    public MLabel moneyLabel;
    public MLabel energyLabel;
    public MLabel gemsLabel;
    public MLabel happyLabel;
    public MLabel populationLabel;
    public MLabel expLabel;

    void Update()
    {
        moneyLabel.text = money.ToString();
        energyLabel.text = energy.ToString();
        gemsLabel.text = gems.ToString();
        happyLabel.text = happy.ToString();
        populationLabel.text = population + "/" + populationall;
        expLabel.text = exp.ToString();
    }

    public void SetMoney(int value)
    {
        money = value;
        JSONController.instance.Save();
    }

    /// <summary>
    /// Pays the card's price, adds its exp and puts its building on the tile, which is then built.
    /// Build mode ends, and in a tutorial step that waits for a building the tutorial moves on.
    /// </summary>
    public void CreateBuilding(tileScript tile)
    {
        money -= card.price;
        exp += card.exp;
        MApplication.instance.profile.buildingsCount++;
        Build("Building" + MApplication.instance.profile.buildingsCount, card.number, card.income, tile.name, tile.transform.position);
        tile.buildFlag = true;
        Game.instance.buildFlag = false;
        LevelController.instance.UpdateLevel();
        JSONController.instance.Save();
        if (TutorialController.instance.TutorialActive && TutorialController.instance.buildflag)
            TutorialController.instance.ShowState(TutorialController.instance.stateTutorial + 1);
    }

    public void Build(string name, int number, int income, string tile, Vector3 position)
    {
        GameObject building = new GameObject(name);
        building.tag = "building";
        building.transform.position = position;
        building.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/build" + number);
        building.AddComponent<Sorting>();
        BuildingScript script = building.AddComponent<BuildingScript>();
        script.number = number;
        script.income = income;
        script.tile = tile;
    }
}

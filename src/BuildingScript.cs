using UnityEngine;

/// <summary>
/// A placed building: every period without a coin shown it puts a coin over itself, and the coin
/// pays its income. A click on it opens the building info window.
/// </summary>
public class BuildingScript : MonoBehaviour
{
    public int number;
    public int income;
    // The name of the tile it stands on.
    public string tile;
    public float period = 10;
    public bool coinShow = false;
    public float coinTime;

    void Start()
    {
        coinTime = Time.time;
    }

    void Update()
    {
        if (!coinShow && Time.time - coinTime >= period)
        {
            coinShow = true;
            GameObject coin = new GameObject("Coin" + name);
            coin.transform.position = transform.position + new Vector3(0, renderer.bounds.size.y / 2, 0);
            coin.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/coin");
            coin.AddComponent<GetCoinsIndicatorScript>().building = this;
        }
    }

    public void GetCoins()
    {
        BCS.instance.SetMoney(BCS.instance.money + income);
    }

    void OnMouseDown()
    {
        WindowsController.instance.buildingInfo.SetActive(true);
    }
}

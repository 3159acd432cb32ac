/*
 * Clickable coin marker: a click collects the linked building's coins, destroys the marker, then
 * clears the building's coin-shown flag and restarts its coin timer.
 */
using UnityEngine;

public class GetCoinsIndicatorScript : MonoBehaviour
{
    public BuildingScript building;

    public void Start()
    {

        transform.position += new Vector3(0, 0, -1);
    }

    public void OnMouseDown()
    {
        if (building != null)
        {
            building.GetCoins();
        }

        Destroy(gameObject);
        if (building != null)
        {
            building.coinShow = false;
            building.coinTime = Time.time;
        }
    }
}

/*
 * Tracks the player's level, derives it from experience points, and locks or unlocks seventeen
 * shop cards to match. Start locks every card, then unlocks by level unless a tutorial is active.
 * The level setter reapplies unlocks and, outside the tutorial and game start, opens a level-up
 * window listing the newest unlocks. UpdateLevel only ever raises the level.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
    private static LevelController _instance = null;
    /// <summary>
    /// Lazily finds an existing LevelController in the scene, or creates a new GameObject named
    /// after the type to host one.
    /// </summary>
    public static LevelController instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(LevelController)) as LevelController;
                if (_instance == null) {
                    _instance = new GameObject().AddComponent<LevelController>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }

	public BuyCardScript card1;
	public BuyCardScript card2;
	public BuyCardScript card3;
	public BuyCardScript card4;
	public BuyCardScript card5;
	public BuyCardScript card6;
	public BuyCardScript card7;
	public BuyCardScript card8;
	public BuyCardScript card9;
	public BuyCardScript card10;
	public BuyCardScript card11;
	public BuyCardScript card12;
	public BuyCardScript card13;
	public BuyCardScript card14;
	public BuyCardScript card15;
	public BuyCardScript card16;
	public BuyCardScript card17;
	
	public int _level = 1;

    /// <summary>
    /// Card numbers unlocked by the highest tier reached, packed into x, y and z, with -1 marking
    /// an unused slot.
    /// </summary>
    private Vector3 unblocks;

	// Use this for initialization
	void Start () {
        DisableAllTabCard();
        if (!TutorialController.instance.TutorialActive)
        {
            UnblocksBuildings();
        }
	}

	public int level {
		get {
			return _level;
		}
		set{
			_level = value;
			// UnblocksBuildings only clears locks, so raising the level adds unlocks without
			// relocking earlier cards.
			UnblocksBuildings();
            if (!TutorialController.instance.TutorialActive && !Game.instance.startgame) 
            {
                WindowsController.instance.levelUp.SetActive(true);
                WindowsController.instance.levelUp.GetComponent<LevelUpWindow>().setFields(level, unblocks);
            }
		}
	}

    public void TutorialUnblock()
    {
        DisableAllTabCard();
    }
    
	public void UnblocksBuildings()
	{
		// The tiers are checked in turn, so every lower tier unlocks too and unblocks ends holding
		// the highest tier; e.g. level 3 unlocks cards 1, 4, 13, 2, 5, 8, 6, 7, 9 and leaves (6,
		// 7, 9).
		if (level >= 1) {
			card1.blockState = false;
			card4.blockState = false;
			card13.blockState = false;
			unblocks = new Vector3(1, 4, 13);
		}
		if (level >= 2) {
			card2.blockState = false;
			card5.blockState = false;
			card8.blockState = false;
			unblocks = new Vector3(2, 5, 8);
		}
		if (level >= 3) {
			card6.blockState = false;
			card7.blockState = false;
			card9.blockState = false;
			unblocks = new Vector3(6, 7, 9);
		}
		if (level >= 4) {
			card3.blockState = false;
			card10.blockState = false;
			card11.blockState = false;
			unblocks = new Vector3(3, 10, 11);
		}
		if (level >= 5) {
			card12.blockState = false;
			card14.blockState = false;
			unblocks = new Vector3(12, 14, -1);
		}
		if (level >= 6) {
			card15.blockState = false;
			card16.blockState = false;
			unblocks = new Vector3(15, 16, -1);
		}
		if (level >= 7) {
			card17.blockState = false;
			unblocks = new Vector3(17, -1, -1);
		}
	}

	public void UpdateLevel()
	{
		int exp = BCS.instance.exp;
		int lvl = level;
		// Below 100 exp newlvl stays 0 and never beats the current level; e.g. exp 450 passes the
		// 300 check but not 500, giving 4.
		int newlvl = 0;
		if (exp >= 100)
		{
			newlvl = 2;
		}
		if (exp >= 200)
		{
			newlvl = 3;
		}
		if (exp >= 300)
		{
			newlvl = 4;
		}
		if (exp >= 500)
		{
			newlvl = 5;
		}
		if (exp >= 700)
		{
			newlvl = 6;
		}
		if (exp >= 1000)
		{
			newlvl = 7;
		}
		// Equal or lower values skip the setter, so they neither rerun unlocks nor open the
		// level-up window.
		if (newlvl > lvl)
		{
			level = newlvl;
		}
	}

	/// <summary>
	/// Locks every card; Start and TutorialUnblock call this before any unlocking.
	/// </summary>
	public void DisableAllTabCard()
	{
			card1.blockState = true;
			card2.blockState = true;
			card3.blockState = true;
			card4.blockState = true;
			card5.blockState = true;
			card6.blockState = true;
			card7.blockState = true;
			card8.blockState = true;
			card9.blockState = true;
			card10.blockState = true;
			card11.blockState = true;
			card12.blockState = true;
			card13.blockState = true;
			card14.blockState = true;
			card15.blockState = true;
			card16.blockState = true;
			card17.blockState = true;
	}
}

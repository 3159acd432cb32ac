/*
 * Keeps the game's pop-up windows from overlapping and shows or hides the whole interface. Each
 * frame, Update sets windowsShow and activeWindow and closes windows that clash with an open one.
 * It also clears Game.instance.helpFlag while a shop, build, building info or pause window is up.
 * GUIHide and GUIShow turn the on-screen interface off and on, and showDayBonus gives a daily
 * reward outside the tutorial.
 */
using UnityEngine;
using System;
public class WindowsController : MonoBehaviour
{
    public GameObject pause;
    public GameObject shop;
    public GameObject build;
    public GameObject infobox;
    public GameObject buttons;
    public GameObject indicators;
    public GameObject bar;
    public GameObject character;
    public GameObject character_name;
    public GameObject avatar;
    public GameObject buildingInfo;
    public GameObject pauseBtn;
    public GameObject levelUp;
    public GameObject notResWindow;
    public GameObject dayBonus;


    /// <summary>
    /// True while shop, build, buildingInfo, levelUp or notResWindow is open; pause and dayBonus do
    /// not count toward it.
    /// </summary>
    public bool windowsShow = false;
    public GameObject activeWindow = null;

    private static WindowsController _instance = null;
    /// <summary>
    /// Uses the same lookup-or-create pattern as TutorialController.instance.
    /// </summary>
    public static WindowsController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(WindowsController)) as WindowsController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<WindowsController>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The message windows close on a click.
        MButtonDelegate close = delegate(MButton a) {
            a.gameObject.SetActive(false);
        };
        // Each window carries its own MButton, so the delegate deactivates the window object
        // itself.
        levelUp.GetComponent<MButton>().onClick = close;
        notResWindow.GetComponent<MButton>().onClick = close;
        buildingInfo.GetComponent<MButton>().onClick = close;
        dayBonus.GetComponent<MButton>().onClick = close;
    }
    void Update()
    {
        // windowsShow is decided from the window states at the start of the frame, before the
        // closings below take effect.
        if (shop.activeSelf || build.activeSelf || buildingInfo.activeSelf || levelUp.activeSelf || notResWindow.activeSelf)
        {
            windowsShow = true;
        }
        else
        {
            windowsShow = false;
            activeWindow = null;
        }

        // Later checks override earlier ones: shop closes build and buildingInfo, build closes
        // buildingInfo, levelUp closes all three, and notResWindow closes all four. For example,
        // with build and notResWindow both open, build is closed and activeWindow ends as
        // notResWindow.
        if (shop.activeSelf)
        {
            activeWindow = shop;
            Game.instance.helpFlag = false;
            build.SetActive(false);
            infobox.SetActive(false);
            buildingInfo.SetActive(false);
        }
        if (build.activeSelf)
        {
            Game.instance.helpFlag = false;
            activeWindow = build;
            shop.SetActive(false);
            infobox.SetActive(false);
            buildingInfo.SetActive(false);
        }
        if (buildingInfo.activeSelf)
        {
            activeWindow = buildingInfo;
            Game.instance.helpFlag = false;
            shop.SetActive(false);
            infobox.SetActive(false);
            build.SetActive(false);
        }
        if (pause.activeSelf)
        {
            Game.instance.helpFlag = false;
        }
        if (levelUp.activeSelf)
        {
            activeWindow = levelUp;
            build.SetActive(false);
            shop.SetActive(false);
            buildingInfo.SetActive(false);
        }
        if (notResWindow.activeSelf)
        {
            activeWindow = notResWindow;
            build.SetActive(false);
            levelUp.SetActive(false);
            buildingInfo.SetActive(false);
            shop.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the interface and every window. GUIShow brings back only the interface pieces, not the
    /// windows or the avatar.
    /// </summary>
    public void GUIHide()
    {
        avatar.renderer.enabled = false;
        build.SetActive(false);
        shop.SetActive(false);
        infobox.SetActive(false);
        buttons.SetActive(false);
        indicators.SetActive(false);
        buildingInfo.SetActive(false);
        bar.renderer.enabled = false;
        character.renderer.enabled = false;
        character_name.renderer.enabled = false;
        pauseBtn.gameObject.SetActive(false);
        levelUp.SetActive(false);
        notResWindow.SetActive(false);
        dayBonus.SetActive(false);
    }
    public void GUIShow()
    {
        // CharName is shown again only while the tutorial is active, in line with TutorialActive's
        // setter.
        if (TutorialController.instance.TutorialActive)
        {
            character_name.renderer.enabled = true;
        }
        character.renderer.enabled = true;
        buttons.SetActive(true);
        indicators.SetActive(true);
        bar.renderer.enabled = true;
        pauseBtn.gameObject.SetActive(true);
    }
    internal void showDayBonus()
    {
        if (!TutorialController.instance.TutorialActive)
        {
            // With no stored date, the window opens but no money is added and no date is stored.
            // Otherwise, the stored string is compared with today's date in MM/dd/yyyy form. When
            // they differ, 500 is added to the money and today's date is stored, so further calls
            // on the same day do nothing.
            if (MApplication.instance.profile.date == null)
            {
                dayBonus.SetActive(true);
            }
            else
                if (MApplication.instance.profile.date != DateTime.Now.ToString("MM/dd/yyyy"))
                {
                    BCS.instance.SetMoney(BCS.instance.money + 500);
                    dayBonus.SetActive(true);
                    MApplication.instance.profile.date = DateTime.Now.ToString("MM/dd/yyyy");
                }
        }
    }
}

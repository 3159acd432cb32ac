/*
 * Drives a scripted tutorial as a numbered sequence of steps. For each step, ShowState sets which
 * buttons are enabled, which control is highlighted, what the tutorial label says and whether
 * buildflag is on. It also stores in btn the name of the one control the step expects, and contr
 * lets other code check a clicked control's name against btn. The steps repeat a cycle: open the
 * build menu, pick a tab through menututorial, pick a card through showbuild, then a placement or
 * info step. Step 27 restores the interface, plays the win sound through winTut, marks the
 * tutorial done in the profile and turns the tutorial off.
 */
using UnityEngine;
public class TutorialController : MonoBehaviour
{
    public GameObject infobox;
    public GameObject tab;
    public MButton shopBtn;
    public MButton buildBtn;
    public MSprite Card1;
    public MSprite Card2;
    public MSprite Card3;
    public MSprite Card4;
    public MSprite Card5;
    public MSprite Card6;
    public GameObject indicator1;
    public GameObject indicator2;
    public GameObject indicator3;
    public GameObject tab1;
    public GameObject tab2;
    public GameObject tab3;
    public GameObject tab4;
    public GameObject tab5;
    public GameObject tab6;
    /// <summary>
    /// Holds the current step number. It is changed through stateTutorial so that LevelController
    /// is told each time.
    /// </summary>
    private int _stateTutorial = 0;
    /// <summary>
    /// Holds the name of the control the current step waits for. It is null until the first step
    /// that sets it, and contr compares against it.
    /// </summary>
    private string btn;
    /// <summary>
    /// Set true by steps 3, 7, 12, 13, 17, 21 and 26, where something is to be placed. Steps 4, 8,
    /// 14, 18, 22 and 27 set it back to false.
    /// </summary>
    public bool buildflag = false;
    private string TutorialIntro;
    private string TutorialIntro2;
    private string TutorialStep1;
    private string TutorialStep2;
    private string TutorialStep3;
    private string TutorialStep4;
    private string TutorialStep5;
    private string TutorialStep6;
    private string TutorialStep7;
    private string TutorialStep8;
    private static TutorialController _instance = null;
    /// <summary>
    /// The first read finds an existing controller in the scene, or creates a new GameObject named
    /// TutorialController that carries one. Later reads return the cached controller.
    /// </summary>
    public static TutorialController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TutorialController)) as TutorialController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<TutorialController>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// TutorialIntro is never assigned here.
    /// </summary>
    void Start()
    {

        // The texts are read once here, so ShowState shows whatever Localization returned at
        // start. Steps 3 and 7 both use TutorialIntro2, which comes from the "choose" key.
        TutorialIntro2 = Localization.getText("choose");
        TutorialStep1 = Localization.getText("TutorialStep1");
        TutorialStep2 = Localization.getText("TutorialStep2");
        TutorialStep3 = Localization.getText("TutorialStep3");
        TutorialStep4 = Localization.getText("TutorialStep4");
        TutorialStep5 = Localization.getText("TutorialStep5");
        TutorialStep6 = Localization.getText("TutorialStep6");
        TutorialStep7 = Localization.getText("TutorialStep7");
        TutorialStep8 = Localization.getText("TutorialStep8");
    }
    private bool _TutorialActive = false;
    /// <summary>
    /// The setter swaps the Char sprite and shows or hides CharName. ShowState does nothing while
    /// this is false, so it must be set true before the first step.
    /// </summary>
    public bool TutorialActive
    {
        get
        {
            return _TutorialActive;

        }
        set
        {
            _TutorialActive = value;
            if (value)
            {

                (GameObject.Find("Char").renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/okno_personajga");
                GameObject.Find("CharName").renderer.enabled = true;
            }
            else
            {
                (GameObject.Find("Char").renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/pers_logo");
                GameObject.Find("CharName").renderer.enabled = false;
            }
        }
    }

    public int stateTutorial
    {
        get { return _stateTutorial; }
        // Every assignment stores the new step first and then calls
        // LevelController.instance.TutorialUnblock, even if the value has not changed.
        set
        {
            _stateTutorial = value;
            LevelController.instance.TutorialUnblock();
        }
    }

    /// <summary>
    /// Returns true only when cbtn equals the name stored in btn. Before any step has set btn, a
    /// null cbtn also matches.
    /// </summary>
    public bool contr(string cbtn)
    {
        if (btn == cbtn)
            return true;
        else
            return false;
    }
    /// <summary>
    /// Each step number has its own independent if, so only the matching block runs. While the
    /// tutorial is active, an unlisted number still disables Zoom-, stores the step and logs it,
    /// but changes nothing else.
    /// </summary>
    public void ShowState(int state)
    {
        if (TutorialActive)
        {
            // Zoom- stays disabled through every step until step 27 enables it again.
            GameObject.Find("Zoom-").GetComponent<MButton>().enable = false;
            stateTutorial = state;
            Debug.Log("TUTORIAL: " + state);
            // Step 1 is the only step that disables the shop button, and step 27 is the only one
            // that enables it again.
            if (state == 1)
            {
                btn = buildBtn.name;
                shopBtn.enable = false;
                buildBtn.enable = true;
                infobox.SetActive(true);
                DisableHighlight();
                buildBtn.GetComponent<ColorHighlight>().enabled = true;
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = Localization.getText("TutorialStart");
            }
            if (state == 2)
            {
                // Steps 2, 5, 10, 15, 19 and 24 restrict the tab bar to one tab, and steps 2, 6,
                // 11, 16, 20 and 25 highlight one card. Step 2 does both: it sets the tab first,
                // and then showbuild replaces btn with the card's name.
                menututorial(tab.GetComponent<TabBarScript>().btn1);
                showbuild(Card1);
            }
            if (state == 3)
            {
                // Steps 3 and 7 show the "choose" text with buildflag on. Step 7 sets btn to
                // Building2, while step 3 leaves btn as the Card1 name set in step 2.
                buildflag = true;
                DisableHighlight();
                infobox.SetActive(true);
                buildBtn.enable = false;
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialIntro2;
            }
            if (state == 4)
            {
                buildflag = false;
                btn = buildBtn.name;
                infobox.SetActive(true);
                buildBtn.enable = true;
                DisableHighlight();
                buildBtn.GetComponent<ColorHighlight>().enabled = true;
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep1;
            }
            if (state == 5)
            {
                menututorial(tab.GetComponent<TabBarScript>().btn2);

            }
            if (state == 6)
            {
                showbuild(Card2);
            }
            if (state == 7)
            {
                buildflag = true;
                DisableHighlight();
                buildBtn.enable = false;
                infobox.SetActive(true);
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialIntro2;
                btn = "Building2";
            }
            if (state == 8)
            {
                buildflag = false;
                DisableHighlight();
                // Steps 8, 13 and 22 wait for a click on the info box itself, because btn is set
                // to infobox.name. Step 8 highlights indicator3 and step 22 highlights indicator1.
                indicator3.GetComponent<ColorHighlight>().enabled = true;
                buildBtn.enable = false;
                infobox.SetActive(true);
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep2;
                btn = infobox.name;
            }
            if (state == 9)
            {
                buildBtn.enable = true;
                infobox.SetActive(true);
                DisableHighlight();
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep3;
                buildBtn.GetComponent<ColorHighlight>().enabled = true;
                btn = buildBtn.name;
            }
            if (state == 10)
            {
                menututorial(tab.GetComponent<TabBarScript>().btn5);

            }
            if (state == 11)
            {
                showbuild(Card3);
            }
            // Steps 12, 17, 21 and 26 hide the info box and leave btn unchanged, so the card set
            // by the previous step (Card3, Card4, Card5 or Card6) is still the expected control.
            if (state == 12)
            {
                DisableHighlight();
                buildBtn.enable = false;
                buildflag = true;
                infobox.SetActive(false);
            }
            if (state == 13)
            {
                buildflag = true;
                buildBtn.enable = false;
                infobox.SetActive(true);
                DisableHighlight();
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep4;
                btn = infobox.name;
            }
            if (state == 14)
            {
                DisableHighlight();
                buildBtn.enable = true;
                infobox.SetActive(false);
                buildBtn.GetComponent<ColorHighlight>().enabled = true;
                btn = buildBtn.name;
                buildflag = false;
            }
            if (state == 15)
            {
                menututorial(tab.GetComponent<TabBarScript>().btn3);

            }
            if (state == 16)
            {
                showbuild(Card4);
            }
            if (state == 17)
            {
                DisableHighlight();
                buildBtn.enable = false;
                buildflag = true;
                infobox.SetActive(false);
            }
            if (state == 18)
            {
                DisableHighlight();
                buildBtn.enable = true;
                infobox.SetActive(true);
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep5;
                buildBtn.GetComponent<ColorHighlight>().enabled = true;
                btn = buildBtn.name;
                buildflag = false;
            }
            if (state == 19)
            {
                menututorial(tab.GetComponent<TabBarScript>().btn4);

            }
            if (state == 20)
            {
                showbuild(Card5);
            }
            if (state == 21)
            {
                DisableHighlight();
                buildBtn.enable = false;
                buildflag = true;
                infobox.SetActive(false);
            }
            if (state == 22)
            {
                buildflag = false;
                buildBtn.enable = false;
                infobox.SetActive(true);
                DisableHighlight();
                indicator1.GetComponent<ColorHighlight>().enabled = true;
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep6;
                btn = infobox.name;
            }
            if (state == 23)
            {
                buildBtn.enable = true;
                infobox.SetActive(true);
                DisableHighlight();
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep7;

                buildBtn.GetComponent<ColorHighlight>().enabled = true;
                btn = buildBtn.name;
            }
            if (state == 24)
            {
                menututorial(tab.GetComponent<TabBarScript>().btn1);

            }
            if (state == 25)
            {
                showbuild(Card6);
            }
            if (state == 26)
            {
                DisableHighlight();
                buildBtn.enable = false;
                buildflag = true;
                infobox.SetActive(false);
            }
            if (state == 27)
            {
                buildflag = false;
                shopBtn.enable = true;
                buildBtn.enable = true;
                DisableHighlight();

                // Invoke runs winTut by name 0.3 s later; the remaining lines of this step run
                // first, within this call.
                Invoke("winTut", 0.3f);
                tab.GetComponent<TabBarScript>().btn1.enable = true;
                tab.GetComponent<TabBarScript>().btn2.enable = true;
                tab.GetComponent<TabBarScript>().btn3.enable = true;
                tab.GetComponent<TabBarScript>().btn4.enable = true;
                tab.GetComponent<TabBarScript>().btn5.enable = true;
                tab.GetComponent<TabBarScript>().btn6.enable = true;
                infobox.SetActive(true);
                GameObject.Find("tutorialLabel").GetComponent<MLabel>().text = TutorialStep8;

                // The profile records tutorial = 1 and the level becomes 2. TutorialActive is set
                // to false last, so every later ShowState call returns at once.
                LevelController.instance.level = 2;
                GameObject.Find("Zoom-").GetComponent<MButton>().enable = true;
                MApplication.instance.profile.tutorial = 1;
                TutorialActive = false;
            }
        }
    }
    /// <summary>
    /// Makes one card the expected control: the build button is disabled, only the card is
    /// highlighted, the info box is hidden and the card's blockState is cleared. This
    /// TutorialUnblock call comes in addition to the one the stateTutorial setter has already made.
    /// </summary>
    void showbuild(MSprite card)
    {
        buildBtn.enable = false;
        DisableHighlight();
        card.GetComponent<ColorHighlight>().enabled = true;
        infobox.SetActive(false);
        btn = card.name;
        LevelController.instance.TutorialUnblock();
        card.GetComponent<BuyCardScript>().blockState = false;
    }
    /// <summary>
    /// Disables all six tabs and then re-enables only btnup. The order matters, because enabling
    /// btnup first would be undone by the loop. GetActiveTab is called after btnup is enabled
    /// again.
    /// </summary>
    void menututorial(MButton btnup)
    {

        btn = btnup.name;
        tab.GetComponent<TabBarScript>().btn1.enable = false;
        tab.GetComponent<TabBarScript>().btn2.enable = false;
        tab.GetComponent<TabBarScript>().btn3.enable = false;
        tab.GetComponent<TabBarScript>().btn4.enable = false;
        tab.GetComponent<TabBarScript>().btn5.enable = false;
        tab.GetComponent<TabBarScript>().btn6.enable = false;
        btnup.enable = true;
        tab.GetComponent<TabBarScript>().GetActiveTab();
        DisableHighlight();
        btnup.GetComponent<ColorHighlight>().enabled = true;
        buildBtn.enable = false;

        infobox.SetActive(false);
    }
    /// <summary>
    /// Switches off every highlight that any step can turn on, so each step starts with none before
    /// enabling its own. It then sets the material color of the same objects back to white.
    /// </summary>
    void DisableHighlight()
    {
        buildBtn.GetComponent<ColorHighlight>().enabled = false;
        Card1.GetComponent<ColorHighlight>().enabled = false;
        Card2.GetComponent<ColorHighlight>().enabled = false;
        Card3.GetComponent<ColorHighlight>().enabled = false;
        Card4.GetComponent<ColorHighlight>().enabled = false;
        Card5.GetComponent<ColorHighlight>().enabled = false;
        Card6.GetComponent<ColorHighlight>().enabled = false;
        indicator1.GetComponent<ColorHighlight>().enabled = false;
        indicator3.GetComponent<ColorHighlight>().enabled = false;
        indicator2.GetComponent<ColorHighlight>().enabled = false;
        tab1.GetComponent<ColorHighlight>().enabled = false;
        tab2.GetComponent<ColorHighlight>().enabled = false;
        tab3.GetComponent<ColorHighlight>().enabled = false;
        tab4.GetComponent<ColorHighlight>().enabled = false;
        tab5.GetComponent<ColorHighlight>().enabled = false;
        tab6.GetComponent<ColorHighlight>().enabled = false;

        buildBtn.renderer.material.color = Color.white;
        Card1.renderer.material.color = Color.white;
        Card2.renderer.material.color = Color.white;
        Card3.renderer.material.color = Color.white;
        indicator1.renderer.material.color = Color.white;
        indicator2.renderer.material.color = Color.white;
        indicator3.renderer.material.color = Color.white;
        tab1.renderer.material.color = Color.white;
        tab2.renderer.material.color = Color.white;
        tab3.renderer.material.color = Color.white;
        tab4.renderer.material.color = Color.white;
        tab5.renderer.material.color = Color.white;
        tab6.renderer.material.color = Color.white;
        Card4.renderer.material.color = Color.white;
        Card5.renderer.material.color = Color.white;
        Card6.renderer.material.color = Color.white;

    }

    /// <summary>
    /// Callbacks for Invoke, which calls them by name: state 27 invokes winTut; nothing invokes
    /// Run9, Run14 or Run19.
    /// </summary>
    void Run9()
    {
        ShowState(9);
    }
    void Run14()
    {
        ShowState(14);
    }
    void Run19()
    {
        ShowState(19);
    }
    void winTut()
    {
        SoundController.instance.win.play();
    }
}

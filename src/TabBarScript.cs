using UnityEngine;

/// <summary>
/// The build window's tabs: each button shows its page of cards, and moves the tutorial on when
/// the tutorial waits for it.
/// </summary>
public class TabBarScript : MonoBehaviour
{
    public MButton btn1;
    public MButton btn2;
    public MButton btn3;
    public MButton btn4;
    public MButton btn5;
    public MButton btn6;
    public GameObject[] pages;
    private int activeTab = 0;

    void Start()
    {
        MButton[] buttons = { btn1, btn2, btn3, btn4, btn5, btn6 };
        for (int i = 0; i < buttons.Length; i++)
        {
            int tab = i;
            buttons[i].onClick = delegate(MButton a) {
                activeTab = tab;
                GetActiveTab();
                if (TutorialController.instance.contr(a.name))
                    TutorialController.instance.ShowState(TutorialController.instance.stateTutorial + 1);
            };
        }
    }

    /// <summary>
    /// Shows the current tab's page and hides the others.
    /// </summary>
    public void GetActiveTab()
    {
        for (int i = 0; i < pages.Length; i++)
            pages[i].SetActive(i == activeTab);
    }
}

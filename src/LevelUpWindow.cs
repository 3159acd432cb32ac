using UnityEngine;

/// <summary>
/// The level-up message: the new level and the sprites of the buildings it unlocks.
/// </summary>
public class LevelUpWindow : MonoBehaviour
{
    public MLabel levelLabel;
    public SpriteRenderer build1;
    public SpriteRenderer build2;
    public SpriteRenderer build3;

    public void setFields(int level, Vector3 unblocks)
    {
        levelLabel.text = level.ToString();
        showBuilding(build1, unblocks.x);
        showBuilding(build2, unblocks.y);
        showBuilding(build3, unblocks.z);
    }

    // A building of -1 hides its slot.
    private void showBuilding(SpriteRenderer slot, float building)
    {
        slot.gameObject.SetActive(building != -1);
        slot.sprite = Resources.Load<Sprite>("image/build" + building);
    }
}

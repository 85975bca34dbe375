// Stand-in for the minimap package: nothing is drawn; the map holds its target and full-screen
// flag, and an item records whether its icon is shown, hidden or removed.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public static bl_MiniMap instance;
    public static bool isFullScreen;
    public GameObject m_Target;

    void Awake()
    {
        instance = this;
    }
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool shown = true;
    public bool removed;

    public void ShowItem()
    {
        shown = true;
    }

    public void HideItem()
    {
        shown = false;
    }

    public void DestroyItem(bool immediate)
    {
        shown = false;
        removed = true;
    }
}

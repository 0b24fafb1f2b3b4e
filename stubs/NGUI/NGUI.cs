// Stand-in for NGUI, the widget kit, not NGUI itself: the members that the scripts in src/ call,
// with the press, drag and release events that the example host delivers.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Does nothing for null: a screen may leave an Inspector field unset.</summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        /// <summary>The pressed widget.</summary>
        public GameObject current;
        public Vector2 totalDelta;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();
    /// <summary>The widget under the host's tap, or null on an empty part of the screen.</summary>
    public static GameObject hoveredObject;

    public static bool Raycast(Vector3 inPos) { return hoveredObject != null; }
}

public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }

    public Restriction restriction = Restriction.None;
    public bool interactable = true;
    protected UICamera.MouseOrTouch mTouch;
    bool mDragging;

    protected virtual void OnPress(bool isPressed)
    {
        if (isPressed) mTouch = UICamera.currentTouch;
        else if (mDragging) OnDragDropRelease(UICamera.hoveredObject);
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (!mDragging) OnDragStart();
    }

    protected virtual void OnDragStart()
    {
        if (!interactable || !enabled || mTouch != UICamera.currentTouch) return;
        if (restriction == Restriction.Horizontal && Mathf.Abs(mTouch.totalDelta.x) < Mathf.Abs(mTouch.totalDelta.y)) return;
        if (restriction == Restriction.Vertical && Mathf.Abs(mTouch.totalDelta.x) > Mathf.Abs(mTouch.totalDelta.y)) return;
        if (restriction == Restriction.PressAndHold) return;
        StartDragging();
    }

    protected void StartDragging() { mDragging = true; }

    protected virtual void OnDragDropRelease(GameObject surface) { mDragging = false; }
}

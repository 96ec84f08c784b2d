// Stand-in for NGUI: only the widgets' members that src/ reads and writes; nothing is drawn.
using UnityEngine;

public class UIScrollBar : MonoBehaviour { public float value; }
public class UILabel : MonoBehaviour { public string text; }
public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

// Stand-in for NGUI (the UI plug-in): widgets that hold what the scripts set. The host sends
// OnClick as NGUI's camera would, and OnSliderChange as a slider would; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color;
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1;
}

public class UIButtonSound : MonoBehaviour
{
    public float volume = 1;
}

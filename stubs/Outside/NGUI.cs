// Small working replacement for NGUI (the UI toolkit): the label text and the sprite colour that the
// scripts set. The events NGUI would deliver (OnClick, OnDrag, OnPress) come from the host through
// the engine stand-in's SendMessage.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
}

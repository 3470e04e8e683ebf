// Stand-in for the NGUI user-interface kit: widgets hold what the game sets on them (text, colour,
// sprite name, alpha, slider value); drawing, fonts, atlases and sound are placeholders.
using UnityEngine;

/// <summary>When a button script reacts (NGUI's UIButtonMessage.Trigger).</summary>
public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }

public class UIWidget : MonoBehaviour { public Color color = Color.white; }
public class UILabel : UIWidget { public string text = ""; public UIFont font; }
public class UISprite : UIWidget { public string spriteName = ""; }
public class UITexture : UIWidget { }

/// <summary>Alpha of a whole panel: 0 hides it, 1 shows it.</summary>
public class UIPanelAlpha : MonoBehaviour { public float alpha = 1f; }
public class UISlider : MonoBehaviour { public float sliderValue = 1f; }
public class UIFont : MonoBehaviour { }
public class UIAtlas : MonoBehaviour { }

/// <summary>Shows sourceCamera's view in the screen rectangle between topLeft and bottomRight.</summary>
public class UIViewport : MonoBehaviour { public Camera sourceCamera; public Transform topLeft; public Transform bottomRight; }
public class UIDraggableCamera : MonoBehaviour { }
/// <summary>Dragging this widget drags draggableCamera.</summary>
public class UIDragCamera : MonoBehaviour { public UIDraggableCamera draggableCamera; }

public static class NGUITools
{
	/// <summary>No sound in the stand-in.</summary>
	public static void PlaySound(AudioClip clip, float volume, float pitch) { }
}

// Stand-in for NGUI: the button base, event list and texture widget that the house ad uses.
using UnityEngine;

public class UIButtonColor : MonoBehaviour { }

public class UIButton : UIButtonColor { }

public class EventDelegate { }

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

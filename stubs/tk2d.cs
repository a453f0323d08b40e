// Stand-in for 2D Toolkit: a button that raises ButtonPressedEvent when it gets the OnClick message.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public delegate void ButtonHandler(tk2dButton source);
    public event ButtonHandler ButtonPressedEvent;

    void OnClick() => ButtonPressedEvent?.Invoke(this);
}

public class tk2dSpriteCollectionData : MonoBehaviour { }

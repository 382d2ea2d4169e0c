// Stand-in for 2D Toolkit (tk2d), the game's sprite and UI plug-in: sprites that keep the name of
// the sprite they show, text meshes, camera anchors and the UI items, with only the members the
// scripts call. Nothing is drawn; the host reads the state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>The sprite collection: each sprite name gets an id the first time it is seen.</summary>
public class tk2dBaseSprite : MonoBehaviour
{
    private static readonly List<string> spriteNames = new List<string>();
    public Color color = Color.white;
    public string CurrentSprite { get; private set; }

    public int spriteId
    {
        get { return IdOf(CurrentSprite); }
        set { CurrentSprite = spriteNames[value]; }
    }

    private static int IdOf(string name)
    {
        if (name == null)
        {
            return 0;
        }
        int id = spriteNames.IndexOf(name);
        if (id < 0)
        {
            spriteNames.Add(name);
            id = spriteNames.Count - 1;
        }
        return id;
    }

    public void SetSprite(string name)
    {
        IdOf(name);
        CurrentSprite = name;
    }

    public void SetSprite(int id) { spriteId = id; }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
    public Vector2 dimensions;
}

public class tk2dTiledSprite : tk2dBaseSprite
{
    public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;
    public int maxChars = 16;

}

public class tk2dCameraAnchor : MonoBehaviour
{
}

/// <summary>
/// A touchable UI item. A press sends the down message, a release the up message, and a release on
/// the item the click message and OnClick, each to sendMessageTarget with the item as argument.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnDownMethodName = string.Empty;
    public string SendMessageOnUpMethodName = string.Empty;
    public string SendMessageOnClickMethodName = string.Empty;

    public event Action OnClick;

    public void Press()
    {
        Send(SendMessageOnDownMethodName);
    }

    public void Release(bool overItem = true)
    {
        Send(SendMessageOnUpMethodName);
        if (overItem)
        {
            if (OnClick != null)
            {
                OnClick();
            }
            Send(SendMessageOnClickMethodName);
        }
    }

    public void SimulateClick()
    {
        Press();
        Release();
    }

    private void Send(string methodName)
    {
        if (sendMessageTarget != null && !string.IsNullOrEmpty(methodName))
        {
            sendMessageTarget.SendMessage(methodName, this);
        }
    }
}

/// <summary>The click sound of a button; silent, as there is no audio.</summary>
public class tk2dUISoundItem : MonoBehaviour
{
    public AudioClip clickButtonSound;

    public void OnEnable() { }
    public void OnDisable() { }
}

/// <summary>Bounds are local offsets from the item's position, set by whoever builds the item.</summary>
public class tk2dUILayout : MonoBehaviour
{
    public Vector3 bMin = new Vector3(-1, -1, 0);
    public Vector3 bMax = new Vector3(1, 1, 0);

    public Vector3 GetMinBounds() { return transform.position + bMin; }
    public Vector3 GetMaxBounds() { return transform.position + bMax; }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    public GameObject contentContainer;
    public float ContentLength;

    /// <summary>How far the content reaches down from the container's top.</summary>
    public float MeasureContentLength()
    {
        float top = contentContainer.transform.position.y;
        float length = 0;
        foreach (Transform child in contentContainer.transform)
        {
            tk2dUILayout layout = child.GetComponent<tk2dUILayout>();
            float bottom = layout != null ? layout.GetMinBounds().y : child.position.y;
            length = Math.Max(length, top - bottom);
        }
        return length;
    }
}

/// <summary>A text field; typing sets Text and sends the text-change message to sendMessageTarget.</summary>
public class tk2dUITextInput : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnTextChangeMethodName = string.Empty;
    public string Text = string.Empty;

    public void Type(string text)
    {
        Text = text;
        if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnTextChangeMethodName))
        {
            sendMessageTarget.SendMessage(SendMessageOnTextChangeMethodName, this);
        }
    }
}

// Stand-in for NGUI, the UI plug-in, which can't be had here: only the members that the project calls.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public static float _OnClickEnabledTime = 0.0f;    // 0보다 크면 클릭을 무시한다.
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    // The UI's input calls these.
    public void OnClick()
    {
        if (_OnClickEnabledTime > 0.0f)
        {
            return;
        }
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }
}

public class UIPanel : MonoBehaviour
{
}

public class UISprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
    public Color color = Color.white;
}

public static class Localization
{
    private static Dictionary<string, string> s_values = new Dictionary<string, string>();

    // "key = value" lines, in place of the last language's
    public static void Load(TextAsset asset)
    {
        s_values = new Dictionary<string, string>();
        foreach (string line in asset.text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0)
            {
                s_values[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
            }
        }
    }

    /// <summary>
    /// A key that is not loaded gives null in this stub, whereas NGUI's Localization.Get gives back
    /// the key itself.
    /// </summary>
    public static string Get(string key)
    {
        string value;
        s_values.TryGetValue(key, out value);
        return value;
    }
}

// The host's scene-building helpers: make UI objects by name under a parent, link fields, give art a blank sprite.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Creates named scene objects, optionally under a parent, and attaches the components the scenes
/// need, with small UI helpers built on Make and Add. Root objects start inactive, so the Awake of
/// anything added to them waits until the builder activates them. Images and buttons get a 1x1
/// sprite from Blank, so they have something to draw without any art. FillEmpty uses reflection
/// over a script's public instance fields, and Placeholder picks what to create by the field's
/// exact type, with IsUiPiece limiting which component types get a new child.
/// </summary>
public static class SceneKit
{
    /// <summary>A root object that stays inactive while the scene is built; Activate wakes it.</summary>
    public static GameObject Root(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    public static GameObject Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the new object's local position, rotation and scale as they are
            // instead of keeping its world placement.
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static GameObject Make(string name, GameObject parent)
    {
        // A null parent gives an object at the scene root.
        return Make(name, parent == null ? null : parent.transform);
    }

    public static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    public static Sprite Blank(string name)
    {
        // Each call makes its own 1x1 RGB24 texture without mipmaps, with the sprite's pivot at
        // its centre.
        Texture2D texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    public static Sprite[] Blanks(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Names count from 1, so Blanks("Dice", 3) gives Dice1, Dice2 and Dice3; a count of 0
            // gives an empty array.
            sprites[i] = Blank(prefix + (i + 1));
        }
        return sprites;
    }

    public static TextMeshProUGUI Label(string name, GameObject parent, string text = "")
    {
        TextMeshProUGUI label = Add<TextMeshProUGUI>(name, parent);
        label.text = text;
        return label;
    }

    public static Text PlainLabel(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    public static Image Picture(string name, GameObject parent)
    {
        Image image = Add<Image>(name, parent);
        image.sprite = Blank(name);
        return image;
    }

    public static Button Button(string name, GameObject parent, UnityAction onClick)
    {
        GameObject go = Make(name, parent);
        // The Image goes on the same object before the Button; a null onClick leaves the button
        // with no listener.
        go.AddComponent<Image>().sprite = Blank(name);
        Button button = go.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    public static Toggle Toggle(string name, GameObject parent, UnityAction<bool> onChange)
    {
        Toggle toggle = Add<Toggle>(name, parent);
        if (onChange != null)
        {
            toggle.onValueChanged.AddListener(onChange);
        }
        return toggle;
    }

    public static Scrollbar Scrollbar(string name, GameObject parent, UnityAction<float> onChange)
    {
        Scrollbar bar = Add<Scrollbar>(name, parent);
        if (onChange != null)
        {
            bar.onValueChanged.AddListener(onChange);
        }
        return bar;
    }

    public static InputField Input(string name, GameObject parent)
    {
        return Add<InputField>(name, parent);
    }

    /// <summary>
    /// Gives each public field of the script that is still empty and is a plain UI piece a placeholder child
    /// named after the field, so code that only writes to it finds something. What a job reads back is built
    /// by the scene builders themselves.
    /// </summary>
    public static void FillEmpty(MonoBehaviour script, bool stringsOnly = false)
    {
        GameObject owner = script.gameObject;
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = field.GetValue(script);
            // Strings are handled before the stringsOnly check, so they are filled in both modes.
            if (field.FieldType == typeof(string))
            {
                // A scene holds a public string as "" when the inspector leaves it empty.
                if (value == null)
                {
                    // Only a null string becomes empty; a set value, including an inspector-style
                    // "", is kept.
                    field.SetValue(script, string.Empty);
                }
                continue;
            }
            if (stringsOnly)
            {
                continue;
            }
            // The cast uses Unity's null comparison, so a field that points at a destroyed object
            // counts as empty and is replaced.
            if (value is UnityEngine.Object && (UnityEngine.Object)value != null)
            {
                continue;
            }
            if (value != null && !(value is UnityEngine.Object))
            {
                // A non-Unity value is kept unless it is an empty array; of arrays, Placeholder
                // only fills Sprite[].
                if (!(value is Array) || ((Array)value).Length > 0)
                {
                    continue;
                }
            }
            object made = Placeholder(field.FieldType, field.Name, owner);
            // Types Placeholder does not know give null and leave the field as it was.
            if (made != null)
            {
                field.SetValue(script, made);
            }
        }
    }

    static object Placeholder(Type type, string name, GameObject owner)
    {
        if (type == typeof(GameObject))
        {
            return Make(name, owner);
        }
        if (type == typeof(Transform))
        {
            return Make(name, owner).transform;
        }
        if (type == typeof(Sprite))
        {
            return Blank(name);
        }
        // A sprite array gets 16 blanks, named after the field with suffixes 1 to 16.
        if (type == typeof(Sprite[]))
        {
            return Blanks(name, 16);
        }
        if (type == typeof(Texture2D))
        {
            return new Texture2D(1, 1, TextureFormat.RGB24, false);
        }
        // Image is matched before the general component branch so it also gets a blank sprite.
        if (type == typeof(Image))
        {
            return Picture(name, owner);
        }
        // Any other component is created only if it is concrete and on the IsUiPiece list, on a
        // new child named after the field.
        if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && IsUiPiece(type))
        {
            return Make(name, owner).AddComponent(type);
        }
        return null;
    }

    static bool IsUiPiece(Type type)
    {
        return type == typeof(Text) || type == typeof(TextMeshProUGUI) || type == typeof(Button) || type == typeof(Toggle)
            || type == typeof(InputField) || type == typeof(TMP_InputField) || type == typeof(Scrollbar)
            || type == typeof(Dropdown) || type == typeof(TMP_Dropdown) || type == typeof(Canvas)
            || type == typeof(RectTransform) || type == typeof(ScrollRect) || type == typeof(GridLayoutGroup)
            || type == typeof(AudioSource);
    }

    /// <summary>The path of an object from its root, "Root/Child/Name".</summary>
    public static string PathOf(GameObject go)
    {
        string path = go.name;
        Transform t = go.transform.parent;
        while (t != null)
        {
            // Each parent's name is put in front, so Dice under Panel under Game gives
            // "Game/Panel/Dice"; an object with no parent gives its own name.
            path = t.name + "/" + path;
            t = t.parent;
        }
        return path;
    }
}

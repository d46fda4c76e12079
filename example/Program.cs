/*
 * Runs the game from text commands: Main loads the first scene, then reads standard input a line
 * at a time until input ends or the game asks to quit. Each line that is neither blank nor a #
 * comment is split by Words, which rejoins object names using the current scene's objects. It is
 * then passed to Act, which performs one action on a named object and returns the reply to print.
 * An exception from any action is printed as an error and the loop goes on with the next line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using DragonBones;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the host's part that Unity, its physics, input and button wiring would do.
/// Reads host actions from standard input, one a line, and prints what each did.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        string line;
        // The quit flag is tested before each read, so once a script calls Application.Quit no
        // further input line is consumed.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            try
            {
                Console.WriteLine(Act(Words(line)));
            }
            catch (Exception e)
            {
                // Where the caught exception wraps another, the inner message is printed, so a
                // failure inside a called game method shows its own text.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        if (Application.quitRequested) Console.WriteLine("the game asked to quit");
    }

    // Splits a line into words, keeping an object's name whole where it holds spaces, as
    // "Main Camera" and "Property (1)" do: after the action, and as send's argument.
    public static string[] Words(string line)
    {
        // Index 1 is joined before index 3, so index 3 counts from the already joined name.
        // Example: "send Main Camera OnTriggerEnter2D Property (1)" is six words; joining at 1
        // makes "Main Camera" one word, then joining at 3 makes "Property (1)" one, leaving four.
        List<string> words = new List<string>(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        Join(words, 1);
        Join(words, 3);
        return words.ToArray();
    }

    private static void Join(List<string> words, int at)
    {
        // Tries the longest run from index at to the end first and keeps the first run that names
        // an object in the scene; single words are never joined. "drag Volume 1 2" tries "Volume 1
        // 2" and "Volume 1", finds neither and leaves the four words unchanged.
        for (int n = words.Count - at; n > 1; n--)
        {
            string name = string.Join(" ", words.GetRange(at, n));
            if (Scenes.Get(name) == null) continue;
            words.RemoveRange(at, n);
            words.Insert(at, name);
            return;
        }
    }

    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    private static GameObject Object(string name) => Scenes.Get(name) ?? throw new ArgumentException("no object " + name);

    // As in Unity, what has just loaded or been activated starts before input reaches it.
    public static string Act(string[] words)
    {
        Frames.StartPending();
        switch (words[0])
        {
            case "frames":
                Frames.Run(int.Parse(words[1]));
                return $"frames {words[1]}: time {Time.time:F2}, timeScale {Time.timeScale}, scene {SceneManager.GetActiveScene().name}";
            case "send":
                Object(words[1]).SendMessage(words[2], words.Length > 3 ? Argument(words[2], words[3]) : null);
                return $"sent {words[2]} to {words[1]}";
            case "press":
                foreach (IPointerDownHandler h in Object(words[1]).GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
                return "pressed " + words[1];
            case "release":
                foreach (IPointerUpHandler h in Object(words[1]).GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
                return "released " + words[1];
            case "drag":
                // Begin, drag and end are all sent in one action with the same event data, so the
                // handlers see a single jump to the given screen point, read through the main
                // camera; the reply shows where the object ended.
                PointerEventData data = new PointerEventData { position = new Vector2(Number(words[2]), Number(words[3])), pressEventCamera = Camera.main };
                GameObject dragged = Object(words[1]);
                foreach (IBeginDragHandler h in dragged.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
                foreach (IDragHandler h in dragged.GetComponents<IDragHandler>()) h.OnDrag(data);
                foreach (IEndDragHandler h in dragged.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
                return $"dragged {words[1]} to {dragged.transform.position}";
            case "move":
                Transform moved = Object(words[1]).transform;
                moved.position = new Vector3(Number(words[2]), Number(words[3]), moved.position.z);
                return $"moved {words[1]} to {moved.position}";
            case "play":
                Animator animator = Object(words[1]).GetComponent<Animator>();
                // A given clip length is stored before Play and stays for later plays of that
                // state; with 0.5 the state reaches normalizedTime 1 after 0.5 s of animator time
                // instead of 1 s.
                if (words.Length > 3) animator.lengths[words[2]] = Number(words[3]);
                animator.Play(words[2]);
                return $"{words[1]} plays {words[2]}";
            case "event":
                Object(words[1]).GetComponent<UnityArmatureComponent>().DispatchDBEvent(EventObject.FRAME_EVENT, new EventObject { name = words[2] });
                return $"frame event {words[2]} on {words[1]}";
            case "show":
                return Show(Object(words[1]));
            case "prefs":
                string prefs = "prefs:";
                foreach (var pair in PlayerPrefs.All) prefs += $" {pair.Key}={Format(pair.Value)}";
                return prefs;
            case "scene":
                return "scene " + SceneManager.GetActiveScene().name;
        }
        throw new ArgumentException("unknown action " + words[0]);
    }

    // true/false for OnApplicationFocus/Pause; else the named object's collider, or a collision with it.
    private static object Argument(string method, string word)
    {
        // bool.TryParse ignores case, so "true" and "True" both give a flag; any other word must
        // name an object.
        if (bool.TryParse(word, out bool flag)) return flag;
        Collider2D collider = Object(word).GetComponent<Collider2D>();
        return method.StartsWith("OnCollision") ? new Collision2D(collider) : collider;
    }

    private static string Show(GameObject go)
    {
        Vector3 scale = go.transform.localScale;
        string text = $"{go.name}: active {go.activeInHierarchy}, tag {go.tag}, position {go.transform.position}, scale ({Format(scale.x)}, {Format(scale.y)}, {Format(scale.z)})";
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Transform) continue;
            text += "\n  " + c.GetType().Name + ":";
            // Walks from the component's own type up to, but not including, Component;
            // DeclaredOnly lists each field only at the level that declares it, so inherited
            // fields appear once.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Constants are skipped, and so are statics declared in the engine's assembly;
                    // statics of game scripts are shown on every instance.
                    if (f.IsLiteral || (f.IsStatic && t.Assembly == typeof(GameObject).Assembly)) continue;
                    // An auto-property's backing field, named like "<score>k__BackingField", is
                    // shown as "score".
                    text += $" {f.Name.Replace("k__BackingField", "").Trim('<', '>')}={Format(f.GetValue(f.IsStatic ? null : c))}";
                }
            }
        }
        return text;
    }

    private static string Format(object value)
    {
        // Cases are tried in order: a component prints as its object's name and a material as its
        // color before the general engine-object case, and string comes before IEnumerable so text
        // is not split into characters. Floats keep up to three decimals, so 1.23456 gives "1.235"
        // and 2 gives "2".
        switch (value)
        {
            case null: return "null";
            case Component c: return c.gameObject.name;
            case Material m: return "Material " + m.color;
            case UnityEngine.Object o: return o.name ?? o.GetType().Name;
            case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
            case LayerMask mask: return mask.value.ToString();
            case Delegate d: return d.Method.Name;
            case Armature armature: return $"{armature.animation.lastAnimationName} flipX={armature.flipX}";
            case string s: return s;
            case IEnumerable list:
                string items = "";
                foreach (object item in list) items += (items.Length > 0 ? "," : "") + Format(item);
                return "[" + items + "]";
            default: return value.ToString();
        }
    }
}

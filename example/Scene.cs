// The start's scene: plays Unity's part for the overlay. It puts the scripts on one GameObject,
// gives each [SerializeField] a blank placeholder, runs Awake and Start, then one frame per typed
// line, and tells what the frame changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Sets the order of AddComponent. SliderDuration appears three times so that three separate
    /// instances exist, numbered 1 to 3 in this order.
    /// </summary>
    private static readonly Type[] scriptTypes =
    {
        typeof(CreateNewData), typeof(ProcessingUI), typeof(OptionControll), typeof(RightClickMenu),
        typeof(AboutApplicationControll), typeof(LobbyControll), typeof(SaveLoadFile),
        typeof(SliderDuration), typeof(SliderDuration), typeof(SliderDuration), typeof(MySystem),
    };
    // Panels that the scene keeps hidden until a script shows them.
    private static readonly string[] hiddenAtStart = { "pauseObject", "messageBoxObject", "transitionAnime00Object", "transitionAnime01Object" };

    /// <summary>
    /// The one GameObject that carries every script, so GetComponent from any script finds the
    /// others; with three SliderDuration on it, GetComponent&lt;SliderDuration&gt; gives the first
    /// one added.
    /// </summary>
    private readonly GameObject system = new GameObject("MySystem01");
    // Scripts by name: the class name, with the section index for the three SliderDuration.
    private readonly Dictionary<string, MonoBehaviour> scripts = new Dictionary<string, MonoBehaviour>();
    // Placeholders by field name: a GameObject or a component on its own GameObject.
    private readonly Dictionary<string, object> objects = new Dictionary<string, object>();
    /// <summary>
    /// Last printed state per placeholder name. It is empty at first, so the first Changes call
    /// prints every placeholder that has a state.
    /// </summary>
    private readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static Scene Build()
    {
        // The flag is static and outlives a Scene, so a fresh build clears it before the host loop
        // tests it.
        Application.quitRequested = false;
        Scene scene = new Scene();
        // Counts the SliderDuration scripts seen so far; scripts after the last one still pass 3,
        // which FieldValue uses only for SliderDuration fields.
        int sectionIndex = 0;
        foreach (Type type in scriptTypes)
        {
            MonoBehaviour script = (MonoBehaviour)scene.system.AddComponent(type);
            string name = type.Name;
            if (type == typeof(SliderDuration))
            {
                sectionIndex++;
                name += sectionIndex;
            }
            scene.scripts[name] = script;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Only [SerializeField] fields get a placeholder; other fields keep their initial
                // values until the script's own Awake or Start sets them.
                if (field.GetCustomAttributes(typeof(SerializeField), false).Length > 0)
                {
                    field.SetValue(script, scene.FieldValue(field, sectionIndex));
                }
            }
        }
        scene.Invoke("Awake");
        scene.Invoke("Start");
        return scene;
    }

    /// <summary>
    /// Placeholders are shared by name, so same-named fields in different scripts get the same
    /// object. For SliderDuration 2, the field slider maps to sliderSection02Slider, and every
    /// other field except sectionIndex maps to textSection02Slider.
    /// </summary>
    private object FieldValue(FieldInfo field, int sectionIndex)
    {
        string name = field.Name;
        if (field.DeclaringType == typeof(SliderDuration))
        {
            if (name == "sectionIndex")
            {
                return sectionIndex;
            }
            name = name == "slider" ? "sliderSection0" + sectionIndex + "Slider" : "textSection0" + sectionIndex + "Slider";
        }
        else if (name == "inputfieldLobbyIdInput")
        {
            // Renamed so that this field's placeholder is stored under inputLobbyIDInputField, the
            // name that set and Get use.
            name = "inputLobbyIDInputField";
        }
        object placeholder;
        if (!objects.TryGetValue(name, out placeholder))
        {
            GameObject gameObject = new GameObject(name);
            gameObject.SetActive(Array.IndexOf(hiddenAtStart, name) < 0);
            // A GameObject field gets the bare object; any other type gets a new component of that
            // type on its own GameObject, e.g. a Slider whose value starts at 0.
            placeholder = field.FieldType == typeof(GameObject) ? (object)gameObject : gameObject.AddComponent(field.FieldType);
            objects[name] = placeholder;
        }
        return placeholder;
    }

    public CreateNewData Data
    {
        get { return (CreateNewData)scripts["CreateNewData"]; }
    }

    /// <summary>
    /// Gives null when the placeholder is not a T, and throws KeyNotFoundException when no field of
    /// that name was filled.
    /// </summary>
    public T Get<T>(string name) where T : class
    {
        return objects[name] as T;
    }

    /// <summary>
    /// One typed line: its input, then the frames it takes; returns what they changed.
    /// </summary>
    public string Run(string line)
    {
        // Splits into at most three parts, so a set value or call argument may hold spaces: "set
        // textBox Hello there" keeps "Hello there" whole.
        string[] words = line.Trim().Split(new[] { ' ' }, 3);
        int frames = 1;
        switch (words[0])
        {
            case "click": Input.mouseButtonDown = 0; break;
            case "rightclick": Input.mouseButtonDown = 1; break;
            case "middleclick": Input.mouseButtonDown = 2; break;
            case "key": Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]); break;
            case "wheel": Input.scrollWheel = float.Parse(words[1], CultureInfo.InvariantCulture); break;
            // Converts seconds to frames at the fixed deltaTime: "wait 0.5" at 1/60 s gives 30
            // frames, and "wait 0.001" rounds to 0 and is raised to 1.
            case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime)); break;
            case "set": Set(words[1], words.Length > 2 ? words[2] : ""); break;
            case "call": Call(words[1], words.Length > 2 ? words[2] : null); break;
            // Only sets the flag; the frame below still runs, and OnApplicationQuit follows it.
            case "quit": Application.Quit(); break;
            default: return "unknown input: " + line + Environment.NewLine;
        }
        for (int i = 0; i < frames; i++)
        {
            Invoke("Update");
            Invoke("LateUpdate");
            MonoBehaviour.RunCoroutines();
            // Input is cleared after each frame, so a click, key or wheel step is seen in one
            // frame only.
            Input.mouseButtonDown = -1;
            Input.keyDown = KeyCode.None;
            Input.scrollWheel = 0f;
        }
        if (Application.quitRequested)
        {
            Invoke("OnApplicationQuit");
        }
        return Changes();
    }

    private void Invoke(string methodName)
    {
        foreach (MonoBehaviour script in scripts.Values)
        {
            // Private methods are found too; scripts without the method are skipped, and each
            // SliderDuration instance is called.
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(script, null);
            }
        }
    }

    private void Call(string target, string argument)
    {
        // The target reads Class.Method, e.g. "call AboutApplicationControll.Open"; only public
        // methods are found.
        string[] parts = target.Split('.');
        MonoBehaviour script = scripts[parts[0]];
        MethodInfo method = script.GetType().GetMethod(parts[1]);
        // A parameterless method gets no argument; otherwise each typed \n in the text becomes a
        // line break.
        method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { argument.Replace("\\n", "\n") });
    }

    private void Set(string name, string value)
    {
        object widget = objects[name];
        // The widget's type decides how the text is read: "true" or "false" for a Toggle, an
        // invariant float for a Slider, an int for a Dropdown.
        if (widget is Toggle) ((Toggle)widget).isOn = bool.Parse(value);
        else if (widget is InputField) ((InputField)widget).text = value;
        else if (widget is Text) ((Text)widget).text = value;
        else if (widget is Slider) ((Slider)widget).value = float.Parse(value, CultureInfo.InvariantCulture);
        else if (widget is Dropdown) ((Dropdown)widget).value = int.Parse(value);
        else if (widget is RectTransform) ((RectTransform)widget).localPosition = ProcessingUI.StringToVector3(value);
        else throw new ArgumentException(name + " takes no value");
    }

    /// <summary>
    /// The stage, then each placeholder whose shown state differs from the last time, a line each.
    /// </summary>
    public string Changes()
    {
        StringBuilder text = new StringBuilder("stage: " + Data.GetStatusData().GetNowStatus() + Environment.NewLine);
        foreach (KeyValuePair<string, object> pair in objects)
        {
            // Line breaks are written as \n so that each change stays on one line.
            string state = Describe(pair.Value).Replace("\n", "\\n");
            string last;
            // An empty state, from a type Describe does not know such as Button, is never recorded
            // or printed.
            if (state != "" && (!shown.TryGetValue(pair.Key, out last) || last != state))
            {
                shown[pair.Key] = state;
                text.AppendLine("  " + pair.Key + ": " + state);
            }
        }
        return text.ToString();
    }

    private static string Describe(object placeholder)
    {
        if (placeholder is GameObject)
        {
            GameObject gameObject = (GameObject)placeholder;
            // The position is added only when it is not (0, 0, 0), with one decimal, e.g. " at
            // (100.0, -20.0, 0.0)".
            string at = gameObject.transform.localPosition.Equals(Vector3.zero) ? "" : " at " + gameObject.transform.localPosition.ToString("F1");
            return (gameObject.activeSelf ? "shown" : "hidden") + at;
        }
        if (placeholder is Toggle) return "isOn " + ((Toggle)placeholder).isOn;
        if (placeholder is InputField) return "\"" + ((InputField)placeholder).text + "\" " + ((InputField)placeholder).contentType;
        if (placeholder is Text) return "\"" + ((Text)placeholder).text + "\" " + ((Text)placeholder).color;
        if (placeholder is TextMeshProUGUI) return "\"" + ((TextMeshProUGUI)placeholder).text + "\"";
        if (placeholder is Slider) return "value " + ((Slider)placeholder).value.ToString(CultureInfo.InvariantCulture);
        if (placeholder is Dropdown) return "value " + ((Dropdown)placeholder).value;
        if (placeholder is Image) return (((Image)placeholder).enabled ? "shown " : "hidden ") + ((Image)placeholder).color;
        if (placeholder is RectTransform) return "at " + ((RectTransform)placeholder).localPosition.ToString("F1") + " size " + ((RectTransform)placeholder).sizeDelta.ToString("F1");
        return "";
    }
}

// The example host: it does the engine's part for one level. It builds the level's objects with the
// game's own classes, starts the house-ad server stand-in with the HTTP proxy setting pointed at it,
// then runs host commands from standard input, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Each held finger, by the name given to touch, at its screen position. Input.touches is
    /// rebuilt from these after every change, so releasing one finger leaves the others held.
    /// </summary>
    static readonly Dictionary<string, Vector2> fingers = new Dictionary<string, Vector2>();

    public static void Main(string[] args)
    {
        UseAdServer(new AdServer(args.Length > 0 ? args[0] : "https://www.example.com/"));
        Build();
        // Ends when ReadLine gives null at the end of input. Run catches its own errors, so a bad
        // line never stops the loop.
        for (string line; (line = Console.ReadLine()) != null;)
            Run(line);
    }

    /// <summary>Sends the game's web requests to that server, as a proxy.</summary>
    public static void UseAdServer(AdServer server) => HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);

    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var g = new GameObject(name, components);
        g.transform.parent = parent?.transform;
        return g;
    }

    static RectTransform Rect(string name, GameObject parent) => (RectTransform)Make(name, parent, typeof(RectTransform)).transform;

    /// <summary>Builds the level scene of shared/DESIGN.md and runs Awake and Start.</summary>
    public static void Build()
    {
        // This must come before any command. float.Parse and Convert.ChangeType read numbers in
        // the current culture, so "0.5" could fail or be misread where the decimal mark is a
        // comma.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clear also wipes PlayerPrefs, so the level settings below must follow it. Emptying
        // fingers as well means a rebuild starts with nothing held.
        Engine.Clear();
        fingers.Clear();
        Application.identifier = "com.example.JetFlightSimulator3d";
        GameData.nowLevel = 1;
        PlayerPrefs.SetInt("level_num", 1);

        // The sticks come first, so that they are read before the plane steers in each frame.
        var controls = Make("Controls", null);
        // Each stick is a Controls child of its controller, the path Stick looks up. With
        // Screen.width 800, the stick at x 200 takes touches on the left half and the one at x 600
        // takes those on the right.
        Make("Controls", Make("MovementController", controls), typeof(TouchInput)).transform.position = new Vector3(200, 150, 0);
        Make("Controls", Make("AltController", controls), typeof(TouchInput)).transform.position = new Vector3(600, 150, 0);

        var gui = Make("GUI", null, typeof(GUICtrl));
        // MissionCtrl.ResetMisson finds this object by the GameGUI tag and then its child named
        // Win, so both the tag and the name matter.
        gui.tag = "GameGUI";
        gui.GetComponent<GUICtrl>().CrashOverlay = Make("CrashOverlay", gui);
        gui.GetComponent<GUICtrl>().CrashOverlay.SetActive(false);
        var win = Make("Win", gui, typeof(RectTransform), typeof(Win), typeof(CanvasGroup));
        win.GetComponent<CanvasGroup>().blocksRaycasts = false;
        var screen = win.GetComponent<Win>();
        screen.MedalOne = Rect("MedalOne", win);
        screen.MedalTwo = Rect("MedalTwo", win);
        screen.MedalThree = Rect("MedalThree", win);
        screen.TopBanner = Rect("TopBanner", win);
        Make("ControlUI", null).tag = "ControlUI";

        var plane = Make("Plane", Make("PlaneHolder", Make("Level", null)), typeof(plane), typeof(Rigidbody), typeof(AudioSource)).GetComponent<plane>();
        plane.flySound = plane.GetComponent<AudioSource>();
        plane.hasProppeler = true;
        Make("propeller", Make("model", plane.gameObject), typeof(Rotate));
        var hitBox = Make("HitBox", plane.gameObject, typeof(HitDetect), typeof(Collider));
        hitBox.collider.isTrigger = true;
        plane.hitBoxList = new[] { hitBox.GetComponent<HitDetect>() };
        var wheels = Make("wheels", plane.gameObject);
        plane.wheelList = new[] { wheels };
        WheelCollider Wheel(string name) => Make(name, wheels, typeof(WheelCollider)).GetComponent<WheelCollider>();
        (plane.bw1, plane.bw2, plane.fw1, plane.fw2) = (Wheel("bw1"), Wheel("bw2"), Wheel("fw1"), Wheel("fw2"));
        plane.flyEffect = Make("FlyEffect", plane.gameObject, typeof(FlyEffect), typeof(ParticleSystem)).GetComponent<FlyEffect>();
        plane.planeExpEffect = Make("Explosion", plane.gameObject, typeof(ParticleSystem));
        plane.fireEffect = Make("fireEffect", null, typeof(ParticleSystem));
        plane.waterEffect = Make("waterEffect", null, typeof(ParticleSystem));
        plane.state = PlaneState.Flying;
        plane.transform.position = new Vector3(0, 50, 0);
        plane.ThirdCamera = Make("ThirdCamera", null, typeof(Camera), typeof(ThirdCameraCtrl)).GetComponent<Camera>();

        Make("Water", null, typeof(Collider)).collider.isTrigger = true;
        Make("Ground", null, typeof(Collider));
        Make("a_Mission", null, typeof(MissionCtrl));

        var facebook = Make("facebook", null, typeof(tk2dButton), typeof(facebook));
        facebook.GetComponent<facebook>().button = facebook.GetComponent<tk2dButton>();
        var moregames = Make("moregames", null, typeof(tk2dButton), typeof(moregames));
        moregames.GetComponent<moregames>().button = moregames.GetComponent<tk2dButton>();
        var jet = Make("moregames_jet", null, typeof(tk2dButton), typeof(moregames_jet));
        jet.GetComponent<moregames_jet>().button = jet.GetComponent<tk2dButton>();
        Make("AdControl", null, typeof(AdControl));
        Make("showad", null, typeof(showad));
        Make("Banner", Make("D", Make("C", Make("B", Make("A", null)))), typeof(UITexture), typeof(houseadnew));
        // Inactive, so Engine.Wake skips it. Its Awake and Start wait for an "active ribodyTest 1"
        // command and the next frame.
        Make("ribodyTest", null, typeof(Rigidbody), typeof(ribodyTest)).SetActive(false);

        Engine.Wake();
    }

    /// <summary>Runs one host command; an error is printed and the host goes on.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so a blank line gives no words and falls to case null.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a.FirstOrDefault())
            {
                case null: break;
                case "frames": Engine.Frames(int.Parse(a[1])); break;
                case "key": Input.axes["Horizontal"] = float.Parse(a[1]); Input.axes["Vertical"] = float.Parse(a[2]); break;
                // The finger is placed relative to the stick's centre: "touch move 50 0" gives
                // (250, 150), which TouchInput with radius 100 reads as delta (0.5, 0). Any name
                // but move uses the other stick. The name is also the finger's key, so a second
                // "touch move" replaces the first.
                case "touch": fingers[a[1]] = Stick(a[1]) + new Vector2(float.Parse(a[2]), float.Parse(a[3])); SetTouches(); break;
                case "release": fingers.Remove(a[1]); SetTouches(); break;
                // With a third word, the message carries that object's collider. For example,
                // "send HitBox OnTriggerEnter Ground" sets HitDetect.ishit. An unknown object
                // throws, and the error is printed.
                case "send": Find(a[1]).SendMessage(a[2], a.Length > 3 ? Find(a[3]).collider : null); break;
                case "prefs": PlayerPrefs.SetInt(a[1], int.Parse(a[2])); break;
                case "active": Find(a[1]).SetActive(a[2] == "1"); break;
                case "get": case "set": Member(a); break;
                default: Console.WriteLine("unknown command " + a[0]); break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps exceptions from a getter or setter in TargetInvocationException, so
            // the inner message is the useful one. A missing word shows up here as an index error.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    static Vector2 Stick(string name) => GameObject.Find("Controls/" + (name == "move" ? "Movement" : "Alt") + "Controller/Controls").transform.position;

    static void SetTouches() => Input.touches = fingers.Values.Select(p => new Touch { position = p }).ToArray();

    /// <summary>An object by name or path; failing that, one that is inactive.</summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(g => g.name == name);

    /// <summary>get/set OBJECT COMPONENT MEMBER [VALUE...], or get/set TYPE MEMBER [VALUE] for a static.</summary>
    static void Member(string[] a)
    {
        // An object name takes priority. Only when no object, active or inactive, has that name is
        // a[1] read as a type, as in "get GameData nowLevel".
        GameObject g = Find(a[1]);
        // GameObject and Transform select the object itself and its transform; any other word goes
        // to GetComponent. A missing component leaves target null, and target.GetType() then
        // throws.
        object target = g == null ? null : a[2] == "GameObject" ? g : a[2] == "Transform" ? g.transform : g.GetComponent(a[2]);
        Type type = g == null ? typeof(plane).Assembly.GetType(a[1]) ?? typeof(plane).Assembly.GetType("UnityEngine." + a[1]) : target.GetType();
        // The static form has no component word, so the name and values sit one place earlier.
        // "set a_Mission MissionCtrl time 30" takes time and [30]; "set GameData nowLevel 2" takes
        // nowLevel and [2].
        string name = a[g == null ? 2 : 3];
        string[] value = a.Skip(g == null ? 3 : 4).ToArray();
        // Non-public and inherited static members are included, so a private field such as
        // startTime can be read or set.
        const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        FieldInfo field = type.GetField(name, any);
        // A field wins over a property of the same name. If neither exists, property is null and
        // the access below throws.
        PropertyInfo property = field == null ? type.GetProperty(name, any) : null;
        if (a[0] == "get")
        {
            Console.WriteLine(name + " = " + (field != null ? field.GetValue(target) : property.GetValue(target)));
            return;
        }
        Type kind = field?.FieldType ?? property.PropertyType;
        // A Vector3 takes three numbers and an enum takes its member name. Anything else goes
        // through Convert.ChangeType, so a bool needs true or false rather than 1 or 0.
        object v = kind == typeof(Vector3) ? new Vector3(float.Parse(value[0]), float.Parse(value[1]), float.Parse(value[2]))
            : kind.IsEnum ? Enum.Parse(kind, value[0])
            : Convert.ChangeType(value[0], kind);
        if (field != null)
            field.SetValue(target, v);
        else
            property.SetValue(target, v);
    }
}

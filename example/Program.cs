// The host's part: what the Unity player and the scene files do. The scenes are built in code,
// the player loop runs frame by frame, and typed commands on standard input drive it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// A scene's position here is its index, so the `load` command can take either a number or a
    /// name; for example, Track2 resolves to 5.
    /// </summary>
    public static readonly string[] Scenes = { "Splash", "Loading", "MainMenu", "Track1", "MenuLoading", "Track2" };

    /// <summary>
    /// Passing a null parent leaves the object at the root. Creating an object with active false
    /// keeps it hidden, as the camera objects are.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float z = 0, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(0, 0, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Both Loading and MenuLoading end with "Loading", so they get the same component. Track1,
    /// Track2 and any other name fall through to Track, and only Track1 gets passengers.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Splash") Make(scene).AddComponent<BeforeLoading>();
        else if (scene.EndsWith("Loading")) Make(scene).AddComponent<LoadintToMenu1>();
        else if (scene == "MainMenu") { Make("switchCar").AddComponent<switchCar>(); Make("ExitGUI").AddComponent<ExitGUI>(); }
        else Track(scene == "Track1");
    }

    static void Track(bool withPassengers)
    {
        var ui = Make("NGUI Root");
        var train = Make("Train");
        var passengers = train.AddComponent<Passengers>();
        passengers.onBoardlab = Make("OnBoard Label", ui).AddComponent<UILabel>();
        var carriage = Make("Carriage", train);
        carriage.tag = "turnTrigger";
        carriage.AddComponent<Collider>().radius = 1;
        var agent = carriage.AddComponent<NavMeshAgent>();
        // When withPassengers is false the loop never runs. Otherwise it places two passengers
        // behind the origin, at z = -10 and z = -12.
        for (int i = 1; withPassengers && i <= 2; i++)
        {
            var p = Make("Passenger" + i, null, -8 - 2 * i);
            p.AddComponent<Collider>();
            p.AddComponent<Animator>();
            p.AddComponent<PassengerBehaviour>().eyes = Make("Eyes", p);
        }
        var nav = Make("NavAgentHelper").AddComponent<NavAgentHelper>();
        nav.sliderNgui = Make("Slider", ui).AddComponent<UIScrollBar>();
        nav.dialerSpeed = Make("Dialer", ui);
        nav.speedLabel = Make("Speed Label", ui).AddComponent<UILabel>();
        nav.daySkybox = new Material { name = "Day" };
        nav.nightSkybox = new Material { name = "Night" };
        nav.directionalLight = Make("Directional Light");
        nav.directionalLight.AddComponent<Light>();
        nav.trainAudio = Make("Engine").AddComponent<AudioSource>();
        nav.hornAudioSource = Make("Horn").AddComponent<AudioSource>();
        nav.hornSound = new AudioClip { name = "Horn" };
        nav.trainAgent = agent;
        var cc = Make("CameraChange").AddComponent<CameraChange>();
        // The six cameras start inactive and are assigned in order, so Camera1 becomes camera1.
        var cams = Enumerable.Range(1, 6).Select(i => Make("Camera" + i, null, 0, false)).ToArray();
        (cc.camera1, cc.camera2, cc.camera3, cc.camera4, cc.camera5, cc.camera6) = (cams[0], cams[1], cams[2], cams[3], cams[4], cams[5]);
        Make("Buttons").AddComponent<Buttons>().cams = Enumerable.Range(1, 3).Select(i => Make("Cam" + i, null, 0, false)).ToArray();
        Make("GameOverGUI").AddComponent<GameOverGUI>().NguiUI = ui;
        Make("dropPassengers").AddComponent<dropPassengers>();
        Make("AdsManager").AddComponent<AdsManager>();
    }

    /// <summary>
    /// The scene list and the build hook are set before scene 0 is loaded.
    /// </summary>
    public static void Start()
    {
        Application.levels = Scenes;
        PlayerLoop.build = Build;
        PlayerLoop.Load(0);
    }

    /// <summary>Runs one command; answers what `get` prints, else null.</summary>
    public static string Run(string line)
    {
        // Splitting into at most three parts keeps everything after the second word together, so
        // `set` can take a value that contains spaces.
        var words = line.Trim().Split(' ', 3);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "frames":
                // int.Parse throws if the count is not a number. The loop stops early once the
                // application quits.
                for (int n = int.Parse(arg); n > 0 && !Application.quit; n--) PlayerLoop.Frame();
                break;
            case "key":
                // The key reads as pressed for exactly one frame and is then cleared.
                Input.down = Enum.Parse<KeyCode>(arg);
                PlayerLoop.Frame();
                Input.down = KeyCode.None;
                break;
            case "click":
                // Substring(6) skips "click " and keeps the whole label, including any spaces. A
                // bare "click" with no label makes Substring throw.
                GUI.click = line.Trim().Substring(6);
                PlayerLoop.Frame();
                GUI.click = null;
                break;
            case "send":
                // The second word is a method name that is called on every behaviour.
                foreach (var b in PlayerLoop.Behaviours()) PlayerLoop.Call(b, arg);
                break;
            case "load":
                PlayerLoop.Load(int.TryParse(arg, out int index) ? index : Array.IndexOf(Scenes, arg));
                break;
            case "set":
            case "get":
                // The argument takes the form Type.field. First throws if no type has that name,
                // and a missing field leaves field null.
                var typeAndMember = arg.Split('.');
                var type = typeof(Host).Assembly.GetTypes().First(t => t.Name == typeAndMember[0]);
                var field = type.GetField(typeAndMember[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                // A static field gets a single null target. For an instance field, each object and
                // each of its components is checked, so fields on GameObject-derived types can be
                // reached too.
                var targets = field.IsStatic ? new object[] { null }
                    : PlayerLoop.objects.SelectMany(o => o.components.Prepend<object>(o)).Where(type.IsInstanceOfType).ToArray();
                if (words[0] == "set")
                {
                    // The value is the third word, converted with the invariant culture, so "0.5"
                    // parses the same in any locale.
                    var value = Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture);
                    foreach (var t in targets) field.SetValue(t, value);
                    return null;
                }
                // Each target prints as "name: value"; a static field prints the argument as its
                // name, for example "switchCar.index: 0".
                return string.Join("\n", targets.Select(t => (t == null ? arg : ((UnityEngine.Object)t).name) + ": "
                    + Convert.ToString(field.GetValue(t), CultureInfo.InvariantCulture)));
        }
        return null;
    }

    static void Main()
    {
        Start();
        string line;
        // The loop ends at end of input or once a command has made the application quit.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            var answer = Run(line);
            if (answer != null) Console.WriteLine(answer);
        }
    }
}

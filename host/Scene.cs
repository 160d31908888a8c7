/*
 * Builds, in code, the object graph of the game's scene and drives it from text commands. Build
 * creates the kernel object with its loaders and services, then the views with the references they
 * dereference, and routes every state-machine change to LogState; the first engine frame after
 * Build starts them. Run splits a command line and hands it to a view, a view model, a property
 * setter, a tile or simulated input, then runs one frame so the effects take place. Show and
 * LogState both print through the writer given to Build, reading view models through the views and
 * the kernel container.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BlockingFiveNamespace;
using Invert.StateMachine;
using ParticlePlayground;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;
using TMPro;
using DigitalRuby.ThunderAndLightning;
using UniRx;

namespace Host
{
    /// <summary>
    /// The scene the engine would load, built in code: the kernel with both loaders and the
    /// services, then the views with the inspector references their code dereferences. GameView
    /// comes last, so every other view model is bound before it starts the intro. Run executes
    /// one typed command, as the screens' buttons and the device would.
    /// </summary>
    public class Scene
    {
        public MatchService MatchService;
        public MatchView MatchView;
        public CameraView CameraView;
        public BackcolorView BackcolorView;
        public IntroView IntroView;
        public MachineView MachineView;
        public MenuView MenuView;
        public HudView HudView;
        public GameView GameView;
        /// <summary>
        /// Receives both the running state log and Show's output; Program passes the console.
        /// </summary>
        readonly TextWriter _out;

        Scene(TextWriter output)
        {
            _out = output;
        }

        public GameViewModel Game { get { return GameView.Game; } }
        public MatchViewModel Match { get { return MatchView.Match; } }
        public MenuViewModel Menu { get { return MenuView.Menu; } }
        public HUDViewModel Hud { get { return HudView.HUD; } }
        /// <summary>
        /// Dialog, Tutorial and Time have no view built here, so they come from the kernel
        /// container by name, looked up again on each read.
        /// </summary>
        public DialogViewModel Dialog { get { return Find<DialogViewModel>("Dialog"); } }
        public TutorialViewModel Tutorial { get { return Find<TutorialViewModel>("Tutorial"); } }
        public TimeViewModel Time { get { return Find<TimeViewModel>("Time"); } }

        static T Find<T>(string name) where T : ViewModel
        {
            // A view model manager registered under the name takes precedence, and the first view
            // model of type T in it is returned, or null when it holds none; only when the
            // container gives no manager is the view model itself resolved by type and name.
            var manager = (IViewModelManager)uFrameKernel.Container.Resolve(typeof(IViewModelManager), name);
            return manager == null ? (T)uFrameKernel.Container.Resolve(typeof(T), name) : manager.OfType<T>().FirstOrDefault();
        }

        /// <summary>Builds a new scene; the first frame boots the kernel and binds the views.</summary>
        public static Scene Build(TextWriter output)
        {
            EngineLoop.Reset();
            var scene = new Scene(output);
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<GameSystemLoader>();
            kernel.AddComponent<NoesisSystemLoader>();
            scene.MatchService = kernel.AddComponent<MatchService>();
            kernel.AddComponent<GameService>();
            // Hooked before any view exists, so state changes from the very first frame are
            // printed.
            StateMachine.Changed = scene.LogState;

            var backcolor = new GameObject("Backcolor");
            backcolor.AddComponent<LightningBoltScript>();
            scene.BackcolorView = backcolor.AddComponent<BackcolorView>();
            scene.BackcolorView.BkgParticles = Particles("BkgParticles");
            scene.BackcolorView.SparkSmokeParticles = Particles("SparkSmokeParticles");

            var camera = new GameObject("GameCamera");
            // The engine camera sits on the same object as CameraView; BackcolorView gets it
            // directly here and, further down, the CameraView through _GameCam.
            scene.BackcolorView.GameCamera = camera.AddComponent<Camera>();
            scene.CameraView = camera.AddComponent<CameraView>();
            scene.CameraView.ShortcircuitSmokeParticles = Particles("ShortcircuitSmokeParticles");
            scene.CameraView.WinlineParticles = Particles("WinlineParticles");
            scene.CameraView.FrustumCamera = new GameObject("FrustumCamera");
            scene.CameraView.FrustumCamera.AddComponent<Camera>();
            scene.CameraView.BehindCamera = new GameObject("BehindCamera");
            scene.CameraView.BehindCamera.AddComponent<Camera>();
            scene.BackcolorView._GameCam = scene.CameraView;

            scene.MatchView = new GameObject("Match").AddComponent<MatchView>();
            scene.MatchView.TileGrid = new GameObject("TileGrid");
            scene.MatchView.TileMaterial = new Material();
            scene.MatchView.TileGridMaterial = new Material();
            scene.MatchView.BorderLimitParticles = Particles("BorderLimitParticles");
            scene.MatchView._Backcolor = scene.BackcolorView;
            scene.MatchView._BoardFadeTime = 1f;
            scene.MatchView._NumStartBlocks = 2;
            scene.MatchView._NumBlocks = 3;
            scene.MatchView._FirstTo = 3;

            var intro = new GameObject("Intro");
            intro.AddComponent<RectTransform>();
            scene.IntroView = intro.AddComponent<IntroView>();
            // The cast needs the RectTransform added two lines above; without it the intro
            // object's transform would not be one.
            scene.IntroView.IntroPanel = (RectTransform)intro.transform;
            scene.IntroView.AnimCanvas = Ui<CanvasGroup>("AnimCanvas");
            scene.IntroView.WhiteSymbol = Ui<Image>("WhiteSymbol");
            scene.IntroView.GreenSymbol = Ui<Image>("GreenSymbol");
            scene.IntroView.RedSymbol = Ui<Image>("RedSymbol");
            scene.IntroView.YellowSymbol = Ui<Image>("YellowSymbol");
            scene.IntroView.SplashImage = Ui<Image>("SplashImage");
            scene.IntroView.GameNameText = Ui<TextMeshProUGUI>("GameNameText");

            scene.MachineView = new GameObject("Machine").AddComponent<MachineView>();
            scene.MachineView.MachineParticles = Particles("MachineParticles");
            scene.MachineView.InstructorParticles = Particles("InstructorParticles");

            scene.MenuView = new GameObject("Menu").AddComponent<MenuView>();
            scene.HudView = new GameObject("Hud").AddComponent<HudView>();

            // Created last, as the summary requires; its mode and audio flag are set before the
            // first frame runs.
            scene.GameView = new GameObject("Game").AddComponent<GameView>();
            scene.GameView._GameMode = GameModes.Game;
            scene.GameView._IsAudioOn = true;

            // Chained assignment: the machine, menu and HUD views all get the same GameView, and
            // on the next line the same MatchView.
            scene.MachineView._Game = scene.MenuView._Game = scene.HudView._Game = scene.GameView;
            scene.MachineView._Match = scene.MenuView._Match = scene.HudView._Match = scene.MatchView;
            scene.MenuView._Gamecam = scene.CameraView;
            return scene;
        }

        static PlaygroundParticlesC Particles(string name)
        {
            return new GameObject(name).AddComponent<PlaygroundParticlesC>();
        }

        /// <summary>
        /// The RectTransform is added before the component, so the element's transform is a
        /// RectTransform; the rectTransform() extension in HelperScripts would give null otherwise.
        /// </summary>
        static T Ui<T>(string name) where T : Component, new()
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            return go.AddComponent<T>();
        }

        /// <summary>
        /// These names are the first part of a set path such as Game.IsAudioOn and the labels Show
        /// prints; an entry's model can be null, and Show skips those.
        /// </summary>
        IEnumerable<(string Name, ViewModel Model)> Models()
        {
            yield return ("Game", Game);
            yield return ("Match", Match);
            yield return ("Time", Time);
            yield return ("GameCamera", CameraView.GameCamera);
            yield return ("Backcolor", BackcolorView.Backcolor);
            yield return ("Machine", MachineView.Machine);
            yield return ("Menu", Menu);
            yield return ("HUD", Hud);
            yield return ("Dialog", Dialog);
            yield return ("Tutorial", Tutorial);
        }

        /// <summary>
        /// Reflection over public, non-indexed properties whose type is StateMachine or derived
        /// from it; each name drops every occurrence of Property, so MachineStateProperty lists as
        /// MachineState.
        /// </summary>
        static IEnumerable<(string Name, StateMachine Machine)> Machines(ViewModel model)
        {
            return model.GetType().GetProperties()
                .Where(p => typeof(StateMachine).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => (p.Name.Replace("Property", ""), (StateMachine)p.GetValue(model)));
        }

        /// <summary>Prints each state change as it happens, with the engine time (tiles aside).</summary>
        void LogState(StateMachine machine)
        {
            if (machine.Owner == null || machine.Owner is TileViewModel) return;
            // Time is right-aligned in seven characters with two decimals, and the owner's type
            // name loses ViewModel: at 3.5 s a MatchViewModel machine prints [   3.50] Match.
            // followed by its property name and state name, or - when it has no state.
            _out.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,7:0.00}] {1}.{2}: {3}", UnityEngine.Time.time,
                machine.Owner.GetType().Name.Replace("ViewModel", ""), machine.PropertyName, machine.Value == null ? "-" : machine.Value.Name));
        }

        /// <summary>Runs one typed command (see README.md).</summary>
        public void Run(string line)
        {
            // A null separator array splits on any whitespace and empty entries are dropped, so
            // extra spaces do no harm and a blank line does nothing.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            // The words after the command; a command given too few makes args[0] or args[1] throw,
            // which Program's loop prints as an error.
            var args = words.Skip(1).ToArray();
            switch (words[0])
            {
                case "wait":
                    // Runs the engine for that many seconds, parsed with a dot as decimal
                    // separator whatever the culture; wait and show return before the single frame
                    // that every other command ends with.
                    EngineLoop.Run(float.Parse(args[0], CultureInfo.InvariantCulture));
                    return;
                case "show":
                    Show();
                    return;
                case "menu":
                    Execute(MenuView, args);
                    break;
                case "hud":
                    Execute(HudView, args);
                    break;
                case "dialog":
                    Execute(Dialog, args);
                    break;
                case "tutorial":
                    Execute(Tutorial, args);
                    break;
                case "set":
                    Set(args[0], args[1]);
                    break;
                case "tap":
                    Tap(int.Parse(args[0]), int.Parse(args[1]));
                    break;
                case "drag":
                    // Horizontal drag from (540, 960) by the given distance: drag 100 ends at
                    // (640, 960), and with no argument the default 320 ends it at (860, 960).
                    EasyTouch.Drag(new Vector2(540, 960), new Vector2(540 + (args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 320), 960));
                    break;
                case "pinch":
                    // With no argument the pinch amount is -80.
                    EasyTouch.Pinch(args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : -80);
                    break;
                case "back":
                    // The Android back button reaches Unity as the Escape key; the platform is
                    // switched to Android before the key-up is sent.
                    Application.platform = RuntimePlatform.Android;
                    Input.PressKeyUp(KeyCode.Escape);
                    break;
                case "focus":
                    // Only the text 1 counts as true; any other argument sends false.
                    EngineLoop.Broadcast("OnApplicationFocus", args[0] == "1");
                    break;
                case "pause":
                    EngineLoop.Broadcast("OnApplicationPause", args[0] == "1");
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
            // One frame after the command lets subscribers and bindings react before Program reads
            // the next line.
            EngineLoop.Frame();
        }

        /// <summary>Executes command X on a view or view model as its bound button would: ExecuteX(arg).</summary>
        static void Execute(object target, string[] args)
        {
            // A method matches on the name Execute plus the first argument and on a parameter
            // count one less than the argument count; with extra arguments, an overload whose
            // first parameter is a ViewModelCommand is passed over, as no text converts to one.
            // hud ShowOptions finds HudView.ExecuteShowOptions with no parameters.
            var method = target.GetType().GetMethods()
                .Where(m => m.Name == "Execute" + args[0] && m.GetParameters().Length == args.Length - 1)
                .FirstOrDefault(m => args.Length == 1 || !typeof(ViewModelCommand).IsAssignableFrom(m.GetParameters()[0].ParameterType));
            if (method == null) throw new ArgumentException("no command " + args[0]);
            // Argument i + 1 is converted to the type of parameter i, in order.
            method.Invoke(target, method.GetParameters().Select((p, i) => Convert(args[i + 1], p.ParameterType)).ToArray());
        }

        static object Convert(string text, Type type)
        {
            // Booleans take 1 or true, and anything else, True included, is false; enums parse by
            // exact member name and throw on an unknown one; everything else converts with
            // invariant culture, so 0.5 parses on any machine.
            if (type == typeof(bool)) return text == "1" || text == "true";
            if (type.IsEnum) return Enum.Parse(type, text);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>set Model.Property value: what a screen's switch or text field would write.</summary>
        void Set(string path, string value)
        {
            // The path is Model.Property: the model is picked by the name Models gives it, the
            // property by reflection, and the text converted to the property's type, so set
            // Game.IsAudioOn 0 writes false; an unknown model name makes First throw.
            var parts = path.Split('.');
            var model = Models().First(m => m.Name == parts[0]).Model;
            var property = model.GetType().GetProperty(parts[1]);
            property.SetValue(model, Convert(value, property.PropertyType));
        }

        void Tap(int row, int column)
        {
            // Picks the tile view by its view model's row and column and runs its touch command as
            // a finger on that tile would; First throws when no tile is at that position.
            var tile = UnityEngine.Object.FindObjectsOfType<TileView>()
                .First(t => t.Tile.TileRow == row && t.Tile.TileColumn == column);
            tile.ExecuteOnTileTouch();
        }

        /// <summary>Prints what the screens would show.</summary>
        void Show()
        {
            // One line per non-null model, listing each state machine with its current state's
            // name, or - when it has none.
            foreach (var (name, model) in Models())
            {
                if (model == null) continue;
                _out.WriteLine(name + ": " + string.Join(", ", Machines(model).Select(m => m.Name + " " + (m.Machine.Value == null ? "-" : m.Machine.Value.Name))));
            }
            // Summary of clock, mode, player names, scores, blocks, goal, turn and whether touch
            // is allowed, read from Game and Match; time uses two decimals in invariant culture.
            _out.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:0.00}  mode {1}  {2} vs {3}  score {4}:{5}  blocks {6}:{7}  first to {8}  turn {9}  touch {10}",
                UnityEngine.Time.time, Game.GameMode, Game.NameP1, Game.NameP2, Match.ScoreP1, Match.ScoreP2,
                Match.BlocksP1, Match.BlocksP2, Match.FirstTo, Match.IsP1Turn ? "P1" : "P2", Match.IsTouchAllowed));
            _out.WriteLine("intro step " + IntroView.Intro.IntroStep);
            _out.WriteLine("camera look-at " + CameraView.GameCamera.LookAt);
            _out.WriteLine("clock " + Time.Delay + "  P1 " + Time.DelayP1 + "  P2 " + Time.DelayP2);
            _out.WriteLine("menu labels '" + Menu.P1Wininfo + "' '" + Menu.P2Wininfo + "'  remember names " + Menu.IsRememberNames + "  audio " + Game.IsAudioOn);
            _out.WriteLine("dialog: " + (Dialog.DialogText ?? "").Replace("\n", " "));
            // The board prints as a fixed 9 by 9 grid, row by row; a position with no tile prints
            // ?, as does a state Symbol does not know.
            var tiles = Match.Tiles.ToList();
            for (var row = 0; row < 9; row++)
            {
                _out.WriteLine(string.Join(" ", Enumerable.Range(0, 9).Select(column =>
                {
                    var tile = tiles.FirstOrDefault(t => t.TileRow == row && t.TileColumn == column);
                    return tile == null ? "?" : Symbol(tile.TileState);
                })));
            }
        }

        /// <summary>One letter a tile state: . free, b block, B active block, s short, S active short,
        /// 1 and 2 the players, x blocked, * shortcircuit, W and Y won tiles of P1 and P2.</summary>
        static string Symbol(State state)
        {
            // A null state maps to the empty name, which falls through to the default ?.
            switch (state == null ? "" : state.Name)
            {
                case "TileFree": return ".";
                case "TileBlock": return "b";
                case "TileActiveBlock": return "B";
                case "TileShort": return "s";
                case "TileActiveShort": return "S";
                case "TileP1": return "1";
                case "TileP2": return "2";
                case "TileBlocked": return "x";
                case "TileShortcircuit": return "*";
                case "TileWinP1": return "W";
                case "TileWinP2": return "Y";
                default: return "?";
            }
        }
    }
}

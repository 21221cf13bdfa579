/*
 * Builds the game's whole object graph in one pass from the data returned by
 * Json.Get<Data>("start"). A chain of local factory functions creates GameObjects, attaches
 * components and hands each one the Controller. Run then fills the Controller's cameras,
 * character, control, generator, environment, elements, screens, popups and helper controllers, in
 * that order. Data drives the repeated structure: each layout string becomes a plate template with
 * one tagged arch per letter, and skins, wheel entries and store tabs each produce their own
 * children. Button clicks are subscribed while the objects are built, and three menu buttons are
 * created only after the root is switched on.
 */
using System.Collections.Generic;
using Telretor.Application.Entities;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Application.Screens;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Button = Telretor.Entities.Button;
using Text = Telretor.Entities.Text;

namespace Telretor.Application
{
    /// <summary>
    /// The game's scene in code: creates the Controller and every part it references, each object
    /// named after the field that holds it, sets the values the scene held (Resources/start.json)
    /// and hands the parts to each other. Everything is built under an inactive root that is
    /// activated last, as a scene load wakes its objects; screens and popups start hidden, prefabs
    /// stay under an inactive holder.
    /// </summary>
    public static class Start
    {
        /// <summary>
        /// Fields read by Run: control by index, skins for per-skin pools and previews, wheel for
        /// the wheel elements, and the rest copied onto their parts.
        /// </summary>
        public class Data
        {
            public Environment.Scheme[] firstSkinSchemes;
            public Environment.Scheme[] secondSkinSchemes;
            public Generators.Plate.Settings levels;
            /// <summary>
            /// Read by position: [0] offsetLimitX, [1] offsetSpeed, [2] dragThreshold. Fewer than
            /// three values throws while Run builds the control.
            /// </summary>
            public float[] control;
            public float ahead;
            /// <summary>
            /// One wheel element per entry; each integer is cast to DisplayWheel.Type.
            /// </summary>
            public int[] wheel;
            public string socialKey;
            /// <summary>
            /// Each entry yields one SkinPool, one UnlockIndex skin preview and one UnlockRandom
            /// platform, in array order.
            /// </summary>
            public Skin[] skins;

            /// <summary>
            /// Plates of a skin: one string per plate prefab, one letter per arch
            /// (N Normal, F Fail, X Finish).
            /// </summary>
            public class Skin
            {
                /// <summary>
                /// Copied as is into the skin's SkinPool.plates.
                /// </summary>
                public int plates;
                /// <summary>
                /// Each array gives one plate pool per string. begin needs at least one entry,
                /// because the length of its first layout sets how many broken-arch pools the skin
                /// gets.
                /// </summary>
                public string[] begin, easy, mid, hard, finish;
            }
        }

        /// <summary>
        /// Each call builds a new Game root, prefabs holder and Controller, and returns that
        /// Controller.
        /// </summary>
        public static Controller Run()
        {
            // Data is read first because the control, generator, environment, skins, social button
            // and wheel below take their values from it.
            Data data = Json.Get<Data>("start");
            var root = new GameObject("Game").transform;
            var prefabs = new GameObject("prefabs").transform;
            // Both holders start inactive, so components added under them do not wake until
            // activated. root is switched on at the end; prefabs is never activated or parented to
            // root, so its templates stay dormant.
            root.gameObject.SetActive(false);
            prefabs.gameObject.SetActive(false);
            // The Controller is made directly rather than through Make, because Make hands every
            // component it builds this very instance.
            var controller = new GameObject("Controller").AddComponent<Controller>();
            controller.transform.SetParent(root, false);

            // Core factory that every helper goes through. It creates a named child GameObject
            // under parent, keeping local transform values (worldPositionStays false), adds the
            // component T and gives the listed types the Controller. The switch takes the first
            // matching case, so a type that matches several cases gets only the first assignment;
            // types matching no case, such as AudioSource or Pool, get no controller.
            T Make<T>(string name, Component parent) where T : Component
            {
                var go = new GameObject(name);
                go.transform.SetParent(parent.transform, false);
                T x = go.AddComponent<T>();
                switch (x)
                {
                    case Entity e: e.controller = controller; break;
                    case Screens.Screen s: s.controller = controller; break;
                    case Popups.Popup p: p.controller = controller; break;
                    case Notification n: n.controller = controller; break;
                    case Generators.Components g: g.controller = controller; break;
                    case Misc.Buttons.Present b: b.controller = controller; break;
                    case Misc.Buttons.Social b: b.controller = controller; break;
                    case Misc.Buttons.Wheel b: b.controller = controller; break;
                    case DisplayPromotionElement b: b.controller = controller; break;
                    case DisplayStoreElement b: b.controller = controller; break;
                    case DisplayApplication b: b.controller = controller; break;
                }
                return x;
            }
            // A UI element (with an image), a plain UI node, a 3D node with a renderer, a label, a
            // sound, a button whose click calls the method its name pairs with.
            T U<T>(string name, Component parent) where T : Component
            {
                // Same as Make, plus an Image on the same object.
                T x = Make<T>(name, parent);
                x.gameObject.AddComponent<Image>();
                return x;
            }
            Node N(string name, Component parent) => U<Node>(name, parent);
            // Adds a MeshRenderer with a new Standard-shader material and returns that material as
            // the value of the assignment; Broken keeps it in ArchBroken.material.
            Material Paint(Component x) => x.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
            T R<T>(string name, Component parent) where T : Component
            {
                T x = Make<T>(name, parent);
                Paint(x);
                return x;
            }
            // text defaults to "{0}"; callers pass fixed captions or other patterns such as
            // "{0}/{1}".
            Text T(string name, Component parent, string text = "{0}")
            {
                Text x = Make<Text>(name, parent);
                x.gameObject.AddComponent<TextMeshProUGUI>().text = text;
                return x;
            }
            AudioSource A(string name, Component parent) => Make<AudioSource>(name, parent);
            // Subscribes click to Clicked and returns the same button, so the call can sit inline
            // in object initializers.
            T Click<T>(T button, System.Action click) where T : Button
            {
                button.Clicked += click;
                return button;
            }
            Button B(string name, Component parent, System.Action click) => Click(U<Button>(name, parent), click);
            // Deactivates its argument and returns it, so it can wrap any factory call inline.
            T Hidden<T>(T x) where T : Component
            {
                x.gameObject.SetActive(false);
                return x;
            }
            // Screens and popups are built inactive, and they stay inactive when root is switched
            // on.
            T W<T>(string name, Component parent) where T : Window => Hidden(U<T>(name, parent));
            Pool P(string name, Component parent, Node prefab)
            {
                // The pool only gets the prefab reference; the pool object itself sits under the
                // given parent while the template may sit under prefabs.
                Pool x = Make<Pool>(name, parent);
                x.prefab = prefab;
                return x;
            }
            DisplaySong Song(string name, Component parent)
            {
                // A song display is a DisplaySong with an Image and a titleText label; the game
                // screen and the process window each get one.
                var x = U<DisplaySong>(name, parent);
                x.titleText = T("titleText", x);
                return x;
            }

            // Cameras, character, control, counter, generator, environment.
            var parentCamera = Make<Node>("parent", root);
            // ui is a sibling of the camera parent under root and has its own Camera; the overlay,
            // curtain, background and every window are parented to it.
            Node ui = Make<Node>("ui", root);
            // main and share are children of parentCamera, so moving parent moves both cameras.
            controller.cameras = new Controller.Cameras { parent = parentCamera, main = Make<Node>("main", parentCamera), share = Make<Node>("share", parentCamera), ui = ui };
            controller.cameras.main.gameObject.AddComponent<Camera>();
            controller.cameras.share.gameObject.AddComponent<Camera>();
            ui.gameObject.AddComponent<Camera>();
            controller.renderTexture = new RenderTexture();

            var character = controller.character = Make<Character>("character", root);
            character.gameObject.AddComponent<Rigidbody>().useGravity = false;
            character.colliderAnimation = character.gameObject.AddComponent<Collider>();
            // nodePositionRoot hangs under root, not under character, so it does not follow the
            // character's transform.
            character.nodePositionRoot = Make<Node>("nodePositionRoot", root);
            character.ballElement = R<Ball>("ballElement", character);
            character.ballElement.character = character;
            character.ballElement.endCollider = character.ballElement.gameObject.AddComponent<Collider>();
            // The trail and particle nodes are children of the ball, so they follow it rather than
            // the character root.
            character.nodeTrail = Make<Node>("nodeTrail", character.ballElement);
            character.nodeTrail.gameObject.AddComponent<TrailRenderer>();
            character.nodeParticle = Make<Node>("nodeParticle", character.ballElement);
            character.nodeParticle.gameObject.AddComponent<ParticleSystem>();
            character.audioElement = new Character.Audio { splash1 = A("splash1", character), splash2 = A("splash2", character) };

            controller.control = Make<Control>("control", root);
            controller.control.offsetLimitX = data.control[0];
            controller.control.offsetSpeed = data.control[1];
            controller.control.dragThreshold = data.control[2];
            controller.counter = Make<Counter>("counter", root);
            controller.generator = Make<Generator>("generator", root);
            controller.generator.parts = new Generator.Parts { plate = Make<Generators.Plate>("plate", controller.generator) };
            controller.generator.parts.plate.settings = data.levels;
            controller.generator.parts.plate.currentPosition = new PlatePosition();
            controller.generator.ahead = data.ahead;

            var environment = controller.environment = Make<Environment>("environment", root);
            // overlay, curtain and background are UI nodes under ui; tower is a plain node under
            // root with no Image.
            environment.overlay = N("overlay", ui);
            environment.curtain = N("curtain", ui);
            environment.background = N("background", ui);
            environment.tower = Make<Node>("tower", root);
            environment.sounds = new Environment.Audio { menu = A("menu", environment) };
            environment.firstSkinSchemes = data.firstSkinSchemes;
            environment.secondSkinSchemes = data.secondSkinSchemes;

            // Elements: per skin, pools of plates (arches tagged by the layout), broken arches and
            // effects.
            var elements = controller.elements = Make<Elements>("elements", root);
            // The particle template is a plain Node under the dormant prefabs holder.
            elements.particlePool = P("particlePool", elements, N("particle", prefabs));
            // Builds one plate template from a layout string, with one arch per letter: F is
            // tagged Fail, X is tagged Finish and any other character Normal. Arches are spaced
            // evenly around the Y axis. For "NNFX" (length 4), arch i sits at i*90 degrees, so
            // arch2, the Fail one, faces 180 degrees.
            Node Plate(string layout)
            {
                var plate = Make<Entities.Plate>("plate", prefabs);
                plate.platePosition = new PlatePosition();
                plate.gameObject.AddComponent<Animator>();
                for (int i = 0; i < layout.Length; i++)
                {
                    var arch = R<Arch>("arch" + i, plate);
                    arch.index = i;
                    arch.tag = layout[i] == 'F' ? "Fail" : layout[i] == 'X' ? "Finish" : "Normal";
                    arch.transform.localRotation = Quaternion.Euler(0f, i * 360f / layout.Length, 0f);
                    arch.gameObject.AddComponent<MeshCollider>();
                    // plate.arches keeps the layout order, so list position equals arch.index.
                    plate.arches.Add(arch);
                }
                return plate;
            }
            // Builds count pools, all named name, each with the template prefab(i) built for its
            // index.
            Pool[] Pools(string name, int count, System.Func<int, Node> prefab)
            {
                var x = new Pool[count];
                for (int i = 0; i < count; i++)
                {
                    x[i] = P(name, elements, prefab(i));
                }
                return x;
            }
            // One pool per layout string, in array order.
            Elements.PlatePool Plates(string name, string[] layouts) =>
                new Elements.PlatePool { decorations = Pools(name, layouts.Length, i => Plate(layouts[i])) };
            // Broken-arch template number i; the material returned by Paint is stored in its
            // material field.
            Node Broken(int i)
            {
                var x = Make<ArchBroken>("archBroken" + i, prefabs);
                x.material = Paint(x);
                x.gameObject.AddComponent<ParticleSystem>();
                return x;
            }
            // The three decoration templates are built once and shared. Every skin gets its own
            // Pool, but all pools of one kind point at the same template.
            var decoration1 = Make<CharacterDecoration1>("characterDecoration1", prefabs);
            decoration1.particles = Make<ParticleSystem>("particles", decoration1);
            decoration1.secondaryParticles = Make<ParticleSystem>("secondaryParticles", decoration1);
            var decoration2 = Make<CharacterDecoration2>("characterDecoration2", prefabs);
            decoration2.particles = Make<ParticleSystem>("particles", decoration2);
            var decoration3 = Make<CharacterDecoration3>("characterDecoration3", prefabs);
            decoration3.particles = Make<ParticleSystem>("particles", decoration3);
            decoration3.secondaryParticles = Make<ParticleSystem>("secondaryParticles", decoration3);
            // Skins map one to one onto skin pools, in data order. archBrokenPool gets one pool
            // per arch of the first begin layout: a first begin layout of 12 letters gives 12
            // broken-arch pools, built by Broken(0) to Broken(11).
            elements.skinPools = System.Array.ConvertAll(data.skins, s => new Elements.SkinPool {
                plates = s.plates,
                plateBegin = Plates("plateBegin", s.begin),
                plateEasy = Plates("plateEasy", s.easy),
                plateMid = Plates("plateMid", s.mid),
                plateHard = Plates("plateHard", s.hard),
                plateFinish = Plates("plateFinish", s.finish),
                archBrokenPool = new Elements.ArchBrokenPool { decorations = Pools("archBrokenPool", s.begin[0].Length, Broken) },
                characterDecoration1 = P("characterDecoration1", elements, decoration1),
                characterDecoration2 = P("characterDecoration2", elements, decoration2),
                characterDecoration3 = P("characterDecoration3", elements, decoration3)
            });

            // Screens.
            var game = W<Game>("game", ui);
            // menu is a child of the game screen. It holds the Game buttons plus the wheel,
            // present, social, promotion, capture and settings buttons.
            var menu = N("menu", game);
            game.buttons = new Game.Buttons {
                more = B("more", menu, game.ShowSetting),
                noads = B("noads", menu, game.OnAd),
                store = B("store", menu, game.OnStore),
                sound = B("sound", menu, game.OnSound),
                restore = B("restore", menu, game.OnRestore),
                services = B("services", menu, game.OnServices)
            };
            game.menu = menu;
            game.progressBar = N("progressBar", game);
            game.displaySong = Song("displaySong", game);
            game.levelProgress = N("levelProgress", game);
            game.bgg = N("bgg", game);
            game.texts = new Game.Texts {
                score = T("score", game),
                best = T("best", game, "BEST {0}"),
                levelFrom = T("levelFrom", game.levelProgress),
                levelTo = T("levelTo", game.levelProgress),
                passed = T("passed", game, "STAGE {0} PASSED")
            };
            // A click on the wheel button goes straight to the WHEEL state.
            var wheelButton = Click(U<Misc.Buttons.Wheel>("wheel", menu), () => controller.ChangeState(Controller.State.WHEEL));
            wheelButton.leftWheel = N("leftWheel", wheelButton);
            wheelButton.rightWheel = N("rightWheel", wheelButton);
            var present = U<Misc.Buttons.Present>("present", menu);
            present.timerText = T("timerText", present, "{0}:{1}");
            present.readyText = T("readyText", present, "OPEN");
            present.sounds = new Misc.Buttons.Present.Audio { normal = A("normal", present), active1 = A("active1", present), active2 = A("active2", present), active3 = A("active3", present) };
            var social = U<Misc.Buttons.Social>("social", menu);
            social.image = Hidden(N("image", social));
            social.storageKey = data.socialKey;
            // The promotion button opens its state only when the promotion screen's State()
            // returns true; otherwise the click does nothing.
            B("promotion", menu, () => { if (controller.screens.promotion.State()) controller.ChangeState(Controller.State.PROMOTION); });
            B("capture", menu, () => controller.ChangeState(Controller.State.CAPTURE));
            B("settings", menu, controller.OpenSettings);

            var finish = W<Finish>("finish", ui);
            finish.buttons = new Finish.Buttons { close = B("close", finish, finish.OnClose) };
            finish.texts = new Finish.Texts { score = T("score", finish), decoration = T("decoration", finish, "SCORE") };
            finish.rays = N("rays", finish);
            finish.countdown = N("countdown", finish);
            finish.sounds = new Finish.Audio { revive = A("revive", finish) };
            var missions = finish.missions = U<DisplayMissions>("missions", finish);
            missions.buttons = new DisplayMissions.Buttons { skip = B("skip", missions, missions.OnSkip) };
            missions.buttons.skip.gameObject.SetActive(false);
            missions.texts = new DisplayMissions.Texts { title = T("title", missions, "MISSION {0}"), description = T("description", missions) };
            var progress = U<DisplayMissionsProgress>("progress", missions);
            progress.countText = T("countText", progress, "{0}/{1}");
            progress.completeMark = N("completeMark", progress);
            progress.completeMark.gameObject.SetActive(false);
            progress.progressBar = N("progressBar", progress);
            missions.progress = progress;

            var revive = W<Revive>("revive", ui);
            revive.buttons = new Revive.Buttons { action = B("action", revive, revive.OnAction), close = B("close", revive, revive.OnClose) };
            revive.texts = new Revive.Texts { score = T("score", revive), decoration = T("decoration", revive, "CONTINUE?") };
            revive.bln = N("bln", revive);
            revive.rays = N("rays", revive);
            revive.countdown = N("countdown", revive);
            revive.sounds = new Revive.Audio { revive = A("revive", revive) };

            // Rent is created hidden with no references assigned.
            var rent = W<Rent>("rent", ui);

            var more = W<More>("more", ui);
            // Builds a toggle under more with a handler node and ON/OFF labels; its click is
            // subscribed the same way B does it.
            Misc.Buttons.Switch Switch(string name, System.Action click)
            {
                var x = Click(U<Misc.Buttons.Switch>(name, more), click);
                x.handler = N("handler", x);
                x.enableText = T("enableText", x, "ON");
                x.disableText = T("disableText", x, "OFF");
                return x;
            }
            more.buttons = new More.Buttons {
                facebook = B("facebook", more, more.OnFacebook),
                twitter = B("twitter", more, more.OnTwitter),
                instagram = B("instagram", more, more.OnInstagram),
                services = B("services", more, more.OnServices),
                restore = B("restore", more, more.OnRestore),
                ad = B("ad", more, more.OnAd),
                rate = B("rate", more, more.OnRate),
                close = B("close", more, more.OnClose),
                sound = Switch("sound", more.OnSound),
                music = Switch("music", more.OnMusic),
                vibration = Switch("vibration", more.OnVibration)
            };
            more.texts = new More.Texts { title = T("title", more, "SETTINGS"), sound = T("sound", more, "SOUND"), music = T("music", more, "MUSIC"), vibration = T("vibration", more, "VIBRATION") };
            var application = U<DisplayApplication>("application", more);
            application.iconNode = N("iconNode", application);
            application.nameText = T("nameText", application);
            more.container = N("container", more);
            more.bix = N("bix", more);
            more.biy = N("biy", more);
            more.background = N("background", more);
            more.application = application;

            var wheel = W<Screens.Wheel>("wheel", ui);
            wheel.buttons = new Screens.Wheel.Buttons { close = B("close", wheel, wheel.OnClose), action1 = Hidden(B("action1", wheel, wheel.OnAction1)), action2 = Hidden(B("action2", wheel, wheel.OnAction2)) };
            wheel.texts = new Screens.Wheel.Texts { title = T("title", wheel, "SPIN") };
            wheel.background = N("background", wheel);
            wheel.board = N("board", wheel);
            var counter = Hidden(U<DisplayWheelCounter>("timer", wheel));
            counter.timerText = T("timerText", counter, "{0}:{1}:{2}");
            wheel.timer = counter;
            var display = wheel.display = U<DisplayWheel>("display", wheel.board);
            display.audioSources = new DisplayWheel.AudioSources { action = A("action", display), complete = A("complete", display) };
            display.wheel = N("wheel", display);
            display.arrow = N("arrow", display);
            display.frame = N("frame", display);
            display.elements = new List<DisplayWheelElement>();
            // One wheel element per data.wheel entry, named element0, element1 and so on, under
            // display.wheel; the list order matches the data order.
            for (int i = 0; i < data.wheel.Length; i++)
            {
                var element = U<DisplayWheelElement>("element" + i, display.wheel);
                element.states = new DisplayWheelElement.States { currency = N("currency", element), plate = R<Node>("plate", element), ball = R<Node>("ball", element) };
                element.value = (DisplayWheel.Type)data.wheel[i];
                display.elements.Add(element);
            }

            // Capture's action button calls OnAction and its close button calls OnClose; star and
            // flash are UI nodes under the capture window.
            var capture = W<Capture>("capture", ui);
            capture.buttons = new Capture.Buttons { action = B("action", capture, capture.OnAction), close = B("close", capture, capture.OnClose) };
            capture.star = N("star", capture);
            capture.flash = N("flash", capture);
            capture.spareNodeA = N("spareNodeA", capture);
            capture.spareNodeB = N("spareNodeB", capture);
            capture.sounds = new Capture.Audio { capture = A("capture", capture) };

            var promotion = W<Promotion>("promotion", ui);
            promotion.buttons = new Promotion.Buttons { close = B("close", promotion, promotion.OnClose) };
            promotion.panel = N("panel", promotion);
            var promotionCounter = U<DisplayPromotionCounter>("counter", promotion);
            promotionCounter.promotionCounter = T("promotionCounter", promotionCounter, "{0}:{1}:{2}");
            // Both labels read "DAY " plus the step, so Day(3) gives "DAY 3" for the default and
            // the highlight text.
            Node Day(int step)
            {
                var x = U<DisplayPromotionElement>("day" + step, promotion.panel);
                x.step = step;
                x.defaultText = T("defaultText", x, "DAY " + step);
                x.highlightText = T("highlightText", x, "DAY " + step);
                x.panel = N("panel", x);
                // Step 7 has no check mark: its complete look is its own colour and text.
                x.completeMark = step < 7 ? N("completeMark", x) : null;
                return x;
            }
            promotion.day1 = Day(1);
            promotion.day2 = Day(2);
            promotion.day3 = Day(3);
            promotion.day4 = Day(4);
            promotion.day5 = Day(5);
            promotion.day6 = Day(6);
            promotion.day7 = Day(7);

            // The store lists rows of four elements (tabs 0, 1) or one song (tab 2) and separators.
            var store = W<Store>("store", ui);
            store.buttons = new Store.Buttons { close = B("close", store, store.OnClose) };
            B("video", store, store.OnVideo);
            store.texts = new Store.Texts { title = T("title", store, "STORE") };
            store.container = N("container", store);
            store.bmw = N("bmw", store);
            store.background = N("background", store);
            store.bmy = N("bmy", store);
            // The same DisplayCurrency is also handed to the counter, so the store and the counter
            // refer to one label.
            var currency = U<DisplayCurrency>("currencyLabel", store);
            currency.iconNode = N("iconNode", currency);
            currency.amountText = T("amountText", currency);
            controller.counter.currencyLabel = currency;
            // The row and separator templates sit under prefabs and both carry LoopListViewItem2.
            // They are the two entries of every tab's prefabs list.
            var row = U<DisplayStoreRow>("reference.store.row", prefabs);
            row.gameObject.AddComponent<LoopListViewItem2>();
            row.elements = new List<DisplayStoreElement>();
            // Each row template holds four store elements, element0 to element3.
            for (int i = 0; i < 4; i++)
            {
                var e = U<DisplayStoreElement>("element" + i, row);
                // Each of the thirteen state children starts inactive and has its own valueText
                // label.
                DisplayStoreElementState State(string name)
                {
                    var x = U<DisplayStoreElementState>(name, e);
                    x.valueText = T("valueText", x);
                    x.gameObject.SetActive(false);
                    return x;
                }
                e.states = new DisplayStoreElement.States {
                    random = State("random"), facebook = State("facebook"), instagram = State("instagram"), twitter = State("twitter"),
                    youtube = State("youtube"), currency = State("currency"), video = State("video"), flag = State("flag"),
                    mission = State("mission"), normal = State("normal"), select = State("select"), update = State("update"), stage = State("stage")
                };
                var song = U<DisplaySongElement>("song", e);
                song.titleText = T("titleText", song);
                song.stageText = T("stageText", song);
                song.statusNode = N("statusNode", song);
                e.elements = new DisplayStoreElement.Elements { random = R<Node>("random", e), ball = R<Node>("ball", e), plate = R<Node>("plate", e), song = song };
                e.item = new Item();
                e.sounds = new DisplayStoreElement.Audio { cancel = A("cancel", e), error = A("error", e), selected = A("selected", e) };
                row.elements.Add(e);
            }
            var separator = U<DisplayStoreSeparator>("reference.store.separator", prefabs);
            separator.gameObject.AddComponent<LoopListViewItem2>();
            separator.texts = new DisplayStoreSeparator.Texts { name = T("name", separator), count = T("count", separator, "{0}/{1}") };
            // Three tabs, each with a section node, a list view built from the row and separator
            // templates, and a tab button.
            store.tabs = new Store.Tab[3];
            for (int i = 0; i < 3; i++)
            {
                // tab copies i for the click lambda. If i were captured directly, every button
                // would read the loop variable's final value, 3, when clicked; with the copy, tab1
                // calls OnSelectTab(1).
                int tab = i;
                var section = N("section" + i, store);
                var list = Make<LoopListView2>("listview", section);
                list.prefabs = new List<GameObject> { row.gameObject, separator.gameObject };
                store.tabs[i] = new Store.Tab { button = B("tab" + i, store, () => store.OnSelectTab(tab)), listview = list, section = section };
            }

            controller.screens = new Controller.Screens { game = game, finish = finish, revive = revive, rent = rent, more = more, wheel = wheel, capture = capture, promotion = promotion, store = store };

            // Popups.
            var process = W<Process>("process", ui);
            process.texts = new Process.Texts { process = T("process", process, "LOADING") };
            process.background = N("background", process);
            process.window = N("window", process);
            // Reuses Song, so the process window's displaySong gets its own titleText just like
            // the game screen's.
            process.displaySong = Song("displaySong", process.window);

            var pause = W<Pause>("pause", ui);
            pause.buttons = new Pause.Buttons { resume = B("resume", pause, pause.OnClose), restart = B("restart", pause, pause.OnRestart) };
            pause.texts = new Pause.Texts { title = T("title", pause, "PAUSE") };
            pause.background = N("background", pause);

            var mission = W<CurrencyMission>("mission", ui);
            mission.buttons = new CurrencyMission.Buttons { close = Hidden(B("close", mission, mission.OnClose)) };
            mission.audio = new CurrencyMission.Audio { action = A("action", mission) };
            mission.amountText = T("amountText", mission, "+{0}");
            mission.panel = N("panel", mission);
            mission.burst = N("burst", mission);
            mission.background = N("background", mission);
            mission.rays = N("rays", mission);
            mission.present = N("present", mission);

            var gift = W<CurrencyPresent>("present", ui);
            gift.buttons = new CurrencyPresent.Buttons { action = B("action", gift, gift.OnAction), close = B("close", gift, gift.OnClose) };
            gift.texts = new CurrencyPresent.Texts { currency = T("currency", gift, "+{0}") };
            gift.coin = N("coin", gift);
            gift.blackZone = N("blackZone", gift);
            gift.shine = N("shine", gift);
            gift.present = N("present", gift);
            gift.audios = new CurrencyPresent.Audio { action = A("action", gift) };

            var reward = W<CurrencyPromotion>("promotion", ui);
            reward.text = T("text", reward, "+{0}");
            reward.backdrop = N("backdrop", reward);
            reward.backgroundLight = N("backgroundLight", reward);
            reward.background = N("background", reward);
            reward.item = N("item", reward);
            reward.audio = new CurrencyPromotion.Audio { action = A("action", reward) };

            var index = W<UnlockIndex>("index", ui);
            index.buttons = new UnlockIndex.Buttons { close = B("close", index, index.OnClose) };
            index.texts = new UnlockIndex.Texts { title1 = Hidden(T("title1", index)), title2 = Hidden(T("title2", index)), title3 = Hidden(T("title3", index)) };
            index.background = N("background", index);
            index.glow = N("glow", index);
            index.ballPreview = Hidden(R<Node>("ballPreview", index));
            // One hidden skin preview per skin, in data.skins order.
            index.skinPreviews = System.Array.ConvertAll(data.skins, s => Hidden(R<Node>("skinPreview", index)));
            index.songPreview = Hidden(N("songPreview", index));
            // The song preview's title label is created without being stored in any field.
            T("title", index.songPreview);
            index.audio = new UnlockIndex.Audio { action = A("action", index) };

            var random = W<UnlockRandom>("random", ui);
            random.buttons = new UnlockRandom.Buttons { close = B("close", random, random.OnClose) };
            random.texts = new UnlockRandom.Texts { title1 = Hidden(T("title1", random)), title2 = Hidden(T("title2", random)), title3 = Hidden(T("title3", random)) };
            random.overlay = N("overlay", random);
            random.rays = N("rays", random);
            random.ball = Hidden(R<Node>("ball", random));
            // One hidden platform per skin, in data.skins order.
            random.platforms = System.Array.ConvertAll(data.skins, s => Hidden(R<Node>("platform", random)));
            random.song = Hidden(N("song", random));
            T("title", random.song);
            random.sounds = new UnlockRandom.Audio { action = A("action", random) };

            controller.popups = new Controller.Popups {
                process = process,
                pause = pause,
                currency = new Controller.Popups.Currency { mission = mission, present = gift, promotion = reward },
                unlock = new Controller.Popups.Unlock { index = index, random = random }
            };

            // Controllers.
            var notifications = Make<ControllerNotifications>("notifications", controller);
            // Four notification windows, all built hidden under ui.
            notifications.spareNotification = W<Notification>("spareNotification", ui);
            notifications.scoreNotification = W<Notification>("scoreNotification", ui);
            notifications.skinNotification = W<Notification>("skinNotification", ui);
            notifications.missionNotification = W<Notification>("missionNotification", ui);
            var songs = Make<ControllerSongs>("songs", controller);
            songs.source = A("source", songs);
            controller.controllers = new Controller.Controllers {
                store = Make<ControllerStore>("store", controller),
                mission = Make<ControllerMissions>("mission", controller),
                applications = Make<ControllerApplications>("applications", controller),
                notifications = notifications,
                songs = songs
            };

            // Activating root wakes every component built above in one step. Windows made with W
            // and objects wrapped in Hidden stay inactive, and prefabs is not under root.
            root.gameObject.SetActive(true);
            // The Game screen's own buttons are shown with it; these extra ones once, at load.
            wheelButton.Create();
            present.Create();
            social.Create();
            return controller;
        }
    }
}

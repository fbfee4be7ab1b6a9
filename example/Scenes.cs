/*
 * Stands in for Unity's scene files. Start sets the screen size and player settings, hooks Build
 * onto SceneManager.sceneLoaded once, and boots the Bootstrap scene. Each time a scene loads,
 * Build creates a main camera and then, by scene name, the objects that scene needs. Every object
 * is made through Create, so its components and fields are set while it is inactive. Sound
 * components get their sixteen merge clips by reflection in SetClips, and every clip is loaded
 * from a Resources path under sounds/.
 */
using System;
using System.Globalization;
using Assets.Scripts.Bootstrap.Components;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Constants;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Level.Components;
using Assets.Scripts.Menu.Components;
using Assets.Scripts.Promotion.Components;
using Assets.Scripts.Rating.Components;
using Assets.Scripts.Reload.Components;
using Assets.Scripts.Score.Components;
using Assets.Scripts.Tutorial.Components;
using Firebase.TestLab;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Plays Unity's part: the player settings, and the objects of each scene built when it loads
    /// (Unity's scene files are not written). The start program and the tests both go through here.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Set after the first Start, so a second call to Start does not add a second sceneLoaded
        /// handler. A second handler would build every scene's objects twice.
        /// </summary>
        private static bool installed;

        /// <summary>Sets the screen and player settings, hooks scene building and loads Bootstrap.</summary>
        public static void Start(int? seed = null, int scenario = 0)
        {
            Host.SetScreen(1080, 1920);
            Application.version = BundleVersion.Version;
            Application.identifier = ApplicationConstants.ApplicationIdentifier;
            TestLabManager.LaunchScenario = scenario;
            // Without a seed, Unity's random state is left as it is. With a seed, runs given the
            // same seed and the same commands can repeat the same random sequence.
            if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
            if (!installed) SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
            installed = true;
            // The handler is hooked before the boot, so a sceneLoaded raised for Bootstrap already
            // reaches Build.
            Host.Boot("Bootstrap");
        }

        /// <summary>
        /// Every scene, including a name with no case below, gets a main camera. An orthographic
        /// size of 8 is half the visible height, so y runs from -8 to 8; the text objects at y 6
        /// and -7.5 lie inside that range.
        /// </summary>
        public static void Build(string scene)
        {
            Create("Main Camera", "MainCamera", 0, 0, o => o.AddComponent<Camera>().orthographicSize = 8);
            switch (scene)
            {
                // The objects that get a PersistenceComponent (services, music and the click
                // sound) are created only in this case, so no later scene creates them again.
                case "Bootstrap":
                    Create("Services", null, 0, 0, o =>
                    {
                        o.AddComponent<PersistenceComponent>();
                        o.AddComponent<HttpQueueComponent>();
                        o.AddComponent<ExternalLogComponent>();
                        o.AddComponent<GuiFpsCounterComponent>();
                        o.AddComponent<GuiLoggerComponent>().Enabled = true;
                    });
                    Create("Music", null, 0, 0, o =>
                    {
                        o.AddComponent<PersistenceComponent>();
                        var source = o.AddComponent<AudioSource>();
                        source.clip = Clip("sounds/music");
                        source.loop = true;
                        o.AddComponent<MusicComponent>();
                    });
                    Create("Click", null, 0, 0, o =>
                    {
                        o.AddComponent<PersistenceComponent>();
                        o.AddComponent<AudioSource>().clip = Clip("sounds/click");
                        o.AddComponent<SoundComponent>().Sound = SoundType.Click;
                    });
                    Create("Bootstrap", null, 0, 0, o =>
                    {
                        o.AddComponent<BootstrapManagerComponent>();
                        o.AddComponent<BootstrapTestComponent>();
                    });
                    break;
                case "TutorialScene":
                    Create("Tutorial", null, 0, 0, o =>
                    {
                        o.AddComponent<TutorialManagerComponent>();
                        o.AddComponent<TutorialTestComponent>();
                    });
                    Create("Sound", null, 0, 0, o =>
                    {
                        o.AddComponent<AudioSource>();
                        SetClips(o.AddComponent<TutorialElementSoundComponent>());
                    });
                    Create("Text", null, 0, 6, o => { o.AddComponent<Text>(); o.AddComponent<TutorialTextComponent>(); });
                    break;
                case "MenuScene":
                    Create("Menu", null, 0, 0, o =>
                    {
                        o.AddComponent<MenuManagerComponent>();
                        o.AddComponent<MenuTestComponent>();
                    });
                    Create("Version", null, 0, -7.5f, o => { o.AddComponent<Text>(); o.AddComponent<MenuVersionComponent>(); });
                    break;
                case "ReloadScene":
                    Create("Reload", null, 0, 0, o =>
                    {
                        o.AddComponent<ReloadManagerComponent>();
                        o.AddComponent<ReloadTestComponent>();
                    });
                    Create("Text", null, 0, 6, o => { o.AddComponent<Text>(); o.AddComponent<ReloadTextMessageComponent>(); });
                    break;
                case "LevelScene":
                    Create("Level", null, 0, 0, o =>
                    {
                        o.AddComponent<LevelManagerComponent>();
                        o.AddComponent<LevelTestComponent>();
                        o.AddComponent<LevelAdvertComponent>();
                    });
                    Create("Sound", null, 0, 0, o =>
                    {
                        o.AddComponent<AudioSource>();
                        SetClips(o.AddComponent<LevelElementSoundComponent>());
                    });
                    Create("Text", null, 0, 5.5f, o => { o.AddComponent<Text>(); o.AddComponent<LevelTextMessageComponent>(); });
                    // Eight timers sit in one row at y 4.5, half a unit apart and centred on x 0.
                    // Timer 1 is at 0.5 - 2.25 = -1.75 and timer 8 is at 4 - 2.25 = 1.75.
                    for (var number = 1; number <= 8; number++)
                    {
                        // A copy is made for each pass because a for loop's variable is one
                        // variable shared by all passes. A lambda that ran after the loop would
                        // otherwise see 9.
                        var timer = number;
                        Create("Timer " + timer, null, 0.5f * timer - 2.25f, 4.5f, o =>
                        {
                            o.AddComponent<SpriteRenderer>();
                            o.AddComponent<LevelTimerComponent>().Number = timer;
                        });
                    }
                    break;
                case "ScoreScene":
                    Create("Score", null, 0, 0, o => o.AddComponent<ScoreManagerComponent>());
                    Create("Header", null, 0, 6, o => { o.AddComponent<Text>(); o.AddComponent<ScoreHeaderTextComponent>(); });
                    break;
                case "RatingScene":
                    Create("Rating", null, 0, 0, o => o.AddComponent<RatingManagerComponent>());
                    Create("Text", null, 0, 6, o => { o.AddComponent<Text>(); o.AddComponent<RatingTextMessageComponent>(); });
                    break;
                case "PromotionScene":
                    Create("Promotion", null, 0, 0, o => o.AddComponent<PromotionManagerComponent>());
                    Create("Message", null, 0, 6, o => { o.AddComponent<Text>(); o.AddComponent<PromotionMessageComponent>(); });
                    break;
            }
        }

        /// <summary>Creates an inactive object, lets the caller add components and set fields, then activates it.</summary>
        private static void Create(string name, string tag, float x, float y, Action<GameObject> setup)
        {
            var gameObject = new GameObject(name);
            // Unity defers Awake and OnEnable of components added to an inactive object until it
            // is activated. Fields that setup assigns, such as Number, Sound and Enabled, are
            // therefore already in place when those methods run.
            gameObject.SetActive(false);
            // A null tag leaves Unity's default tag, Untagged. Only the camera is tagged, as
            // MainCamera, which is the tag Camera.main looks for.
            if (tag != null) gameObject.tag = tag;
            gameObject.transform.position = new Vector3(x, y);
            setup(gameObject);
            gameObject.SetActive(true);
        }

        private static AudioClip Clip(string path)
        {
            // Resources.Load gives null for a missing path, and the as cast gives null for an
            // asset that is not an AudioClip, so a caller can receive null.
            return Resources.Load(path, typeof(AudioClip)) as AudioClip;
        }

        /// <summary>Hands the merge sounds sounds/element_01..16 to the fields Clip001..Clip016.</summary>
        private static void SetClips(MonoBehaviour component)
        {
            for (var number = 1; number <= 16; number++)
            {
                // Number 7 gives the field name Clip007 and the resource sounds/element_07.
                // GetField without binding flags finds only public fields, so the component must
                // declare these as public fields.
                var field = component.GetType().GetField(string.Format(CultureInfo.InvariantCulture, "Clip{0:000}", number));
                field.SetValue(component, Clip(string.Format(CultureInfo.InvariantCulture, "sounds/element_{0:00}", number)));
            }
        }
    }
}

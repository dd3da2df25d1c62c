/*
 * Registers each scene of the game as a builder in Application.scenes, so that Engine.Load can
 * create a scene's objects by name after clearing the old ones. The small helpers chain on one
 * GameObject: Obj creates and places it, Box gives it a collider that taps and overlaps can find,
 * Text gives it a TextMesh that the host's show command prints, and With attaches scripts by type.
 * Engine.Frame starts and updates scripts in the order they were attached, so the order of lines
 * in a builder is the order its scripts run each frame. The screen spans world x from -160 to 160
 * and y from about -106.67 to 106.67, so the host cannot tap an object placed outside that range.
 */
using System;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The host's scenes, built in code as blank placeholders: each object the scripts look up by
    /// name, with its parent, position, box and text, and the scripts the scene attaches. The Main
    /// Camera, holding the scene's loop script, comes last.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// No builder runs here; each runs only when Engine.Load calls it, so a scene's objects are
        /// new on every load. Clearing first leaves only these names, which Host and
        /// Application.LoadLevel check before loading.
        /// </summary>
        public static void Register()
        {
            Application.scenes.Clear();
            Application.scenes["Title"] = Title;
            // The Loading scene holds only a camera that carries the Load script.
            Application.scenes["Loading"] = () => MainCamera(typeof(Load));
            Application.scenes["MainInstructions"] = MainInstructions;
            Application.scenes["RacingSplash"] = () => Splash(typeof(RacingSplashPlay), typeof(RacingSplashInstructions));
            Application.scenes["CoconutCatchSplash"] = () => Splash(typeof(CoconutCatchSplashPlay), typeof(CoconutCatchSplashInstructions));
            Application.scenes["BeeInvasionSplash"] = () => Splash(typeof(BeeSplashPlay), typeof(BeeSplashInstructions));
            Application.scenes["RacingInstructions"] = () => Instructions(typeof(RIMenuButton), typeof(RIMainLoop));
            Application.scenes["CoconutCatchInstructions"] = () => Instructions(typeof(CCMenuButton), typeof(CCMainLoop));
            Application.scenes["BeeInstructions"] = () => Instructions(typeof(BIMenuButton), typeof(BIMainLoop));
            Application.scenes["Quiz"] = Quiz;
            Application.scenes["Racing"] = Racing;
            Application.scenes["CoconutCatch"] = CoconutCatch;
            Application.scenes["BeeInvasion"] = BeeInvasion;
        }

        static GameObject Obj(string name, float x, float y, GameObject parent = null, float z = 0)
        {
            GameObject o = new GameObject(name);
            // The parent is set before the position, so x, y and z stay local: a child at (-70,
            // -40, -1) of a board at (0, -200, -5) ends up at world (-70, -240, -6).
            if (parent != null) o.transform.parent = parent.transform;
            o.transform.localPosition = new Vector3(x, y, z);
            return o;
        }

        static GameObject Box(this GameObject o, float width, float height, bool trigger = false)
        {
            Collider box = o.AddComponent<Collider>();
            // A depth of 100 makes the z test in Collider.Overlaps pass for every pair here, since
            // all z values lie between -10 and 1, so only width and height decide a touch.
            box.size = new Vector3(width, height, 100);
            box.isTrigger = trigger;
            return o;
        }

        static GameObject Text(this GameObject o, string text = "")
        {
            o.AddComponent<TextMesh>().text = text;
            return o;
        }

        static GameObject With(this GameObject o, params Type[] components)
        {
            // Each type must be a Component with a parameterless constructor, because AddComponent
            // creates it through Activator; MonoBehaviours join the engine's update list in this
            // order.
            foreach (Type type in components) o.AddComponent(type);
            return o;
        }

        static GameObject Button(string name, float x, float y, Type script, GameObject parent = null) =>
            Obj(name, x, y, parent, parent == null ? 0 : -1).Box(60, 24).With(script);

        static void MainCamera(params Type[] scripts) =>
            Obj("Main Camera", 0, 0, null, -10).With(typeof(Camera)).With(scripts).With(typeof(MouseLikeTouchInput));

        static void Title()
        {
            Button("RacingButton", -100, 40, typeof(RacingButton));
            // Each such placeholder shares its button's point but has no box, so a tap there can
            // only reach the button's collider.
            Obj("PlayCatRacingInactiveButton", -100, 40);
            Button("CoconutButton", 0, 40, typeof(CoconutButton));
            Obj("PlayCoconutCatchInactiveButton", 0, 40);
            Button("BeeButton", 100, 40, typeof(BeeButton));
            Obj("PlayBeeInvasionInactiveButton", 100, 40);
            Button("Quiz1Button", -120, -40, typeof(Quiz1Button));
            Button("Quiz2Button", -40, -40, typeof(Quiz2Button));
            Obj("Quiz2InatciveButton", -40, -40);
            Button("Quiz3Button", 40, -40, typeof(Quiz3Button));
            Obj("Quiz3InatciveButton", 40, -40);
            Button("Quiz4Button", 120, -40, typeof(Quiz4Button));
            Button("iButton", 140, 90, typeof(iButton));
            // FPS gets a GUIText rather than a TextMesh; Host.Show prints either kind.
            Obj("FPS", -140, 95).With(typeof(GUIText), typeof(FramePerSecond));
            MainCamera(typeof(TitleGameLoop));
        }

        static void MainInstructions()
        {
            Obj("Instructions", 0, 10).Text();
            Button("NextPage", 130, -90, typeof(MINextPageButton));
            Button("MenuButton", -130, -90, typeof(MIMenuButton));
            MainCamera(typeof(MIMainLoop));
        }

        static void Quiz()
        {
            Obj("QuestionPrefix", -130, 70).Text();
            Obj("Question", 0, 70).Text();
            Type[] answers = { typeof(QuizAnser1Button), typeof(QuizAnser2Button), typeof(QuizAnser3Button), typeof(QuizAnser4Button) };
            for (int i = 1; i <= 4; i++)
            {
                // The rows fall 30 units apart, at y 10, -20, -50 and -80 for answers 1 to 4, so
                // the 24-unit-high boxes never overlap.
                Obj("Answer" + i + "Prefix", -130, 40 - 30 * i).Text();
                Obj("Answer" + i, 0, 40 - 30 * i).Text().Box(200, 24).With(answers[i - 1]);
            }
            // The board's centre at y -200 lies below the screen edge of about -106.67, and its
            // children move with it.
            GameObject board = Obj("Menuboard", 0, -200, null, -5).Box(300, 200);
            foreach (string name in new[] { "Instructions", "Success", "GameOver", "WrongAnswer" }) Obj(name, 0, 30, board, -1).Text();
            Button("Start", 0, -40, typeof(QuizStartButton), board);
            // OK and TryAgain share a point, as do Menu and Next, at the same z; if both of a pair
            // are active, Raycast's stable ordering picks the one created first, OK or Menu.
            Button("OK", -70, -40, typeof(QuizOKButton), board);
            Button("TryAgain", -70, -40, typeof(QuizTryAgainButton), board);
            Button("Menu", 70, -40, typeof(QuizMenuButton), board);
            Button("Next", 70, -40, typeof(QuizNextButton), board);
            Button("Pause", 140, 90, typeof(QuizPause));
            Button("BottomMenu", 0, -95, typeof(QuizBottomMenuButton));
            MainCamera(typeof(QuizGameLoop));
        }

        /// <summary>The score and lives at the top left, and the level board above the screen.</summary>
        static void Boards(Type levelboard)
        {
            GameObject scoreboard = Obj("Scoreboard", -110, 95);
            Obj("ScoreText", 0, 0, scoreboard).Text("000000");
            Obj("LivesText", 80, 0, scoreboard).Text("3");
            // The Levelboard at y 120 starts above the top of the screen; its script sits on the
            // board and its text on a child.
            Obj("LevelText", 0, 0, Obj("Levelboard", 0, 120).With(levelboard)).Text();
        }

        static void Racing()
        {
            Obj("Road", 0, 0, null, 1);
            Obj("Roadster", 250, 2).Box(60, 30);
            // The Monkey is a child of the Pickup, so it moves with it, starting at world (-250,
            // 20.3).
            Obj("Monkey", 0, 15, Obj("Pickup", -250, 5.3f).With(typeof(PickupMove))).With(typeof(PackedSprite));
            // These items start at x -1000, far off the left edge, and have trigger boxes, so an
            // overlap calls OnTriggerEnter rather than OnCollisionEnter.
            Obj("Melon", -1000, 200).Box(12, 12, true).With(typeof(CheckCollisionMelon));
            Obj("Kettle", -1000, 0).Box(16, 16, true).With(typeof(PickableItem));
            Obj("Wrench", -1000, -40).Box(16, 16, true).With(typeof(PickableItem));
            Menuboard("Menu", "YouHaveFailed", "NextLevel", typeof(inGameMenuOKButton));
            Boards(typeof(Levelboard));
            MainCamera(typeof(GameLoop), typeof(DropMelon), typeof(TouchInput));
        }

        /// <summary>A menu board below the screen with two texts, that game's OK button and the menu button.</summary>
        static void Menuboard(string name, string failed, string success, Type ok)
        {
            GameObject board = Obj(name, 0, -200, null, -5).Box(300, 200);
            Obj(failed, 0, 30, board, -1).Text();
            Obj(success, 0, 30, board, -1).Text();
            Button("OK", -70, -40, ok, board);
            Button("MenuButton", 70, -40, typeof(inGameMenuMenuButton), board);
        }

        static void CoconutCatch()
        {
            Obj("Monkey", -60, 47).With(typeof(PackedSprite));
            // The three falling items start on the Monkey's point with trigger boxes at z -4; the
            // Monkey itself has no box.
            Obj("Coconut", -60, 47, null, -4).Box(12, 12, true).With(typeof(DCCheckCollisionCoconut));
            Obj("Banana", -60, 47, null, -4).Box(12, 12, true).With(typeof(DCCheckCollisionBanana));
            Obj("Rock", -60, 47, null, -4).Box(12, 12, true).With(typeof(DCCheckCollisionRock));
            // Three counters at x 100, 115 and 130 along the top, with no box or script.
            for (int i = 1; i <= 3; i++) Obj("CoconutCounter" + i, 85 + 15 * i, 95);
            GameObject cat = Obj("Cat", -20, -80, null, -4);
            // CatBack and CatLeft both sit on the Cat's point with equal boxes, so anything that
            // overlaps one also overlaps the other.
            Obj("CatBack", 0, 0, cat).Box(40, 30);
            Obj("CatLeft", 0, 0, cat).Box(40, 30);
            Menuboard("Menuboard", "GameOverText", "SuccessText", typeof(DCMenuOKButton));
            Boards(typeof(DCLevelboard));
            Obj("SailboatBig", 300, 5).With(typeof(DCSailboatBig));
            Obj("SailboatSmall", -250, 10).With(typeof(DCSailboatSmall));
            Obj("Seagull", -300, 50).With(typeof(DCSeagull));
            MainCamera(typeof(DCDrop), typeof(DCGameLoop), typeof(DCTouchInput));
        }

        static void BeeInvasion()
        {
            // Only the Cat starts on screen; Bee, Queen, Sting and Smoke wait at x -400.
            Obj("Cat", 0, -80).Box(30, 30).With(typeof(PackedSprite), typeof(BeeCat));
            Obj("Bee", -400, 40, null, -3).Box(12, 10);
            Obj("Queen", -400, 0, null, -3).Box(20, 14);
            Obj("Sting", -400, -40, null, -3).Box(4, 8).With(typeof(BeeSting));
            // The engine's physics step moves Smoke by its ConstantForce, whose force starts at
            // zero until a script sets it.
            Obj("Smoke", -400, -80, null, -2).Box(10, 10).With(typeof(BeeSmoke), typeof(ConstantForce));
            Menuboard("Menuboard", "GameOverText", "NextLevelText", typeof(BeeMenuOKButton));
            Boards(typeof(BeeLevelboard));
            MainCamera(typeof(BeeTouchInput), typeof(BeeGameLoop));
        }

        static void Splash(Type play, Type instructions)
        {
            Button("Play", 0, 20, play);
            Button("Instructions", 0, -20, instructions);
            Button("MenuButton", 0, -60, typeof(inGameMenuMenuButton));
            // With no script given, the camera carries only Camera and MouseLikeTouchInput.
            MainCamera();
        }

        static void Instructions(Type menuButton, Type mainLoop)
        {
            // One layout serves the instruction pages of all three games; only the menu script and
            // the loop script change.
            Obj("Instructions", 0, 10).Text();
            Button("MenuButton", -130, -90, menuButton);
            MainCamera(mainLoop);
        }
    }
}

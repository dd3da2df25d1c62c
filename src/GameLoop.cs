/*
 * Runs the racing game as a string state machine kept in static fields that other scripts also
 * read. Start finds the scene objects, sets level 1, score 0 and three lives, and enters
 * LEVELSTARTBEGIN. Each Update refreshes the score, scrolls the road and acts on gameState: the
 * cars tween in, PLAY reads input and counts down, an expired timer raises the level, and a
 * failure either ends the game or sends the cars off until ResetLevel brings them back. The iTween
 * completion callbacks CarsHasArrived and RoadsterLostOneLive move play out of the tween phases.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityObject = UnityEngine.Object;


[Serializable]
public class GameLoop : MonoBehaviour
{
    public static int touchX;
    public static int touchY;
    /// <summary>
    /// Holds the current phase. Update has branches for LEVELSTARTBEGIN, PLAY, FAILEDSTART,
    /// LOSTONELIVE and SUCCESSBEGIN. LEVELSTART and GAMEOVER have no branch and just wait.
    /// PickableItem and PickupMove act only while the phase is PLAY.
    /// </summary>
    public static string gameState;
    public static GameObject roadster;
    public static GameObject pickup;
    private GameObject road;
    public static GameObject inGameMenu;
    public static GameObject youHaveFailed;
    private TextMesh youHaveFailedText;
    public static GameObject nextLevel;
    private TextMesh nextLevelText;
    /// <summary>
    /// Rises by one in SUCCESSBEGIN. Levelboard displays it, and PickupMove's speed grows with it.
    /// </summary>
    public static int level;
    public static int lives;
    public static TextMesh livesText;
    public static int score;
    private TextMesh scoreText;
    /// <summary>
    /// Holds the Time.time at which the current countdown began. It is always reset together with
    /// timerTime, so decTimer measures from that moment.
    /// </summary>
    private float startTime;
    private int timerTime;
    
    public virtual void Start()
    {
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        GameLoop.roadster = GameObject.Find("Roadster");
        GameLoop.pickup = GameObject.Find("Pickup");
        this.road = GameObject.Find("Road");
        GameLoop.inGameMenu = GameObject.Find("Menu");
        GameLoop.youHaveFailed = GameObject.Find("YouHaveFailed");
        // The found objects are used without null checks, so YouHaveFailed, NextLevel and both
        // Scoreboard children must exist and carry a TextMesh.
        this.youHaveFailedText = (TextMesh) GameLoop.youHaveFailed.GetComponent(typeof(TextMesh));
        this.youHaveFailedText.text = "Game Over\nPlease try again";
        GameLoop.youHaveFailed.active = false;
        GameLoop.nextLevel = GameObject.Find("NextLevel");
        this.nextLevelText = (TextMesh) GameLoop.nextLevel.GetComponent(typeof(TextMesh));
        this.nextLevelText.text = "Congratulations\nPlease press OK\nto play next level";
        GameLoop.nextLevel.active = false;
        this.timerTime = 121;
        GameLoop.level = 1;
        GameLoop.score = 0;
        this.scoreText = (TextMesh) GameObject.Find("Scoreboard/ScoreText").GetComponent(typeof(TextMesh));
        // Concatenating the empty string with score gives its decimal text, for example "0".
        this.scoreText.text = RuntimeServices.op_Addition(string.Empty, GameLoop.score);
        GameLoop.lives = 3;
        GameLoop.livesText = (TextMesh) GameObject.Find("Scoreboard/LivesText").GetComponent(typeof(TextMesh));
        GameLoop.livesText.text = RuntimeServices.op_Addition(string.Empty, GameLoop.lives);
        this.startTime = Time.time;
        Levelboard.levelboardState = "VISIBLEBEGIN";
        GameLoop.gameState = "LEVELSTARTBEGIN";
    }
    
    public virtual void Update()
    {
        // Both calls run every frame in every state, so the road keeps scrolling even during
        // GAMEOVER.
        this.UpdateScoreboard();
        this.MoveRoad();
        // This branch lasts one frame. It places the roadster at x 250 and the pickup at x -250,
        // starts two-second tweens to x 107 and x -95, then waits in LEVELSTART until the
        // roadster's tween calls CarsHasArrived.
        if ((GameLoop.gameState == "LEVELSTARTBEGIN"))
        {
            Quaternion rotation = GameLoop.roadster.transform.rotation;
            rotation.z = 0;
            GameLoop.roadster.transform.rotation = rotation;
            Vector3 roadsterPosition = GameLoop.roadster.transform.position;
            roadsterPosition.x = 250;
            GameLoop.roadster.transform.position = roadsterPosition;
            Vector3 pickupPosition = GameLoop.pickup.transform.position;
            pickupPosition.x = - 250;
            GameLoop.pickup.transform.position = pickupPosition;
            // The callback target is the main camera's object, so CarsHasArrived runs only if a
            // script there defines it.
            iTween.MoveTo(GameLoop.roadster.transform.gameObject, iTween.Hash(new object[]{"x", 107, "time", 2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "CarsHasArrived", "oncompletetarget", Camera.main.transform.gameObject}));
            iTween.MoveTo(GameLoop.pickup.transform.gameObject, iTween.Hash(new object[]{"x", - 95, "time", 2, "easetype", iTween.EaseType.easeInOutSine}));
            GameLoop.gameState = "LEVELSTART";
        }
        if ((GameLoop.gameState == "PLAY"))
        {
            // Clearing the tilt every frame means CheckInput's 350 or 10 lasts only while input is
            // held.
            Vector3 angles = GameLoop.roadster.transform.localEulerAngles;
            angles.z = 0;
            GameLoop.roadster.transform.localEulerAngles = angles;
            this.CheckInput();
            // This compares the value from the previous frame's decTimer. For example, at 122.3 s
            // elapsed timerTime becomes -1, and the next frame enters SUCCESSBEGIN.
            if ((this.timerTime < 0))
            {
                GameLoop.gameState = "SUCCESSBEGIN";
            }
            this.decTimer();
        }
        if ((GameLoop.gameState == "FAILEDSTART"))
        {
            // With no lives left, the game-over sequence runs once and GAMEOVER stops it
            // repeating. Otherwise LOSTONELIVE takes over.
            if ((GameLoop.lives <= 0))
            {
                // UpdateScoreboard refreshes only the score, so the lives text is written here.
                GameLoop.livesText.text = RuntimeServices.op_Addition(string.Empty, GameLoop.lives);
                GameLoop.youHaveFailed.active = true;
                iTween.RotateBy(GameLoop.roadster, new Vector3(0f, 0f, 0.1f), 2f);
                iTween.MoveTo(GameLoop.roadster.transform.gameObject, iTween.Hash(new object[]{"x", 250, "time", 2, "easetype", iTween.EaseType.easeInOutSine}));
                iTween.MoveTo(GameLoop.pickup.transform.gameObject, iTween.Hash(new object[]{"x", - 250, "time", 2, "easetype", iTween.EaseType.easeInOutSine}));
                // Snapping the menu to y -200 first makes the spring move of +200 always end at y
                // 0.
                Vector3 menuPosition = GameLoop.inGameMenu.transform.position;
                menuPosition.y = - 200;
                GameLoop.inGameMenu.transform.position = menuPosition;
                iTween.MoveBy(GameLoop.inGameMenu, iTween.Hash(new object[]{"y", 200, "time", 1, "easetype", iTween.EaseType.spring}));
                GameLoop.gameState = "GAMEOVER";
            }
            else
            {
                GameLoop.gameState = "LOSTONELIVE";
            }
        }
        // The state stays LOSTONELIVE until the roadster tween completes and RoadsterLostOneLive
        // calls ResetLevel, which switches it to LEVELSTART.
        if ((GameLoop.gameState == "LOSTONELIVE"))
        {
            iTween.RotateBy(GameLoop.roadster, new Vector3(0f, 0f, 0.1f), 2f);
            iTween.MoveTo(GameLoop.roadster.transform.gameObject, iTween.Hash(new object[]{"x", 250, "time", 2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "RoadsterLostOneLive", "oncompletetarget", this.transform.gameObject}));
            iTween.MoveTo(GameLoop.pickup.transform.gameObject, iTween.Hash(new object[]{"x", - 250, "time", 2, "easetype", iTween.EaseType.easeInOutSine}));
        }
        if ((GameLoop.gameState == "SUCCESSBEGIN"))
        {
            GameLoop.level = checked(GameLoop.level + 1);
            // Shows a new banner and restarts the 121-second countdown while the cars stay where
            // they are and play goes straight on.
            Levelboard.levelboardState = "VISIBLEBEGIN";
            this.timerTime = 121;
            this.startTime = Time.time;
            GameLoop.gameState = "PLAY";
        }
    }
    
    public virtual void RoadsterLostOneLive()
    {
        GameLoop.ResetLevel();
    }
    
    /// <summary>
    /// Puts the roadster at x 250, y 2 and the pickup at x -250, y 5.3, clears
    /// DropMelon.isMelonFly, slides the menu away if it is shown, and restarts the entry tweens.
    /// </summary>
    public static void ResetLevel()
    {
        Quaternion rotation = GameLoop.roadster.transform.rotation;
        rotation.z = 0;
        GameLoop.roadster.transform.rotation = rotation;
        Vector3 roadsterPosition = GameLoop.roadster.transform.position;
        roadsterPosition.x = 250;
        roadsterPosition.y = 2;
        GameLoop.roadster.transform.position = roadsterPosition;
        Vector3 pickupPosition = GameLoop.pickup.transform.position;
        pickupPosition.x = - 250;
        pickupPosition.y = 5.3f;
        GameLoop.pickup.transform.position = pickupPosition;
        DropMelon.isMelonFly = false;
        // The menu rests at y -200 when hidden and at y 0 when shown, so any height above -190
        // counts as shown. It is snapped to 0 and sprung down by 200.
        if ((GameLoop.inGameMenu.transform.position.y > - 190))
        {
            Vector3 menuPosition = GameLoop.inGameMenu.transform.position;
            menuPosition.y = 0;
            GameLoop.inGameMenu.transform.position = menuPosition;
            iTween.MoveBy(GameLoop.inGameMenu, iTween.Hash(new object[]{"y", - 200, "time", 1, "easetype", iTween.EaseType.spring}));
        }
        iTween.MoveTo(GameLoop.roadster.transform.gameObject, iTween.Hash(new object[]{"x", 107, "time", 2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "CarsHasArrived", "oncompletetarget", Camera.main.transform.gameObject}));
        iTween.MoveTo(GameLoop.pickup.transform.gameObject, iTween.Hash(new object[]{"x", - 95, "time", 2, "easetype", iTween.EaseType.easeInOutSine}));
        GameLoop.gameState = "LEVELSTART";
    }
    
    /// <summary>
    /// Called when the roadster's entry tween ends. It restarts the countdown and lays out fresh
    /// items before PLAY, so the drive-in time is not counted.
    /// </summary>
    public virtual void CarsHasArrived()
    {
        this.timerTime = 121;
        this.startTime = Time.time;
        this.ResetItems();
        GameLoop.gameState = "PLAY";
    }
    
    /// <summary>
    /// Moves the road 100 units per second along its own x axis. At 1500 it jumps back by exactly
    /// 1500, so 1501.2 becomes 1.2, and new items are placed.
    /// </summary>
    public virtual void MoveRoad()
    {
        if ((this.road.transform.position.x >= 1500))
        {
            Vector3 roadPosition = this.road.transform.position;
            roadPosition.x -= 1500;
            this.road.transform.position = roadPosition;
            this.ResetItems();
        }
        else
        {
            this.road.transform.Translate(100 * Time.deltaTime, 0f, 0f);
        }
    }
    
    /// <summary>
    /// Find returns one match, so each call destroys only one existing clone of each item. The
    /// Kettle and Wrench templates must exist. Clones get an integer x from -1300 to -151 and y
    /// from -40 to 39, since Range excludes its maximum, and are parented to the road so they
    /// scroll with it.
    /// </summary>
    public virtual void ResetItems()
    {
        GameObject kettle = null;
        GameObject wrench = null;
        kettle = GameObject.Find("Kettle(Clone)");
        wrench = GameObject.Find("Wrench(Clone)");
        if (kettle)
        {
            UnityObject.Destroy(kettle);
        }
        if (wrench)
        {
            UnityObject.Destroy(wrench);
        }
        kettle = (GameObject) UnityObject.Instantiate(GameObject.Find("Kettle"), new Vector3(UnityEngine.Random.Range(- 1300, - 150), UnityEngine.Random.Range(- 40, 40), - 1f), Quaternion.identity);
        kettle.transform.parent = this.road.transform;
        wrench = (GameObject) UnityObject.Instantiate(GameObject.Find("Wrench"), new Vector3(UnityEngine.Random.Range(- 1300, - 150), UnityEngine.Random.Range(- 40, 40), - 1f), Quaternion.identity);
        wrench.transform.parent = this.road.transform;
    }
    
    public virtual void Main()
    {
    }
    
    /// <summary>
    /// For example, a start at 10.0 s and a current time of 40.6 s gives 121 - 30.6 = 90.4,
    /// truncated to 90.
    /// </summary>
    public virtual void decTimer()
    {
        this.timerTime = checked((int) (121 + (this.startTime - Time.time)));
    }
    
    /// <summary>
    /// Pads the score to six characters according to its length, so 100 becomes "000100" and 1000
    /// becomes "001000". Length 1 writes "000000", and any length not listed keeps the plain text.
    /// </summary>
    public virtual void UpdateScoreboard()
    {
        this.scoreText.text = RuntimeServices.op_Addition(string.Empty, GameLoop.score);
        int length = this.scoreText.text.Length;
        if ((length == 1))
        {
            this.scoreText.text = "000000";
        }
        else if ((length == 3))
        {
            this.scoreText.text = RuntimeServices.op_Addition("000", GameLoop.score);
        }
        else if ((length == 4))
        {
            this.scoreText.text = RuntimeServices.op_Addition("00", GameLoop.score);
        }
        else if ((length == 5))
        {
            this.scoreText.text = RuntimeServices.op_Addition("0", GameLoop.score);
        }
        else if ((length == 6))
        {
            this.scoreText.text = RuntimeServices.op_Addition(string.Empty, GameLoop.score);
        }
    }
    
    /// <summary>
    /// Tilt beyond a 0.1 dead zone moves the roadster along its local y by -y × 100 × deltaTime.
    /// For example, y -0.5 at 0.02 s moves it +1 unit. The arrow keys move it 50 units per second,
    /// and when both inputs apply, the later block sets the tilt.
    /// </summary>
    public virtual void CheckInput()
    {
        float accelerationY = Input.acceleration.y;
        if ((accelerationY < - 0.1f))
        {
            GameLoop.roadster.transform.Translate(0f, - accelerationY * 100 * Time.deltaTime, 0f);
            Vector3 angles = GameLoop.roadster.transform.localEulerAngles;
            angles.z = 350;
            GameLoop.roadster.transform.localEulerAngles = angles;
        }
        if ((accelerationY > 0.1f))
        {
            GameLoop.roadster.transform.Translate(0f, - accelerationY * 100 * Time.deltaTime, 0f);
            Vector3 angles = GameLoop.roadster.transform.localEulerAngles;
            angles.z = 10;
            GameLoop.roadster.transform.localEulerAngles = angles;
        }
        if (Input.GetKey("up"))
        {
            GameLoop.roadster.transform.Translate(0f, 50 * Time.deltaTime, 0f);
            Vector3 angles = GameLoop.roadster.transform.localEulerAngles;
            angles.z = 350;
            GameLoop.roadster.transform.localEulerAngles = angles;
        }
        if (Input.GetKey("down"))
        {
            GameLoop.roadster.transform.Translate(0f, - 50 * Time.deltaTime, 0f);
            Vector3 angles = GameLoop.roadster.transform.localEulerAngles;
            angles.z = 10;
            GameLoop.roadster.transform.localEulerAngles = angles;
        }
    }
    
    /// <summary>
    /// Chooses GAMEOVER when no lives are left and LOSTONELIVE otherwise, setting the state
    /// directly without FAILEDSTART's animations.
    /// </summary>
    public virtual void RoadsterKnockedOut()
    {
        if ((GameLoop.lives <= 0))
        {
            GameLoop.gameState = "GAMEOVER";
        }
        else
        {
            GameLoop.gameState = "LOSTONELIVE";
        }
    }
}

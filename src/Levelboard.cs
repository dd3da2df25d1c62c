/*
 * Slides the level banner down and back up. It is driven by levelboardState, which GameLoop sets
 * to VISIBLEBEGIN at startup and on each level-up.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;


[Serializable]
public class Levelboard : MonoBehaviour
{
    public static GameObject levelboard;
    private TextMesh levelText;
    /// <summary>
    /// Moves through VISIBLEBEGIN, VISIBLE, HIDDENBEGIN and HIDDEN. Each BEGIN state acts for one
    /// frame and then moves on.
    /// </summary>
    public static string levelboardState;
    /// <summary>
    /// Holds the Time.time at which the banner was last shown.
    /// </summary>
    private float levelboardStartTimer;
    
    public virtual void Start()
    {
        Levelboard.levelboard = GameObject.Find("Levelboard");
        this.levelText = (TextMesh) GameObject.Find("LevelText").GetComponent(typeof(TextMesh));
        // GameLoop.Start also writes this state; a show request made before this Start is kept.
        if ((Levelboard.levelboardState != "VISIBLEBEGIN"))
        {
            Levelboard.levelboardState = "HIDDEN";
        }
    }
    
    public virtual void Update()
    {
        // Writes "Level:" and the current level, snaps the banner to y 120 and springs it to y 80
        // over one second.
        if ((Levelboard.levelboardState == "VISIBLEBEGIN"))
        {
            this.levelText.text = RuntimeServices.op_Addition("Level:\n", GameLoop.level);
            Vector3 position = Levelboard.levelboard.transform.position;
            position.y = 120;
            Levelboard.levelboard.transform.position = position;
            iTween.MoveTo(Levelboard.levelboard, iTween.Hash(new object[]{"y", 80, "time", 1, "easetype", iTween.EaseType.spring}));
            this.levelboardStartTimer = Time.time;
            Levelboard.levelboardState = "VISIBLE";
        }
        // The banner stays for just over three seconds: shown at 5.0 s, it starts hiding on the
        // first frame after 8.0 s.
        if (((Levelboard.levelboardState == "VISIBLE") && (Time.time > (this.levelboardStartTimer + 3))))
        {
            Levelboard.levelboardState = "HIDDENBEGIN";
        }
        // Snaps the banner to y 80 before springing it to 120, so the exit always starts from the
        // shown position.
        if ((Levelboard.levelboardState == "HIDDENBEGIN"))
        {
            Vector3 position = Levelboard.levelboard.transform.position;
            position.y = 80;
            Levelboard.levelboard.transform.position = position;
            iTween.MoveTo(Levelboard.levelboard, iTween.Hash(new object[]{"y", 120, "time", 1, "easetype", iTween.EaseType.spring}));
            Levelboard.levelboardState = "HIDDEN";
        }
    }
    
    public virtual void Main()
    {
    }
}

/*
 * Unlocks or locks title-screen games and quizzes according to progress flags in PlayerPrefs.
 * Start finds each playable button and its inactive counterpart. Update re-reads the flags every
 * frame and enables exactly one object of each pair, so a flag written while the title screen is
 * open takes effect on the next frame.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class TitleGameLoop : MonoBehaviour
{
    private GameObject playCatRacingButton;
    private GameObject playCatRacingInactiveButton;
    private GameObject quiz2Button;
    private GameObject quiz2InactiveButton;
    private GameObject playCoconutCatchButton;
    private GameObject playCoconutCatchInactiveButton;
    private GameObject quiz3Button;
    private GameObject quiz3InactiveButton;
    private GameObject playBeeInvasionButton;
    private GameObject playBeeInvasionInactiveButton;
    
    public virtual void Start()
    {
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        // Setting screenCanDarken to false keeps the device screen from dimming while the title
        // screen sits idle.
        iPhoneSettings.screenCanDarken = false;
        // GameObject.Find returns only active objects, so all ten must be active when Start runs,
        // since Update uses them unchecked. Names must match exactly as written.
        this.playCatRacingButton = GameObject.Find("RacingButton");
        this.playCatRacingInactiveButton = GameObject.Find("PlayCatRacingInactiveButton");
        this.quiz2Button = GameObject.Find("Quiz2Button");
        this.quiz2InactiveButton = GameObject.Find("Quiz2InatciveButton");
        this.playCoconutCatchButton = GameObject.Find("CoconutButton");
        this.playCoconutCatchInactiveButton = GameObject.Find("PlayCoconutCatchInactiveButton");
        this.quiz3Button = GameObject.Find("Quiz3Button");
        this.quiz3InactiveButton = GameObject.Find("Quiz3InatciveButton");
        this.playBeeInvasionButton = GameObject.Find("BeeButton");
        this.playBeeInvasionInactiveButton = GameObject.Find("PlayBeeInvasionInactiveButton");
    }
    
    public virtual void Update()
    {
        // GetInt returns 0 for a missing key, so entries stay locked until their flag is 1. Quiz1
        // unlocks racing and the second quiz.
        if ((PlayerPrefs.GetInt("Quiz1") == 1))
        {
            this.playCatRacingInactiveButton.active = false;
            this.playCatRacingButton.active = true;
            this.quiz2InactiveButton.active = false;
            this.quiz2Button.active = true;
        }
        else
        {
            this.playCatRacingInactiveButton.active = true;
            this.playCatRacingButton.active = false;
            this.quiz2InactiveButton.active = true;
            this.quiz2Button.active = false;
        }
        // Quiz2 unlocks coconut catch and the third quiz. Each block checks only its own key.
        if ((PlayerPrefs.GetInt("Quiz2") == 1))
        {
            this.playCoconutCatchInactiveButton.active = false;
            this.playCoconutCatchButton.active = true;
            this.quiz3InactiveButton.active = false;
            this.quiz3Button.active = true;
        }
        else
        {
            this.playCoconutCatchInactiveButton.active = true;
            this.playCoconutCatchButton.active = false;
            this.quiz3InactiveButton.active = true;
            this.quiz3Button.active = false;
        }
        // Quiz3 unlocks bee invasion.
        if ((PlayerPrefs.GetInt("Quiz3") == 1))
        {
            this.playBeeInvasionInactiveButton.active = false;
            this.playBeeInvasionButton.active = true;
        }
        else
        {
            this.playBeeInvasionInactiveButton.active = true;
            this.playBeeInvasionButton.active = false;
        }
    }
    
    public virtual void Main()
    {
    }
}

/*
 * Runs a two-paddle pong game as a Unity behaviour, with a status string driving a menu state
 * machine through intro, newgame, nextlevel, gameover and game. Update reads input and two time
 * stamps to advance the status, and it clamps both paddles. FixedUpdate applies the per-level
 * rules and moves the ball only while the status is game. OnGUI draws scores, titles and messages
 * from the same status. Trigger hits call BallDied to score and advance the level, and StartGame
 * files a finished score before resetting. statusTimer tracks idle time since any key, and
 * menuTypeTime tracks how long the current screen has shown.
 */
using System;

[System.Serializable]
public partial class Ball : UnityEngine.MonoBehaviour
{
    public bool exhibitionVersion = true;
    /// <summary>
    /// Offset added to the ball each physics step; x flips on paddle hits, y flips on wall hits and
    /// gains 0.2 in size on off-centre paddle hits.
    /// </summary>
    private UnityEngine.Vector2 direction = new UnityEngine.Vector2(-0.2f, 0.1f);
    /// <summary>
    /// Stays 0 to 9 through the modulo in BallDied; selects logo, title text and the level 4 and
    /// level 6 rules in FixedUpdate.
    /// </summary>
    private int level = 0;
    private int playedParties = 0;
    
    /// <summary>
    /// Won games and point totals over filed games; counted is the number of filed games and
    /// divides the totals for the averages in OnGUI.
    /// </summary>
    private int wonWhite = 0;
    private int wonBlack = 0;
    private int totalWhite = 0;
    private int totalBlack = 0;
    private int counted = 0;
    /// <summary>
    /// Current game's score: pointsWhite rises when the ball enters dieBlack, pointsBlack when it
    /// enters dieWhite, and reaching nine ends the game.
    /// </summary>
    private int pointsWhite = 0;
    private int pointsBlack = 0;
    /// <summary>
    /// Finished scores as black:white lines, newest first, since StartGame prepends each one.
    /// </summary>
    private string historyText = string.Empty;
    private bool paused = false;
    private UnityEngine.GameObject paddleObjectA;
    private UnityEngine.GameObject paddleObjectB;
    public UnityEngine.Texture2D logo0;
    public UnityEngine.Texture2D logo1;
    public UnityEngine.Texture2D logo2;
    public UnityEngine.Texture2D logo3;
    public UnityEngine.Texture2D logo4;
    public UnityEngine.Texture2D logo5;
    public UnityEngine.Texture2D logo6;
    public UnityEngine.Texture2D logo7;
    public UnityEngine.Texture2D logo8;
    public UnityEngine.Texture2D logo9;
    public UnityEngine.Texture2D claim0;
    public UnityEngine.GUIStyle graphicStyleHistory;
    public UnityEngine.GUIStyle graphicStyle;
    public UnityEngine.GUIStyle graphicStyleMiddle;
    public UnityEngine.GUIStyle graphicStyleMessage;
    public float messageTime = 0.0f;
    public string message = string.Empty;
    public string messageHistory = string.Empty;
    private float factorBallToBlack = 0.6f;
    private bool dectecitonOnFlag = true;
    /// <summary>
    /// Multiplies ball movement only while the ball is at x below zero; level 4 raises it.
    /// </summary>
    private float speedFactorWhite = 1.0f;
    private float paddleSize = 3.0f;
    private float paddleSizeFactor = 0.75f;
    private float paddleSpeed = 1.0f;
    private float paddleSpeedBlack = 1.0f;
    private float paddleVisibility = 0.5f;
    private bool unfairScoreFlag = true;
    private bool ballInvisible = false;
    private bool invisiblePad = false;
    private bool nocollisionPad = true;
    private float speedFactor = 0.2f;
    private float colorGrey = 0.5f;
    private bool specialBlackControllers = false;

    /// <summary>
    /// Each timed state (intro, newgame, nextlevel, gameover) turns into its wait variant, which
    /// moves on after a key or 15 idle seconds.
    /// </summary>
    private string statusGame = "intro";
    private string statusArgument = string.Empty;
    private float statusTimer = 0.0f;

    /// <summary>
    /// Recomputed every physics step from the ball's x, so it never carries over between steps.
    /// </summary>
    private bool slowMotion = false;
    private int slowMotionFactor = 2;
    private int slowMotionCounter = 0;

    public UnityEngine.GameObject logoObject;
    private UnityEngine.Vector3 startPosition = new UnityEngine.Vector3();

    public int menuTypeTime = 0;
    public string messageTitle = string.Empty;
    public string messageText = string.Empty;
    
    public virtual void Start()
    {
        UnityEngine.Screen.showCursor = false;
        // Later methods read these objects' transforms every frame, so the scene needs objects
        // with exactly these names.
        paddleObjectA = UnityEngine.GameObject.Find("paddleA");
        paddleObjectB = UnityEngine.GameObject.Find("paddleB");

        startPosition.x = paddleObjectB.transform.position.x;
        startPosition.y = paddleObjectB.transform.position.y;
        startPosition.z = paddleObjectB.transform.position.z;

        messageTime = UnityEngine.Time.realtimeSinceStartup;

        // No point exists yet, so StartGame files nothing and only resets the score.
        StartGame();

        // BallDied(0) moves level from 0 to 1, sets pointsWhite to 1 and the status to nextlevel;
        // SetStatus below replaces that status with intro.
        BallDied(0);

        newInput();
        SetStatus("intro");
    }

    /// <summary>
    /// Every change restarts the menu timer and plays the click; only intro and newgame also reset
    /// the idle timer and show or hide the logo object. Update sets other statuses directly,
    /// bypassing this method.
    /// </summary>
    public virtual void SetStatus(string newstatus)
    {
        startMenuPoint();
        PlaySoundObject("soundClick");

        if (newstatus == "intro")
        {
            newInput();
            logoObject.SetActiveRecursively(true);
        }

        if (newstatus == "newgame")
        {
            newInput();
            logoObject.SetActiveRecursively(false);
        }

        this.statusGame = newstatus;
    }

    /// <summary>
    /// Update calls this on any held key, so the 15- and 40-second idle limits count from the last
    /// input.
    /// </summary>
    public virtual void newInput()
    {
        statusTimer = UnityEngine.Time.realtimeSinceStartup;
    }

    public virtual float timeSinceLastInput()
    {
        return UnityEngine.Time.realtimeSinceStartup - statusTimer;
    }

    public virtual void startMenuPoint()
    {
        // The cast truncates to whole seconds: a screen started at 3.7 stores 3, so at 5.0
        // timeSinceMenuPoint reads 2.0 after 1.3 real seconds.
        menuTypeTime = (int) UnityEngine.Time.realtimeSinceStartup;
    }

    public virtual float timeSinceMenuPoint()
    {
        return UnityEngine.Time.realtimeSinceStartup - menuTypeTime;
    }
    
    public virtual void StartGame()
    {         
        colorGrey = 0.4f;
        // Only a game with some point is filed, so a 0:0 reset adds no history line and no count;
        // a 9:4 game prepends "9:4" and adds 9 and 4 to the totals.
        if ((pointsBlack != 0) || (pointsWhite != 0))
        {
            historyText = pointsBlack + ":" + pointsWhite + "\n" + historyText;
            totalWhite += pointsWhite;
            totalBlack += pointsBlack;
            counted++;
        }
        playedParties = 0;
        pointsWhite = 0;
        pointsBlack = 0;
        NewBall();
    }

    /// <summary>
    /// paddleA gets height paddleSize, paddleB that height times paddleSizeFactor, e.g. 3.0 and
    /// 0.75 give 2.25; doPaddleReflect reads these heights.
    /// </summary>
    public virtual void LevelSetUp()
    {
        UnityEngine.Vector3 temp;

        temp = paddleObjectA.transform.localScale;
        temp.y = paddleSize;
        paddleObjectA.transform.localScale = temp;
        temp = paddleObjectB.transform.localScale;
        temp.y = paddleSize * paddleSizeFactor;
        paddleObjectB.transform.localScale = temp;     
    }

    /// <summary>
    /// Both die types advance the level and set nextlevel; the nine-point checks run afterwards, so
    /// a point that makes nine overrides nextlevel with gameover. Other dieType values only run the
    /// checks and NewBall.
    /// </summary>
    public virtual void BallDied(int dieType)
    {
        if (dieType == 0)
        {
            // level goes on from 9 to 0, as OnGUI's logos and getLevelDescription cover 0 to 9.
            level = (level + 1) % 10;
            pointsWhite++;
            PlaySoundObject("soundDieBlack");
            startMenuPoint();
            statusGame = "nextlevel";
        }

        if (dieType == 1)
        {
            level = (level + 1) % 10;
            pointsBlack++;
            PlaySoundObject("soundDieWhite");
            startMenuPoint();
            statusGame = "nextlevel";            
        }

        // Equality is tested after each point, so nine matches once; StartGame resets both scores
        // before the next game.
        if (pointsWhite == 9)
        {
            wonWhite++;
            PlaySoundObject("soundWonWhite");
            startMenuPoint();
            statusGame = "gameover";
        }
        
        if (pointsBlack == 9)
        {
            wonBlack++;
            PlaySoundObject("soundWonBlack");
            startMenuPoint();
            statusGame = "gameover";
        }

        NewBall();
    }
    
    /// <summary>
    /// Runs on every GUI event and reads statusGame; intro states show only a blinking banner,
    /// every other state shows scores, level title, controls and any status message.
    /// </summary>
    public virtual void OnGUI()
    {
        int w = UnityEngine.Screen.width;
        int h = UnityEngine.Screen.height;
        int cw = 500;   

        if ((statusGame == "intro") || (statusGame == "introwait"))
        {
            string text = "THE BEST ALWAYS WIN!";
            if (statusGame == "introwait")
            {
                text += "\nCLICK TO PLAY THIS GAME-ART-PROJECT.";
            }
            
            // floor(seconds × 2) is even for half a second and odd for the next, so the banner
            // blinks; 0.3 s gives 0 and shows, 0.7 s gives 1 and hides.
            if (UnityEngine.Mathf.FloorToInt(timeSinceLastInput() * 2) % 2 == 0)
            UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f - cw, h - UnityEngine.Screen.height * 0.08f, cw * 2, 50), text, graphicStyleMiddle);            
        }
        else
        {
            int logox = 50;
            int logostatus = 50;
            float logoy = UnityEngine.Screen.height * 0.95f;

            // Because level stays within 0 to 9, one branch always assigns the texture whose width
            // is read next.
            UnityEngine.Texture2D logotex = null;
            if (level == 0) logotex = logo0;
            if (level == 1) logotex = logo1;
            if (level == 2) logotex = logo2;
            if (level == 3) logotex = logo3;
            if (level == 4) logotex = logo4;
            if (level == 5) logotex = logo5;
            if (level == 6) logotex = logo6;
            if (level == 7) logotex = logo7;
            if (level == 8) logotex = logo8;
            if (level == 9) logotex = logo9;
            
            // History and overall lines start this many pixels right of centre, the logo's width
            // plus 10.
            int addLogotext = logotex.width + 10;
            
            UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f + addLogotext, h - logoy + 60, logostatus, UnityEngine.Screen.height * 0.8f), string.Empty + historyText, graphicStyleHistory);
            UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f - logox - logostatus, h - logoy, logostatus, 150), string.Empty + pointsBlack, graphicStyle);
            UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f + logox, h - logoy, logostatus, 150), string.Empty + pointsWhite, graphicStyle);
            
            if (counted > 0)
            {
                // Averages points per game, for example totals 12 and 7 over 2 games show 6:3.5.
                // Only reached once StartGame has filed a won game, which makes counted at least 1.
                float averageWhite = (totalWhite * 1.0f) / (counted * 1.0f);
                float averageBlack = (totalBlack * 1.0f) / (counted * 1.0f);                

                // Won games and averages both read black first, then white.
                string overAll = "...................\n" + wonBlack + ":" + wonWhite + "  (" + averageBlack + ":" + averageWhite + ")";                
                UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f + addLogotext, h - UnityEngine.Screen.height * 0.15f, 300, 50), string.Empty + overAll, graphicStyleHistory);                
            }
            
            string controlString = "<W> & <S>";
            // Changes only the label; PaddleA picks the key from its own flag.
            if (specialBlackControllers) controlString = "<W> & <G>";
            string controlString2 = "<UP> & <DOWN>";
            
            string title = "TYPE: " + getLevelDescription(level);            
            int cw2 = 700;
            UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f - cw2, h - UnityEngine.Screen.height * 0.08f, cw2 * 2, 50), title , graphicStyleMiddle);

            string controlsString3 = controlString2 + "- <ESC> FOR MENU - " + controlString;
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
                controlsString3 = "   USE FINGERS ON RIGHT AND LEFT SIDE TO CONTROL PADDLES! [X]";

            UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f - cw2, h - UnityEngine.Screen.height * 0.05f, cw2 * 2, 50), controlsString3 , graphicStyleMiddle);                                                                       

            // Cleared on each call, so only the current status's message is drawn.
            messageText = string.Empty;
            string anyKey = string.Empty;


            if ((statusGame == "newgame") || (statusGame == "newgamewait"))
                messageText = "DISCRIMINATION PONG\nTHE SAME CHANCE FOR EVERYONE!";

            if (statusGame == "newgamewait")
                anyKey = "PRESS A KEY";


            if ((statusGame == "nextlevel") || (statusGame == "nextlevelwait"))
            {
                messageText = "NEXT DISCRIMINATION TYPE:\n";
                messageText += getLevelDescription(level);
            }

            if (statusGame == "nextlevelwait")
                anyKey = "PRESS A KEY";


            if ((statusGame == "gameover") || (statusGame == "gameoverwait"))
            {
                messageText = "RIGHT  PLAYER HAS WON.\nLEFT PLAYER WORK HARDER!";
                // Black at nine picks the second text; any other gameover keeps the first.
                if (pointsBlack == 9)
                    messageText = "LEFT  PLAYER HAS WON.\nRIGHT PLAYER TAKE THE LONG RUN.";                
            }

            if (statusGame == "gameoverwait")
                anyKey = "PRESS A KEY";

            if (messageText != string.Empty)
                UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f - cw2, h - UnityEngine.Screen.height * 0.5f, cw2 * 2, 100), messageText, graphicStyleMessage);
            
            if (anyKey != string.Empty)
            {
                // Returning on even half-seconds of menu time makes the prompt blink; it is the
                // last drawing step, so nothing else is skipped.
                if (UnityEngine.Mathf.FloorToInt(timeSinceMenuPoint() * 2) % 2 == 0) return;
                UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.5f - cw2, h - UnityEngine.Screen.height * 0.4f, cw2 * 2, 100), anyKey, graphicStyleMessage);
            }
        }
    }

    /// <summary>
    /// Any value outside 0 to 9 returns an empty string.
    /// </summary>
    public virtual string getLevelDescription(int ilevel)
    {
        string outtext = string.Empty;
        if (ilevel == 0) outtext = "FAIRPLAY: IT'S THE EXCEPTION";
        if (ilevel == 1) outtext = "SIZE: IT JUST SEEMS SMALLER!";
        if (ilevel == 2) outtext = "PADDLE: NOT EVERYTHING IS SOLID!";
        if (ilevel == 3) outtext = "SPEED: IT'S A CHALLENGE!";
        if (ilevel == 4) outtext = "MONEY: BUY AN EXTRA!";
        if (ilevel == 5) outtext = "TABULA RASA: SLOW IT DOWN!";
        if (ilevel == 6) outtext = "BIG, WILD - BUT UNCONTROLLED!";
        if (ilevel == 7) outtext = "VISIBILITY IS EVERYINTHING";
        if (ilevel == 8) outtext = "!!!";
        if (ilevel == 9) outtext = "ATTENTION PLEASE";
        return outtext;
    }

    public virtual void Update()
    {
        //readkey
        if ((statusGame == "introwait") && (UnityEngine.Input.anyKey))
        {
            // A key in introwait goes straight to newgame, ahead of the timed checks below.
            SetStatus("newgame");
        }

        // A held key, not only a fresh press, refreshes the idle timer every frame.
        if (UnityEngine.Input.anyKey) newInput();

        bool escPressed = false;
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) escPressed = true;

        if (UnityEngine.Input.GetButtonDown("Fire1"))
        {
            // Mouse y counts from the screen bottom, so a click in the lowest 50 pixels acts like
            // Escape.
            if (UnityEngine.Input.mousePosition.y < 50) escPressed = true;
        }
        if (escPressed)
        {                        
            // On intro screens Escape opens a web page and quits unless exhibitionVersion is set;
            // in every non-intro state it returns to intro.
            if ((statusGame == "intro") || (statusGame == "introwait"))
            if (exhibitionVersion == false)
            {
                UnityEngine.Application.OpenURL("http://discriminationpong.example/?action=quit");
                UnityEngine.Application.Quit();
            }

            if (statusGame != "intro")                         
                SetStatus("intro");                        
        }

        // Without any key the chain still runs: intro becomes introwait after 2 seconds, then
        // newgame at 15 idle seconds, newgame resets the idle timer, and newgamewait starts play
        // 15 idle seconds later.
        if ((statusGame == "intro") && ((timeSinceMenuPoint() > 2) || (timeSinceLastInput() > 15)))
            statusGame = "introwait";               
 
        if ((statusGame == "introwait") && ((UnityEngine.Input.anyKey) || (timeSinceLastInput() > 15)))
            SetStatus("newgame");         

        if ((statusGame == "newgame") && ((timeSinceMenuPoint() > 2) || (timeSinceLastInput() > 15)))
            statusGame = "newgamewait";
                        
        if ((statusGame == "newgamewait") && ((UnityEngine.Input.anyKey) || (timeSinceLastInput() > 15)))
            statusGame = "game";            

        if ((statusGame == "nextlevel") && ((timeSinceMenuPoint() > 2) || (timeSinceLastInput() > 15)))
            statusGame = "nextlevelwait";
                        
        if ((statusGame == "nextlevelwait") && ((UnityEngine.Input.anyKey) || (timeSinceLastInput() > 15)))
            statusGame = "game";            

        // Gameover stays on screen 4 seconds instead of 2.
        if ((statusGame == "gameover") && ((timeSinceMenuPoint() > 4) || (timeSinceLastInput() > 15)))
            statusGame = "gameoverwait";            

        if ((statusGame == "gameoverwait") && ((UnityEngine.Input.anyKey) || (timeSinceLastInput() > 15)))
        {
            // The finished game is filed and scores reset, then the flow returns to intro rather
            // than straight into play.
            StartGame();
            newInput();
            SetStatus("intro");            
        }        
        
        if ((timeSinceLastInput() > 20) && (statusGame == "intro")) newInput();
        // Any state but intro, including active play, returns to intro after 40 idle seconds.
        if ((timeSinceLastInput() > 40) && (statusGame != "intro"))
        {
            SetStatus("intro");
            newInput();
        }

        // Keeps both paddles within y -16.75 to 16.75; the paddle scripts and the level 6 jitter
        // move them without limits.
        float t = 16.75f;
        if (paddleObjectA.transform.position.y > t)
        {
            UnityEngine.Vector3 temp;

            temp = paddleObjectA.transform.position;
            temp.y = t;
            paddleObjectA.transform.position = temp;
        }
        if (paddleObjectB.transform.position.y > t)
        {
            UnityEngine.Vector3 temp;

            temp = paddleObjectB.transform.position;
            temp.y = t;
            paddleObjectB.transform.position = temp;
        }	

		t = - 16.75f;
		if (paddleObjectA.transform.position.y < t)
		{
            UnityEngine.Vector3 temp;			
			
			temp = paddleObjectA.transform.position;
			temp.y = t;
			paddleObjectA.transform.position = temp;		  	        
		}
		if (paddleObjectB.transform.position.y < t)
		{
            UnityEngine.Vector3 temp;			
			
			temp = paddleObjectB.transform.position;
			temp.y = t;
			paddleObjectB.transform.position = temp;		  	        
		}

        // A ball leaving the 25-unit square is replaced by NewBall without any score.
        if ((transform.position.x < -25.0f) || (transform.position.x > 25.0f) ||
            (transform.position.y < -25.0f) || (transform.position.y > 25.0f))
        {
            NewBall();
        }
    }
    
    public virtual void FixedUpdate()
    {
        // Outside intro, the level rules below run in every state, but the ball only moves in
        // game.
        if (statusGame == "intro") return;

        float factorMovement = 1.0f;

        if (transform.position.x < 0)
            factorMovement = speedFactorWhite;

        // With ballInvisible set, the ball turns black left of x -7 and white elsewhere.
        if (ballInvisible)
            if (transform.position.x < -7)            
                renderer.material.color = new UnityEngine.Color(0,0,0);
            else            
                renderer.material.color = new UnityEngine.Color(1,1,1);
        else
        renderer.material.color = new UnityEngine.Color(1,1,1);
        
        // In the right half on level 4, each physics step pushes direction.x 0.004 toward the left
        // and adds 0.015 to the left-side speed factor; NewBall restores both.
        if (level == 4)
            if (transform.position.x > 0)
        {
            direction.x = direction.x - 0.004f;
            speedFactorWhite += 0.015f;
        }
        
        // Each physics step shifts paddleB by a random amount within ±0.7 on level 6; Update's
        // clamp bounds the result.
        if ((level == 6) && (paddleObjectB))
        {               
            float y = paddleObjectB.transform.position.y + UnityEngine.Random.Range(-0.7f, 0.7f);
            
            UnityEngine.Vector3 temp;
            temp = paddleObjectB.transform.position;
            temp.y = y;
            paddleObjectB.transform.position = temp;
        }

        // Near either goal the ball slows: with direction.x -0.2 and factor 1, a step at the left
        // edge moves -0.02, and at the right edge 0.14 for direction.x 0.2.
        if ((transform.position.x < -16.2f) || (transform.position.x > 16.2f))            
            slowMotion = true;        
        else
            slowMotion = false;

        float factorSlow = 1.0f;        
        if (slowMotion)
            if (transform.position.x < 0)
                factorSlow = 0.1f;
            else
                factorSlow = 0.7f;
        
        if (statusGame == "game")
        {
            // Each step adds direction scaled by the side factor and the slow-motion factor, x
            // first, then y.
            float x = transform.position.x + direction.x * factorMovement * factorSlow;
            UnityEngine.Vector3 temp;
            temp = transform.position;
            temp.x = x;
            transform.position = temp;

            float y = transform.position.y + direction.y * factorMovement * factorSlow;
            temp = transform.position;
            temp.y = y;
            transform.position = temp;
        }
    }

    /// <summary>
    /// Looks the object up by name on each call; a missing object plays nothing, and a sound
    /// already playing is not restarted.
    /// </summary>
    public virtual void PlaySoundObject(string soundname)
    {
        UnityEngine.GameObject sound;
        sound = UnityEngine.GameObject.Find(soundname);
        if (sound)
        if (!sound.audio.isPlaying) sound.audio.Play();
    }
    
    public virtual void PlayBounceSound()
    {
        PlaySoundObject("soundWall");
    }


    /// <summary>
    /// The collider's name selects the effect; paddle hits flip x before doPaddleReflect adjusts y,
    /// and wall hits flip y.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.name == "dieBlack")
            BallDied(0);

        if (other.gameObject.name == "dieWhite")
            BallDied(1);

        if (other.gameObject.name == "paddleA")
        {
            direction.x = direction.x * -1;
            doPaddleReflect(1);
        }

        if (other.gameObject.name == "paddleB")
        {
            direction.x = direction.x * -1;
            doPaddleReflect(0);
        }

        if (other.gameObject.name == "wall")
        {
            direction.y = direction.y * -1;
            PlayBounceSound();
        }
    }
    
    /// <summary>
    /// whiteFlag 1 means paddleA. An offset beyond 30% of paddle height adds 0.2 to y away from
    /// zero for either offset sign; with height 3 and offset 1.2 (over 0.9), y 0.1 becomes 0.3 and
    /// -0.1 becomes -0.3. Smaller offsets leave y unchanged.
    /// </summary>
    public virtual void doPaddleReflect(int whiteFlag)
    {
        float posDif = 0.0f;
        
        if (whiteFlag == 1)
        {
            posDif = paddleObjectA.transform.position.y - transform.position.y;
            PlaySoundObject("soundPad");
        }
        else 
        {
            posDif = paddleObjectB.transform.position.y - transform.position.y;
            PlaySoundObject("soundPadBlack");
        }

        float paddleHeight = paddleObjectA.transform.localScale.y;
        if (whiteFlag == 0)
            paddleHeight = paddleObjectB.transform.localScale.y;
        
        float posDifAbs = UnityEngine.Mathf.Abs(posDif);
        float steepening = 0.2f;

        if (posDifAbs > paddleHeight * 0.3f)
        {
            if (posDif < 0)
            {
                if (direction.y < 0)
                    direction.y = direction.y - steepening;
                else
                    direction.y = direction.y + steepening;
            }

            if (posDif > 0)
            {
                if (direction.y < 0)
                    direction.y = direction.y - steepening;
                else
                    direction.y = direction.y + steepening;
            }
        }
    }
}

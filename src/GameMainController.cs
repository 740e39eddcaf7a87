/*
 * Runs one round of the tap game each frame. It reads the arm's OkanAttackFlag and the egg's
 * TamagoGuardFlag, turns taps into a short guard window, and resolves each attack once as either a
 * hit or a guard. Guards raise guardCount and OkanHate, and random rolls against OkanHate move
 * okanState through the attacker's phases, each with its own attack timing. Every hit goes through
 * damegeCountUp: the fourth one saves the score, slows time and starts a half-second timer, after
 * which Update takes a screenshot and loads the result scene. ReturnTitleScreen and
 * RetryGameScreen are public entry points that reset Time.timeScale before leaving.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMainController : MonoBehaviour {

    /// <summary>
    /// Scene objects looked up by hierarchy path in Start; the public GameObjects in this class
    /// must be assigned in the Inspector because Start and Update use them directly.
    /// </summary>
    private GameObject goButtonFrypanPush;
    private GameObject goTamago;
    private GameObject goTamagoNormal;
    private GameObject goTamagoMiddle;
    private GameObject goOkan;
    private GameObject goOkanUde;
    private GameObject goKara;
    private GameObject goTamagoAll;
    private GameObject goTamagoBig;
    private GameObject goEffectTamagoGuard;
    /// <summary>
    /// Attacker faces, switched by OkanHate bands in phase 0 and by setOkanHyperChangeEtc; Start
    /// shows only the first.
    /// </summary>
    public GameObject goOkanKao;
    public GameObject goOkanKao2;
    public GameObject goOkanKao3;
    private GameObject goScoreText;
    private GameObject goMusuko;
    /// <summary>
    /// Image of the manual overlay; Start gives it one of the two manual sprites, alternating each
    /// round.
    /// </summary>
    public GameObject goGaomeStartImage;

    /// <summary>
    /// Guards made this round; shown in ScoreText and saved as the score at the end. In balance
    /// mode 1 its value mod 100 drives the scripted phase changes.
    /// </summary>
    public int guardCount;

    /// <summary>
    /// Seconds of scaled time since play began; only balance mode 1 compares it with prevAttackTime
    /// to space attacks.
    /// </summary>
    private double gameTimer;
    /// <summary>
    /// Hits taken; four end the round, and each new value is sent to the shell animator as
    /// KaraHibiState.
    /// </summary>
    private int damegeCount;
    /// <summary>
    /// Latch that lets each attack resolve once: it is set on every frame the arm is not attacking
    /// and cleared on the first frame it is.
    /// </summary>
    private bool attackOnceFlag;
    /// <summary>
    /// Taps since the last resolved attack; three or more while the guard window is open cost a
    /// hit.
    /// </summary>
    private int guardSelfDamege;
    /// <summary>
    /// Frames of guard window left after a tap; a tap sets 4, and the egg counts as guarded while
    /// the value is above zero.
    /// </summary>
    private int guardHojoTimer;
    /// <summary>
    /// In balance mode 1, the gameTimer value of the last attack; adding seconds to it pushes the
    /// next attack later.
    /// </summary>
    private double prevAttackTime;
    /// <summary>
    /// Countdown in seconds to the next attack decision in balance mode 0; it starts at 3, and
    /// phase events add to it.
    /// </summary>
    public double nextAttackTime;

    /// <summary>
    /// Attacker phase: 0 normal, 1 after the first change, 2 after the second change, 3 from the
    /// scripted change in balance mode 1.
    /// </summary>
    private int okanState;

    /// <summary>
    /// 0 selects the random countdown schedule; any other value selects the fixed guardCount script
    /// and attacks spaced by gameTimer.
    /// </summary>
    public int GameBalanceMode;

    /// <summary>
    /// Last arm animator speed and attack delay the scheduler chose.
    /// </summary>
    public float LastUdeSpped;
    public double LastNextTime;
    /// <summary>
    /// Meter that goes up by 1 per guard and by 20 on the shout event and down by 10 per hit. It is
    /// clamped only at the top, to 100, and phase-change rolls compare against it.
    /// </summary>
    public float OkanHate;

    /// <summary>
    /// Guards counted in phase 2 and later; the last attack starts when it reaches exactly 28.
    /// </summary>
    public int OkanSuperSpecialCount;

    /// <summary>
    /// Face band (0, 1 or 2) whose sound last played, so se12 sounds once per band change.
    /// </summary>
    public float OkanKaoState;

    /// <summary>
    /// Frame countdown set to 8 on a phase change; on the frame it reaches 1, faces 2 and 3 are
    /// hidden.
    /// </summary>
    public int OkanKaoOffHyperChangeTimer;

    /// <summary>
    /// Screen size and pointer position in a game space scaled so the screen height is 1138 units,
    /// with Y measured down from the top.
    /// </summary>
    public float GameMousePosX;
    public float GameMousePosY;
    public float GameScreenWidth;
    public float GameScreenHeight;
    /// <summary>
    /// Set when the last attack is staged; the next scheduling step launches a charged attack and
    /// clears it. While it is set, tap spam costs nothing.
    /// </summary>
    private bool lastAttackFlag;
    private bool lastAttackD;
    /// <summary>
    /// Set to 1 along with the last attack. While it is at least 1, guards skip the phase logic,
    /// and the first resolution after lastAttackFlag clears returns the attacker to phase 0.
    /// </summary>
    private int lastAttackReturnMotion;
    /// <summary>
    /// Set on entering phase 2 so that phase's first scheduled attack is the charged opening
    /// attack.
    /// </summary>
    private bool firstAttackFlag;

    /// <summary>
    /// Manual overlay shown at start; while it is active, Update handles nothing but the overlay.
    /// </summary>
    public GameObject goGameStartCanvas;

    /// <summary>
    /// Delay before the game-end screenshot, counted in scaled time while captureFlag is set.
    /// </summary>
    private float captureTimer;
    private bool captureFlag;

    // Use this for initialization
    void Start () {

        // GameObject.Find needs the exact hierarchy path and finds only active objects; if it
        // finds nothing, the first later use of the result throws a NullReferenceException.
        goButtonFrypanPush = GameObject.Find("GameMain/FryPan/ButtonFrypanPush");
        goTamago = GameObject.Find("GameMain/TamagoAll/Tamago");
        goTamagoNormal = GameObject.Find("GameMain/TamagoAll/Tamago/TamagoNormal");
        goTamagoMiddle = GameObject.Find("GameMain/TamagoAll/Tamago/TamagoMiddle");
        goOkan = GameObject.Find("GameMain/Okan");
        goOkanUde = GameObject.Find("GameMain/Okan/OkanUdeAnimeONOFF/OkanUdeAnime");
        goKara = GameObject.Find("GameMain/TamagoAll/Kara");
        goTamagoAll = GameObject.Find("GameMain/TamagoAll");
        // Transform.Find searches children of the egg, inactive ones included, so these two
        // objects are found even while hidden.
        goTamagoBig = goTamago.transform.Find("TamagoBig").gameObject;
        goEffectTamagoGuard = goTamago.transform.Find("EffectTamagoGuard").gameObject;
        goOkanKao.SetActive(true);
        goOkanKao2.SetActive(false);
        goOkanKao3.SetActive(false);
        goScoreText = GameObject.Find("Canvas/ScoreText");
        goMusuko = GameObject.Find("GameMain/Okan/SuperOkan/MusukoSakebi");

        // Round state starts clean here because RetryGameScreen reloads the scene, which runs
        // Start again.
        damegeCount = 0;
        gameTimer = 0.0;
        attackOnceFlag = false;
        prevAttackTime = 0.0;
        guardCount = 0;
        okanState = 0;
        guardSelfDamege = 0;

        // In balance mode 0 the first attack decision comes 3 seconds in.
        nextAttackTime = 3.0;

        GameBalanceMode = 0;

        // Random.Range with ints excludes the upper bound, so one of the first five egg sprites is
        // picked; tamagoNormalSprite needs at least five entries.
        int normalSpriteIndex = Random.Range(0, 5); // 0-4
        GameBalanceMode = 0;
        goTamagoNormal.GetComponent<SpriteRenderer>().sprite = goTamagoNormal.GetComponent<TamagoNormalScript>().tamagoNormalSprite[normalSpriteIndex];

        // Ads stay hidden during play; the pause screen in ButtonStop shows the rectangle ad.
        AdMobManager.Instance.hideBannerAndRectangle();

        // ManualCount alternates between 0 and 1 each round: 0 shows GameManualImage and 1 shows
        // GameManualImage02. XOR with 1 flips the value before it is saved, so a stored 0 shows
        // the first image and saves 1.
        int manualCount = PlayerPrefs.GetInt("ManualCount", 0);
        if (manualCount == 0)
        {
            goGaomeStartImage.GetComponent<Image>().sprite = BelraLor_GSystem.createResourceSprite("GameManualImage", 1);
        }
        else
        {
            goGaomeStartImage.GetComponent<Image>().sprite = BelraLor_GSystem.createResourceSprite("GameManualImage02", 1);
        }
        // Resizes the Image to the loaded sprite's pixel size.
        goGaomeStartImage.GetComponent<Image>().SetNativeSize();
        manualCount ^= 1;
        PlayerPrefs.SetInt("ManualCount", manualCount);


        playGameBGM(0);

        captureFlag = false;


    }

    // Update is called once per frame
    void Update () {
        // After the round ends, only the screenshot countdown runs. deltaTime is scaled and the
        // end sets timeScale to 0.6, so the 0.5 delay lasts about 0.83 real seconds.
        if(captureFlag){
            captureTimer -= Time.deltaTime;
            if(captureTimer <= 0.0f){
                // The flag is cleared before the capture, so the screenshot and the scene change
                // happen once.
                captureFlag = false;
                string filename = "tamagolastss.png";
                Application.CaptureScreenshot(filename);
                Debug.Log("SS filePath:" + Application.persistentDataPath + "/" + filename);

                SceneChangeManager.Instance.changeScene("Scene/game_result", 1.5f, Color.white);
            }
            return;
        }


        // No game logic runs while a scene fade is in progress.
        if (SceneChangeManager.Instance.isFade()){
            return;
        }



        // While the manual overlay is up, the first tap sets its animator's On to 1. Once its
        // Canvas component has been disabled, the object is deactivated and play begins on the
        // next frame.
        if(goGameStartCanvas.activeSelf){
            
            if(Input.GetMouseButtonDown(0)){
                if(goGameStartCanvas.GetComponent<Animator>().GetInteger("On") == 0){
                    goGameStartCanvas.GetComponent<Animator>().SetInteger("On", 1);
                }
            }
            if(!goGameStartCanvas.GetComponent<Canvas>().enabled){
                goGameStartCanvas.SetActive(false);
            }
            return;
            
        }

        // Example: on a 1080 by 2276 screen the ratio is 0.5, which gives a 540 by 1138 game
        // space.
        float screenRatio = 1138.0f / Screen.height;
        GameScreenWidth = Screen.width * screenRatio;
        GameScreenHeight = Screen.height * screenRatio;
        GameMousePosX = Input.mousePosition.x * screenRatio;
        // Input.mousePosition counts Y up from the bottom, so the value is flipped to count down
        // from the top.
        GameMousePosY = GameScreenHeight - Input.mousePosition.y * screenRatio;

        // A paused round stops here, after the coordinates above have been refreshed.
        if (Time.timeScale == 0.0f)
        {
            return;
        }

        gameTimer += Time.deltaTime;

        if (gameTimer < 0.0)
        {
            gameTimer = 0.0;
        }


        // An attack is resolved on the frames when OkanAttackFlag is true, once per attack through
        // attackOnceFlag.
        bool okanAttack = goOkanUde.GetComponent<OkanUdeScript>().OkanAttackFlag;
        bool tamagoGuardFlag = goTamago.GetComponent<TamagoScript>().TamagoGuardFlag;

        // The arm script uses this value to pick its impact sound: se06 in phase 0 and se07
        // otherwise.
        goOkanUde.GetComponent<OkanUdeScript>().OkanAttackMode = okanState;

        // Taps in the top 150 game units do nothing here.
        if (GameMousePosY <= 150.0f)
        {
            
        }
        else
        {

            // A tap plays the pan and egg animations, shows a random fun face, counts toward the
            // spam limit and opens a four-frame guard window.
            if (Input.GetMouseButtonDown(0))
            {
                goButtonFrypanPush.GetComponent<Animator>().SetTrigger("TapNowFryPanTrigger");
                goTamago.GetComponent<Animator>().SetTrigger("TapNowTamagoTrigger");
                goTamago.GetComponent<Animator>().SetTrigger("TapReleaseTamagoTrigger");
                List<Sprite> tamagoFunSprite = goTamagoBig.GetComponent<TamagoBigScript>().tamagoFunSprite;
                // tamagoFunSprite must hold at least one sprite for this index to be valid.
                int funSpriteIndex = UnityEngine.Random.Range(0, tamagoFunSprite.Count);
                goTamagoBig.GetComponent<SpriteRenderer>().sprite = tamagoFunSprite[funSpriteIndex];

                guardSelfDamege++;
                guardHojoTimer = 4;
            }
        }

        // The window is counted in frames, not seconds: the tap frame plus three more, about 0.067
        // s at 60 fps.
        if (guardHojoTimer > 0)
        {
            guardHojoTimer--;
            tamagoGuardFlag = true;
        }

        // Counts down each frame and rests at 0; from 8 it reaches 1 seven frames later, which is
        // when faces 2 and 3 are hidden.
        OkanKaoOffHyperChangeTimer--;
        if(OkanKaoOffHyperChangeTimer <= 0)
        {
            OkanKaoOffHyperChangeTimer = 0;
        }
        if (OkanKaoOffHyperChangeTimer == 1)
        {
            OkanKaoOffHyperChangeTimer = 0;
            goOkanKao2.SetActive(false);
            goOkanKao3.SetActive(false);
        }

        // Snapshot taken so the face bands below change only when this resolution changed
        // OkanHate.
        var prevHate = OkanHate;

        if (okanAttack && !isGameEnd())
        {
            // Runs only on the first attacking frame. The spam counter resets, and the egg shakes
            // whether it was guarded or not.
            if (attackOnceFlag)
            {
                attackOnceFlag = false;
                guardSelfDamege = 0;
                goTamagoAll.GetComponent<Animator>().SetTrigger("TamagoAllSindouTrigger");

                // Unguarded attack: one hit, a reddish shell tint until the attack ends, and
                // OkanHate down by 10.
                if (!tamagoGuardFlag)
                {
                    damegeCountUp();
                    goKara.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.8f, 0.8f);
                    OkanHate -= 10.0f;
                }
                else
                {
                    // Guard: the score goes up and OkanHate rises by 1, or by 100 more when
                    // lastAttackD is set, capped at 100.
                    guardCount++;
                    OkanHate += 1.0f;
                    if(lastAttackD){
                        OkanHate += 100.0f;
                    }
                    if(OkanHate >= 100.0f){
                        OkanHate = 100.0f;
                    }

                    // The displayed score stops at GameDataManager.DEF_SCORE_MAX while guardCount
                    // keeps counting.
                    if (guardCount >= GameDataManager.DEF_SCORE_MAX)
                    {
                        goScoreText.GetComponent<Text>().text = GameDataManager.DEF_SCORE_MAX + "";
                    }
                    else
                    {
                        goScoreText.GetComponent<Text>().text = guardCount + "";
                    }
                    goTamago.GetComponent<AudioSource>().Play();
                    goEffectTamagoGuard.SetActive(true);

                    // While the return from the last attack is pending, guards change no phase.
                    if(lastAttackReturnMotion >= 1){

                    }else{
                        switch(GameBalanceMode){
                            case 0:
                            
                            // Roll 0-99. In phase 0 a roll below OkanHate changes phase, so with
                            // OkanHate at 30 the chance is 30 percent. The change fills OkanHate,
                            // sets arm speed 3 and delays both attack clocks by 3 seconds.
                            int okanSuperRnd = UnityEngine.Random.Range(0, 100);

                            if (okanState == 0)
                            {
                                bool playSENo = false;
                                if (okanSuperRnd < OkanHate)
                                {
                                    goOkan.GetComponent<Animator>().SetTrigger("OkanSuperChangeTrigger");
                                    goOkanUde.GetComponent<Animator>().speed = 3.0f;
                                    prevAttackTime = prevAttackTime + 3.0;
                                    nextAttackTime = nextAttackTime + 3.0;
                                    okanState = 1;
                                    OkanHate = 100.0f;
                                    setOkanHyperChangeEtc();
                                }
                                else
                                {
                                    // Otherwise, 10 percent of guards trigger the shout: OkanHate
                                    // rises by 20 (capped at 100), attacks are delayed 2 seconds
                                    // and se11 plays. playSENo stops se12 from playing over it.
                                    int bakuhatukaizaS = UnityEngine.Random.Range(0, 100);
                                    if(bakuhatukaizaS < 10){
                                        goMusuko.GetComponent<Animator>().SetTrigger("MusukoSakebiTrigger");
                                        OkanHate += 20.0f;
                                        if (OkanHate >= 100.0f)
                                        {
                                            OkanHate = 100.0f;
                                        }
                                        prevAttackTime = prevAttackTime + 2.0;
                                        nextAttackTime = nextAttackTime + 2.0;
                                        BelraLor_Audio.Instance.PlaySE("se11");
                                        playSENo = true;
                                    }
                                }


                                // When OkanHate changed in phase 0, the face follows its band:
                                // below 10 face 1, below 40 face 2, below 99 face 3, and at 99 or
                                // more the current face stays. se12 plays on entering band 1 or 2.
                                // If the shout suppressed it, OkanKaoState is not updated, so the
                                // next change within that band plays it. Example: OkanHate 39
                                // guarded up to 40 shows face 3 and plays se12.
                                if(okanState == 0){
                                    if(prevHate != OkanHate){
                                        if(OkanHate < 10.0f){
                                            goOkanKao.SetActive(true);
                                            goOkanKao2.SetActive(false);
                                            goOkanKao3.SetActive(false);
                                            OkanKaoState = 0f;

                                        }else if(OkanHate < 40.0f){
                                            goOkanKao2.SetActive(true);
                                            goOkanKao.SetActive(false);
                                            goOkanKao3.SetActive(false);
                                            if(OkanKaoState != 1.0f){
                                                if(!playSENo){
                                                    BelraLor_Audio.Instance.PlaySE("se12");
                                                    OkanKaoState = 1f;
                                                }
                                            }
                                        }else if(OkanHate < 99.0f){
                                            goOkanKao3.SetActive(true);
                                            goOkanKao.SetActive(false);
                                            goOkanKao2.SetActive(false);
                                            if(OkanKaoState != 2.0f){
                                                if(!playSENo){
                                                    BelraLor_Audio.Instance.PlaySE("se12");
                                                    OkanKaoState = 2f;
                                                }
                                            }
                                        }
                                    }
                                }


                            }
                            else if(okanState == 1)
                            {
                                // In phase 1, a roll above OkanHate starts the last attack.
                                // OkanHate is 100 on entering, so no roll of 0-99 succeeds until
                                // hits lower it; at 81, rolls 82-99 (18 percent) succeed.
                                // Otherwise 5 percent of guards enter phase 2.
                                int lastAttackRnd = UnityEngine.Random.Range(0, 100);
                                if (lastAttackD)
                                {
                                    lastAttackRnd = 100;
                                }
                                if (lastAttackRnd > OkanHate || lastAttackFlag)
                                {
                                    setOkanLastCutIn();
                                }
                                else
                                {
                                    int okanSuper2Rnd = UnityEngine.Random.Range(0, 100);
                                    if (okanSuper2Rnd < 5)
                                    {
                                        goOkan.GetComponent<Animator>().SetTrigger("OkanSuperChangeSecondTrigger");
                                        prevAttackTime = prevAttackTime + 3.0;
                                        nextAttackTime = nextAttackTime + 3.0;
                                        okanState = 2;
                                        OkanSuperSpecialCount = 0;
                                        firstAttackFlag = true;
                                    }
                                }
                            }else{
                                // Any later phase counts guards and starts the last attack on
                                // exactly the 28th.
                                OkanSuperSpecialCount++;
                                if(OkanSuperSpecialCount == 28){
                                    setOkanLastCutIn();
                                }

                            }

                                break;


                            case 1:

                                // Balance mode 1 follows guardCount mod 100: at 3 it shows face 2
                                // and sets arm speed 1.5, at 13 it changes to phase 3 with arm
                                // speed 3, and at 99 it starts the last attack. The cycle repeats
                                // at 103, 113, 199 and so on.
                                if(guardCount % 100 == 3){
                                    goOkanKao.GetComponent<SpriteRenderer>().enabled = false;
                                    goOkanKao2.GetComponent<SpriteRenderer>().enabled = true;
                                    goOkanKao3.GetComponent<SpriteRenderer>().enabled = false;
                                    goOkanKao.SetActive(false);
                                    goOkanKao2.SetActive(true);
                                    goOkanKao3.SetActive(false);

                                    goOkanUde.GetComponent<Animator>().speed = 1.5f;
                                    prevAttackTime += 1.0;
                                }

                                if(guardCount % 100 == 13){
                                    goOkan.GetComponent<Animator>().SetTrigger("OkanSuperChangeTrigger");
                                    goOkanUde.GetComponent<Animator>().speed = 3.0f;
                                    prevAttackTime = prevAttackTime + 5.0;
                                    okanState = 3;
                                    BelraLor_Audio.Instance.PlaySE("se12");
                                    setOkanHyperChangeEtc();

                                }

                                if(guardCount % 100 == 99){
                                    goOkanUde.GetComponent<Animator>().speed = 1.0f;
                                    setOkanLastCutIn();
                                }

                                break;
                        }


                    }
                }

                // setOkanLastCutIn sets lastAttackFlag in the same resolution, so this branch
                // waits until the scheduler has launched the charged attack and cleared the flag.
                // That attack's resolution then restores phase 0, OkanHate 0, the normal BGM and a
                // 4-second delay. Balance mode 1 keeps the arm at speed 3.
                if (isGameEnd())
                {
                    
                }
                else if (!lastAttackFlag && lastAttackReturnMotion >= 1)
                {
                    goOkan.GetComponent<Animator>().SetTrigger("OkanSuperChangeReverseTrigger");
                    prevAttackTime = prevAttackTime + 4.0;
                    nextAttackTime = nextAttackTime + 4.0;
                    okanState = 0;
                    OkanHate = 0.0f;
                    lastAttackReturnMotion = 0;
                    playGameBGM(0);
                    if(GameBalanceMode != 0){
                        goOkanUde.GetComponent<Animator>().speed = 3.0f;

                    }

                }
                Debug.Log("Attack!! : guard[" + tamagoGuardFlag + "]");
            }

        }
        else
        {
            // Between attacks: rearm the latch, clear the hit tint and hide the guard effect.
            attackOnceFlag = true;
            goKara.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);
            goEffectTamagoGuard.SetActive(false);
        }

        // Spam penalty: when the guard window is open with three or more taps since the last
        // resolved attack, the egg takes a hit and the window closes, so three quick taps between
        // attacks cost one hit. The penalty is waived while the last attack is pending.
        if(lastAttackFlag){
            guardSelfDamege = 0;
        }else if (tamagoGuardFlag && guardSelfDamege >= 3)
        {
            guardSelfDamege = 0;
            damegeCountUp();
            guardHojoTimer = 0;
        }

        if (isGameEnd())
        {
            
        }
        else if(GameBalanceMode == 0){

            // Balance mode 0: when the countdown passes zero, phases 0 and 1 pick a weighted
            // random attack and later phases a rapid one. Each branch sets the next countdown.
            nextAttackTime -= Time.deltaTime;
            if (nextAttackTime < 0.0)
            {
                if(okanState == 0 || okanState == 1)
                {
                    // A pending last attack is always a charged attack at speed 1, with 5 seconds
                    // before the next decision.
                    if(lastAttackFlag)
                    {
                        goOkanUde.GetComponent<Animator>().speed = 1.0f;
                        goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTameTrigger");
                        nextAttackTime = 5.0;
                        lastAttackFlag = false;
                    }
                    else
                    {
                        // 殴打パターン
                        int attackRnd = UnityEngine.Random.Range(0, 100);
                        int attackWeight;
                        float nextTime;
                        float randomTime = UnityEngine.Random.Range(0.2f, 1.0f);
                        nextTime = 0.0f;

                        // An okanRate of 0.5 in phase 1 doubles arm speed, adds weight to both
                        // attacks and halves the next delay.
                        float okanRate = 1.0f;
                        if(okanState == 0){
                            okanRate = 1.0f;
                        }else{
                            okanRate = 0.5f;
                        }

                        float[] okanNextTime = new float[2] { 1.0f, 0.6666f };
                        int[] okanAttackRate = new int[2] { 21, 17 };
                        float[] okanAttackSpeed = new float[2] { 1.0f, 1.5f };

                        // Weighted pick: each entry's weight is its rate plus 16/okanRate,
                        // subtracted from the 0-99 roll until the roll drops below zero. In phase
                        // 0 the weights are 37 and 33: rolls 0-36 give a 1.0 s base delay, 37-69
                        // give 0.6666 s, and 70-99 give no attack and 0.2 s. randomTime adds
                        // 0.2-1.0 s to each. In phase 1 the weights 53 and 49 sum past 100, so an
                        // attack always happens.
                        int i = 0;
                        for (; i < okanAttackRate.Length; i++)
                        {
                            attackWeight = okanAttackRate[i] + (int)(16.0f / okanRate);
                            nextTime = okanNextTime[i] + randomTime;
                            attackRnd -= attackWeight;
                            if (attackRnd < 0)
                            {
                                goOkanUde.GetComponent<Animator>().speed = 1.0f / okanRate;
                                goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTrigger");
                                goOkanUde.GetComponent<Animator>().speed = 1.0f / okanRate;
                                goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTrigger");
                                nextAttackTime = nextTime;
                                break;
                            }
                        }
                        if (i >= okanAttackRate.Length)
                        {
                            nextAttackTime = 0.2f + randomTime;
                        }

                        // Example: in phase 1 a delay of 1.0 + 0.5 = 1.5 s becomes 0.75 s.
                        nextAttackTime *= okanRate;
                    }
                }
                else
                {
                    // Phase 2 and later start with the charged first attack and a 2-second wait,
                    // then run any pending last attack, then the rapid pattern.
                    if(firstAttackFlag){
                        goOkanUde.GetComponent<Animator>().speed = 1.0f;
                        goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackFirstTameTrigger");
                        nextAttackTime = 2.0;
                        firstAttackFlag = false;

                    }else if(lastAttackFlag){
                        goOkanUde.GetComponent<Animator>().speed = 1.0f;
                        goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTameTrigger");
                        nextAttackTime = 5.0;
                        lastAttackFlag = false;

                    }else{
                        // 小刻みパターン
                        double nextModeTime = 0.3;
                        float nextModeSpeed = 4.0f;

                        // The values pass clamps of at least 0.3 s and at most 3; in phase 2 that
                        // gives an attack every 0.3 s at arm speed 2 + 3 = 5.
                        if(okanState == 1){
                            nextModeTime = 0.6;
                            nextModeSpeed = 1.0f;
                        }

                        if(okanState == 2){
                            nextModeTime = 0.3;
                            nextModeSpeed = 4.0f;
                        }

                        if(nextModeTime <= 0.3){
                            nextModeTime = 0.3;
                        }
                        if(nextModeSpeed >= 3.0f){
                            nextModeSpeed = 3.0f;
                        }

                        goOkanUde.GetComponent<Animator>().speed = 2.0f + nextModeSpeed;
                        goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackSlowTrigger");
                        nextAttackTime = nextModeTime;
                    }

                }

                // Recorded after every scheduling decision.
                LastUdeSpped = goOkanUde.GetComponent<Animator>().speed;
                LastNextTime = nextAttackTime;
            }
        }else{
            // Balance mode 1 spaces attacks by gameTimer instead of the countdown, and launches a
            // pending last attack at once as a charged attack.
            if(lastAttackFlag)
            {
                goOkanUde.GetComponent<Animator>().speed = 1.0f;
                goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTameTrigger");
                nextAttackTime = 5.0;
                lastAttackFlag = false;
            }else{

                // Phase 0 attacks every 1.5 s and phase 2 every 1.0 s; seconds that phase events
                // add to prevAttackTime delay these attacks.
                if (okanState == 0){
                    if (gameTimer - prevAttackTime >= 1.5)
                    {
                        prevAttackTime = gameTimer;
                        goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTrigger");
                    }

                }else if(okanState == 2){

                    if (gameTimer - prevAttackTime >= 1.0)
                    {
                        prevAttackTime = gameTimer;
                        goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTrigger");
                    }


                }else{
                    // 第三形態
                    double judgeNextTime = 0.6 - (guardCount / 20.0);
                    // The delay shrinks by 0.05 s per guard to a floor of 0.3 s. The arm speed is
                    // 3 plus (guardCount + 3) / 5, with that addition capped at 3. Phase 3 begins
                    // at guardCount 13: 0.6 - 0.65 is floored to 0.3 s, and 16 / 5 = 3.2 is capped
                    // to 3, giving speed 6.
                    if(judgeNextTime <= 0.3){
                        judgeNextTime = 0.3;
                    }
                    float nextSpeed = ((guardCount - 5 + 3 + 5) / 5.0f);
                    if(nextSpeed >= 3.0f){
                        nextSpeed = 3.0f;
                    }

                    if (gameTimer - prevAttackTime >= judgeNextTime)
                    {
                        goOkanUde.GetComponent<Animator>().speed = 3.0f + nextSpeed;
                        prevAttackTime = gameTimer;
                        goOkanUde.GetComponent<Animator>().SetTrigger("OkanAttackTrigger");
                    }
                    LastNextTime = judgeNextTime;
                }

                LastUdeSpped = goOkanUde.GetComponent<Animator>().speed;

            }
        }
    }

    /// <summary>
    /// Stages the last attack: body animation at speed 1 and both attack clocks moved 2 s later.
    /// lastAttackFlag makes the next scheduling step launch the charged attack, and
    /// lastAttackReturnMotion makes the resolution after that return to phase 0.
    /// </summary>
    void setOkanLastCutIn(){

        lastAttackFlag =  true;
        goOkan.GetComponent<Animator>().SetTrigger("OkanSuperLastAttackSecondTrigger");
        goOkan.GetComponent<Animator>().speed = 1.0f;
        prevAttackTime += 2.0;
        nextAttackTime += 2.0;
        lastAttackReturnMotion = 1;

    }

    /// <summary>
    /// Phase-change extras: BGM type 1, face 3 shown, and the 8-frame timer after which Update
    /// hides faces 2 and 3 again.
    /// </summary>
    void setOkanHyperChangeEtc(){

        playGameBGM(1);
        goOkanKao3.SetActive(true);
        goOkanKao2.SetActive(false);
        OkanKaoOffHyperChangeTimer = 8;


    }

    /// <summary>
    /// Records one hit. The fourth hit ends the round: it saves guardCount as the score, plays the
    /// end animations, slows the game to 0.6 and arms the screenshot. Earlier hits only play se08.
    /// In every case the new count goes to the shell animator.
    /// </summary>
    void damegeCountUp()
    {
        damegeCount++;
        // With lastAttackD set, the count restarts at 0, so that hit never ends the round.
        if(lastAttackD){
            damegeCount = 0;
        }

        if (isGameEnd())
        {
            GameDataManager.Instance.SetGameScore(guardCount);
            goOkan.GetComponent<Animator>().SetTrigger("OkanGameEndTrigger");
            goTamagoAll.GetComponent<Animator>().SetTrigger("TamagoAllGameEndTrigger");
            // timeScale 0.6 slows every animator and the capture timer together; on top of that,
            // the egg animator's own speed drops to 0.1.
            goTamago.GetComponent<Animator>().speed = 0.1f;
            Time.timeScale = 0.6f;
            goTamago.GetComponent<Animator>().SetTrigger("TapReleaseTamagoTrigger");
            List<Sprite> tamagoFunSprite = goTamagoBig.GetComponent<TamagoBigScript>().tamagoFunSprite;
            // Index 2 is the fixed end face, so tamagoFunSprite needs at least three sprites.
            goTamagoBig.GetComponent<SpriteRenderer>().sprite = tamagoFunSprite[2];

    // Screenshot

            captureTimer = 0.5f;
            // From the next frame on, Update runs only the capture countdown.
            captureFlag = true;


            BelraLor_Audio.Instance.PlaySE("se14"); // ゲーム終了
            BelraLor_Audio.Instance.StopBGMFadOut(120);
            goOkanKao2.SetActive(false);
            goOkanKao3.SetActive(false);
        }
        else
        {
            BelraLor_Audio.Instance.PlaySE("se08");
        }

        // KaraHibiStateScript reads this integer on every state update to pose the crack
        // animation.
        goKara.GetComponent<Animator>().SetInteger("KaraHibiState", damegeCount);
    }

    /// <summary>
    /// Uses &gt;= so the round stays ended however many hits follow.
    /// </summary>
    bool isGameEnd()
    {
        if (damegeCount >= 4)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Time.timeScale is global and survives scene loads, so the pause value (0) or end value (0.6)
    /// is reset before leaving. Clicks during a fade are ignored.
    /// </summary>
    public void ReturnTitleScreen(){
        if (SceneChangeManager.Instance.isFade()){
            return;
        }
        Time.timeScale = 1.0f;
        SceneChangeManager.Instance.changeScene("game_title", -1);
    }

    /// <summary>
    /// Reloads the game scene so Start runs again for a fresh round, with the same fade check and
    /// timeScale reset.
    /// </summary>
    public void RetryGameScreen(){
        if (SceneChangeManager.Instance.isFade()){
            return;
        }
        Time.timeScale = 1.0f;
        SceneChangeManager.Instance.changeScene("game_main", -1);
    }

    /// <summary>
    /// Type 0 fades in bgm02; any other value fades in bgm04.
    /// </summary>
    void playGameBGM(int type)
    {
        if (type == 0)
        {
            BelraLor_Audio.Instance.PlayBGMFadIn("bgm02", 120);
        }
        else
        {
            BelraLor_Audio.Instance.PlayBGMFadIn("bgm04", 120);
        }


    }
}

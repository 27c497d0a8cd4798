/*
 * Moves and arms the player ship. FixedUpdate reads either the accelerometer, measured against the
 * reading taken at start, or an on-screen touchpad. It turns the reading into a velocity in the
 * y/z plane and clamps the position to a rectangle sized from the boundary's scale. Shooting comes
 * from touches in Update on mobile, otherwise from fireButton. Both paths use the GameController
 * timer for cooldowns and report the gap since the previous shot to GamePlayScore. Each power-up
 * starts a coroutine that switches a flag or value, waits a set time, switches it back and
 * destroys its effect object.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public GameObject touchpadCanvas;
    public Touchpad touchpad;

    //Movement Settins
    public float speedAc;
    /// <summary>
    /// Lerp factor per fixed step: 0.1 moves a tenth of the way toward the new tilt; 1 follows it
    /// at once.
    /// </summary>
    public float smooth;
    public float touchpadSensibility;

    //Player life
    public int hp;

    //Effects from upgrades
    public GameObject effectShield;
    public bool hasShield;
    public float shieldDuration;

    public GameObject flashAttack;
    public float flashAttackDuration;
    public float fireRate;
    /// <summary>
    /// Amount taken off fireRate while flash attack is active.
    /// </summary>
    public float flashAttackRate;

    public GameObject effectParticleEMP;
    public float particleEMPDuration;

    public GameObject effectMagnet;
    public bool hasMagnet;
    public float magnetDuration;

    public GameObject effectInverter;
    public float inverterDuration;

    //Boundaries for player's era
    public Transform boundary;

    //Gameplay setting
    public GameObject shot;
    public Transform shotSpawn;
    /// <summary>
    /// Multiplier on both axes: 1 normally, -1 while the inverter is active.
    /// </summary>
    private int typeCommands;
    //settaggi effetti upgrade
    private float nextFire;
    /// <summary>
    /// Timer value when the current touch began; limits continuous fire to five seconds.
    /// </summary>
    private float timeFirePressed;
    private float timerLastShot;
    /// <summary>
    /// False while waitForShoot runs; blocks touch shooting only.
    /// </summary>
    private bool canShoot;
    //settaggi gestione controlli mobile/touch 
    public GameObject effectWaitShoot;
    private Vector3 dir;
    private Vector3 movement;
    /// <summary>
    /// Reading taken at start; tilt is measured as the difference from it.
    /// </summary>
    private Vector3 initialAcceleration;
    private Vector3 currentAcceleration;
    private float axisH;
    private float axisV;
    //settaggi controller
    private GameController gameController;
    private GamePlayScore gamePlayScore;
    //setting navicella
    private Rigidbody rb;
    /// <summary>
    /// Half-size used to clamp z, taken from the boundary's x scale.
    /// </summary>
    private float boundaryX;
    private float boundaryY;

    // Use this for initialization
    void Start() {
        rb = GetComponent<Rigidbody>();
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<GameController>();
            gamePlayScore = gameControllerObject.GetComponent<GamePlayScore>();
        }
        if (gameController == null) {
            Debug.Log("Cannot find 'GameController' script");
        }
        if (gamePlayScore == null) {
            Debug.Log("Cannot find 'GamePlayScore' script");
        }
        canShoot = true;
        // Set here because the int default of 0 would zero all movement.
        typeCommands = 1;
        timerLastShot = 0;
        //se sto usando mobile disattivo il touch pad virtuale e mi baso sui controlli del cellulare
        if (isMobileInput()) {
            touchpadCanvas.SetActive(false);
            // Treats the way the device is held at start as the neutral pose.
            resetAxes();
        } else {
            //altrimenti attivo il touchpad virtuale
            touchpadCanvas.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update() {
        if (isMobileInput()) {
            fire();
        }
    }

    void FixedUpdate() {
        if (isMobileInput()) {
            var acceleration = Input.acceleration;

            var deltaAcceleration = acceleration - initialAcceleration;
            currentAcceleration = Vector3.Lerp(currentAcceleration, deltaAcceleration, smooth);

            // The signs of the starting z and y choose which accelerometer axes map to vertical
            // and horizontal. With both non-negative, an x change of 0.5 already gives full
            // vertical speed, and a y change of 0.25 full horizontal speed.
            if (initialAcceleration.z >= 0) {
                if (initialAcceleration.y >= 0) {
                    axisV = Mathf.Clamp(-currentAcceleration.x * 2, -1, 1);
                    axisH = Mathf.Clamp(-currentAcceleration.y * 4, -1, 1);
                } else if (initialAcceleration.y < 0) {
                    axisV = Mathf.Clamp(currentAcceleration.x * 2, -1, 1);
                    axisH = Mathf.Clamp(-currentAcceleration.z * 4, -1, 1);
                }
            } else {
                if (initialAcceleration.y >= 0) {
                    axisV = Mathf.Clamp(currentAcceleration.x * 2, -1, 1);
                    axisH = Mathf.Clamp(currentAcceleration.y * 4, -1, 1);
                } else {
                    axisV = Mathf.Clamp(currentAcceleration.x * 2, -1, 1);
                    axisH = Mathf.Clamp(-currentAcceleration.z * 4, -1, 1);
                }
            }


            // axisH drives y and axisV drives z. Velocity is set directly each step, so there is
            // no momentum.
            movement = new Vector3(0, axisH * typeCommands, axisV * typeCommands) * speedAc;
            rb.velocity = movement;

        } else {
            dir.y = touchpad.vertical();
            dir.z = touchpad.horizontal();

            movement = new Vector3(0, dir.y * typeCommands, dir.z * typeCommands) * touchpadSensibility;
            rb.velocity = movement;
        }

        // Example: scale 11 gives limits of -5 to 5.
        boundaryX = (boundary.transform.localScale.x - 1) / 2;
        boundaryY = (boundary.transform.localScale.y - 1) / 2;

        // x is forced to 0 so the ship stays in the y/z plane.
        rb.position = new Vector3(0, Mathf.Clamp(rb.position.y, -boundaryY, boundaryY), Mathf.Clamp(rb.position.z, -boundaryX, boundaryX));
    }

    //metodo che al valore true se il dispositivo usato è mobile
    private bool isMobileInput() {
        // Needs Android or iPhone and a saved input_type equal to the Accelerometer name; with
        // nothing saved, the touchpad is used.
        return (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) && PlayerPrefs.GetString("input_type").Equals(InputType.Accelerometer.ToString());
    }

    //metodo che imposta i valori iniziali degli assi, viene chiamato all'inizio della partita
    private void resetAxes() {
        initialAcceleration = Input.acceleration;
        currentAcceleration = Vector3.zero;
    }

    //metodo legato allo sparo della navicella
    private void fire() {
        bool inputDownFire = false;
        // inputFire holds while any finger is down; inputDownFire only on the frame touch 0 began.
        bool inputFire = Input.touchCount > 0;

        if (Input.touchCount > 0) {
            inputDownFire = Input.GetTouch(0).phase == TouchPhase.Began;
        }
        if (inputDownFire) {
            timeFirePressed = gameController.getTimer();
        }
        if (inputFire && canShoot) {
            float timer = gameController.getTimer();
            float durationFire = timer - timeFirePressed;
            // Holding fires at most once per fireRate for five seconds of timer. After that,
            // waitForShoot blocks shooting for two seconds; since canShoot turns false, only one
            // wait starts.
            if (durationFire <= 5) {
                if (timer > nextFire) {
                    Instantiate(shot, shotSpawn.position, shotSpawn.rotation);

                    nextFire = timer + fireRate;
                    float deltaBetweenFire = timer - timerLastShot;
                    // The gap is truncated, e.g. 3.7 becomes 3; GamePlayScore keeps only the
                    // largest.
                    gamePlayScore.addDeltaBetweenFire((int)deltaBetweenFire);
                    timerLastShot = timer;
                }
            } else {
                StartCoroutine(waitForShoot(effectWaitShoot, 2f));
            }
        }
    }

    //metodo che permette alla navicella di spara premendo il pulsante a schermo
    public void fireButton() {
        // Checks only the cooldown; canShoot and the five-second hold limit do not apply here.
        float timer = gameController.getTimer();
        if (timer > nextFire) {
            Instantiate(shot, shotSpawn.position, shotSpawn.rotation);

            nextFire = timer + fireRate;
            float deltaBetweenFire = timer - timerLastShot;
            gamePlayScore.addDeltaBetweenFire((int)deltaBetweenFire);
            timerLastShot = timer;
        }
    }

    //metodo che setta il tempo di attesa tra uno sparo e l'altro
    IEnumerator waitForShoot(GameObject effect, float duration) {
        canShoot = false;
        // The effect becomes a child of the ship, keeping its local placement.
        GameObject gameObj = Instantiate(effect, gameObject.transform, false);
        yield return new WaitForSeconds(duration);
        canShoot = true;
        // Restarting the hold time gives a finger still held a fresh five seconds.
        timeFirePressed = gameController.getTimer();
        Destroy(gameObj);
    }

    //metodo che indica quando la navicella ha preso danno
    public void TakeDamage(int amount) {
        hp -= amount;
    }

    //metodo che viene chiamato prima della chiamata del metodo onDestroy del player, viene usato per settarte gli ultimi valori
    public void beforeOnDestroy() {
        // Counts the gap from the last shot to destruction; with no shot fired, timerLastShot is
        // 0, so the whole timer counts.
        float deltaBetweenFire = gameController.getTimer() - timerLastShot;
        gamePlayScore.addDeltaBetweenFire((int)deltaBetweenFire);
    }

    //metodi chiamati dagli oggetti power ups
    public void activateDefensiveShield() {
        GameObject gameObj = Instantiate(effectShield, gameObject.transform, false);
        // Each call spawns its own effect object and its own timer.
        StartCoroutine(DefensiveShield(gameObj));
    }

    IEnumerator DefensiveShield(GameObject gameObject) {
        hasShield = true;
        yield return new WaitForSeconds(shieldDuration);
        hasShield = false;
        Destroy(gameObject);
    }

    public void activateFlashAttack() {
        GameObject gameObj = Instantiate(flashAttack, gameObject.transform, false);
        StartCoroutine(FlashAttack(gameObj));
    }

    IEnumerator FlashAttack(GameObject gameObject) {
        // Example: fireRate 0.5 and flashAttackRate 0.2 give 0.3 until the duration ends, then 0.5
        // again.
        fireRate -= flashAttackRate;
        yield return new WaitForSeconds(flashAttackDuration);
        fireRate += flashAttackRate;
        Destroy(gameObject);
    }

    public void activateMagnet() {
        GameObject gameObj = Instantiate(effectMagnet, gameObject.transform, false);
        StartCoroutine(magnet(gameObj));
    }

    IEnumerator magnet(GameObject gameObject) {
        hasMagnet = true;
        yield return new WaitForSeconds(magnetDuration);
        hasMagnet = false;
        Destroy(gameObject);
    }

    public void activateParticleEMP() {
        // Reuses the shooting pause, so touch fire stops for particleEMPDuration while the effect
        // shows.
        StartCoroutine(waitForShoot(effectParticleEMP, particleEMPDuration));
    }

    public void activateInverseCommands() {
        GameObject gameObj = Instantiate(effectInverter, gameObject.transform, false);
        StartCoroutine(inverseCommands(gameObj));
    }

    IEnumerator inverseCommands(GameObject gameObject) {
        // -1 mirrors both movement axes, for accelerometer and touchpad alike.
        typeCommands = -1;
        yield return new WaitForSeconds(inverterDuration);
        typeCommands = 1;
        Destroy(gameObject);
    }
}

/*
 * Drives the player character in a 2D-style level on a 3D Rigidbody: horizontal movement, double
 * jump, shooting, turning with a following camera, and touch responses to pickups, enemies,
 * platforms and checkpoints. Each frame, Update sends input to the editor (keyboard/mouse) path or
 * the touch path; both then share Povorot/PovorotAndro for facing and Razbivaet for blocks hit
 * from below. Coins, hearts and stars are loaded from PlayerPrefs in Start, written back as they
 * change, and drawn on UI found by name. Losing a heart goes through MinusJizn, which redraws the
 * hearts and, on a real loss, destroys this object and opens either a restart or a defeat screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GoGoBob : MonoBehaviour {

    /// <summary>
    /// Moved by writing its position directly for walking, and by velocity and impulses for jumps
    /// and bounces.
    /// </summary>
    Rigidbody controller = null;			// компонент Rigidbody нашего объекта
    Transform iCamera;						// компонент transform камеры
    Animator animat = null;					// компонент аниматора
    float floatbeg;							// для определения промежуточной анимации
    /// <summary>
    /// Child 0 of this object; every ground, wall and overhead ray in the class starts here.
    /// </summary>
    Transform luch;							// точка, из которой пускаются лучи
    float otklon;							// величина наклона
    public Transform snarad_zvezda;			// выстрелы
    public Transform zvezdaPos;				// позиция спавна выстрелов
    /// <summary>
    /// Each walking path checks a ray against these layers in the direction of motion; a hit
    /// cancels that frame's step, so the character stops at a wall instead of pushing into it.
    /// </summary>
    bool nachaloBega;


    /// <summary>
    /// Filters the downward ground ray in both control paths.
    /// </summary>
    Vector3 moveDirection = Vector3.right;	// вектор движения

    float rotete = 90.0f;       // куда нужно повернуться (вправо - 90, влево - 270)

    // перс над поверхностью?
    bool zemlya = true;
    bool vPolete = false;

    // позиции для камеры

    float camPosX = 3f;
    /// <summary>
    /// The size of the camera's lead ahead of the character; camPosX eases toward plus or minus
    /// this value depending on facing. Start lowers it to 1 when an object named "koleso" is in the
    /// scene.
    /// </summary>
    float posCamToPers = 3f;
    public LayerMask maska;									// для луча (слои от которых реагирует луч)
    public LayerMask maska_vpered;
    public LayerMask maska_vpered_reverse;
    public LayerMask noBonus;

    AudioSource audioSo;  // источник звука (на камере)
    public AudioClip jumpe;
    public AudioClip piupiu;
    public AudioClip monetkaPik;
    public AudioClip zvezdaPik;
    public AudioClip burgerPik;
    public AudioClip kamenHit;
    public AudioClip boxHit;
    public AudioClip naVragaHit;
    public AudioClip vzrivHit;
    public AudioClip vzrivRiverse;
    public AudioClip padenieZv;
    public AudioClip finishZvuk;


    /// <summary>
    /// Static, so it is shared by all instances and outlives this object being destroyed. MinusJizn
    /// sets it when a death ends in an explosion; Start reads it through MinusJizn(0, false) and
    /// then clears it.
    /// </summary>
    static bool vzorvalsaLi = false;

    /// <summary>
    /// Set only while standing on a "collkit" platform; OnTriggerExit does not detach from that
    /// kind, so only a "stopkit" trigger unparents the character.
    /// </summary>
    Transform kit;
    public Transform vzriv;
    public Transform vzriv2;
    public ParticleSystem effectPrijka;

    GameObject menuViigral;
    GameObject menuProigral;
    GameObject menuInterfeis;

    Image jizn1;
    Image jizn2;
    Image jizn3;
    /// <summary>
    /// Hearts left, stored under the "HP" key. Every write to that key is clamped to 0..3, but the
    /// live value can drop to -1, and MinusJizn treats that as the defeat case.
    /// </summary>
    int ostalosHP;

    /// <summary>
    /// Smoothed touch walking axis in -1..1. najatoPravo/najatoLevo move it toward ±1, and it eases
    /// back to 0 when no arrow is held, at 5 units per second either way.
    /// </summary>
    float axisHodbi;
    /// <summary>
    /// Which on-screen arrow is held this frame: 1 right, -1 left, 0 none.
    /// </summary>
    int napravlenie;

    /// <summary>
    /// Jumps used since last grounded. Both jump paths allow a jump only while it is below 2, which
    /// gives a ground jump plus one in the air.
    /// </summary>
    int dvaprijka;

    int coins;
    Text coins1;
    Text coins2;

    Text finCoin1;
    Text finCoin2;

    Image be;
    /// <summary>
    /// Stars used as shot ammo, always kept in 0..3 by Clamp and stored under the "zvezdi" key.
    /// </summary>
    int zvezdochki;

    public Sprite serdce_null;
    public Sprite serdce_full;

    public SkinnedMeshRenderer persTelo;
    /// <summary>
    /// VSborShmotok indexes 0 through 6, so this array needs at least seven entries: 0-1 face
    /// items, 2-4 head items, 5-6 body items.
    /// </summary>
    public GameObject[] veshi;
    public Material[] skini_persa;

    /// <summary>
    /// Grace time, used only by the touch path: a first jump sets it to 0.1, and the ground ray may
    /// reset dvaprijka only after it has counted down below 0. Without it the ray, which still
    /// touches the ground just after takeoff, would reset the count and give a third jump. At 60
    /// fps that is about six frames.
    /// </summary>
    float vPrijke = 0.1f;      // время после начала прыжка, пока счетчик прыжков не сбрасывается


    void Start() {


        // GameObject.Find returns null when nothing has that name, so the shorter camera lead is
        // used only on levels that have a "koleso" object.
        if (GameObject.Find("koleso") != null) {
            posCamToPers = 1f;
        }

        coins = PlayerPrefs.GetInt("coins");
        // The "coins" UI object needs two Text children; both show the same number.
        coins1 = GameObject.Find("coins").transform.GetChild(0).GetComponent<Text>();
        coins2 = GameObject.Find("coins").transform.GetChild(1).GetComponent<Text>();

        coins1.text = coins.ToString();
        coins2.text = coins.ToString();

        finCoin1 = GameObject.Find("Vig1").transform.GetComponent<Text>();
        finCoin2 = GameObject.Find("Vig2").transform.GetComponent<Text>();

        // "B" is both the shoot button and the Image whose alpha shows the star count.
        be = GameObject.Find("B").transform.GetComponent<Image>();
        // The first call runs with zvezdochki still 0. It is repeated below once the saved count
        // is loaded.
        SmenaCvetaZvezdi();


        jizn1 = GameObject.Find("Jizni").transform.GetChild(0).GetComponent<Image>();   // 3 сердечка жизни
        jizn2 = GameObject.Find("Jizni").transform.GetChild(1).GetComponent<Image>();
        jizn3 = GameObject.Find("Jizni").transform.GetChild(2).GetComponent<Image>();

        menuViigral = GameObject.Find("viigrash");
        menuProigral = GameObject.Find("proigrish");
        menuInterfeis = GameObject.Find("interface");
        menuViigral.SetActive(false);
        menuProigral.SetActive(false);

        // Touch buttons get their handlers in code: pointer-down on "A" jumps through Prigaet and
        // on "B" shoots through Stralyaet. Holding a button does not repeat the action; each press
        // fires once.
        EventTrigger trigger = GameObject.Find("A").transform.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener((data) => { Prigaet(); });
        trigger.triggers.Add(entry);

        EventTrigger trigger2 = GameObject.Find("B").transform.GetComponent<EventTrigger>();
        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.PointerDown;
        entry2.callback.AddListener((data) => { Stralyaet(); });
        trigger2.triggers.Add(entry2);


        luch = transform.GetChild(0);
        controller = GetComponent<Rigidbody>();     // получение ссылки на Rigidbody

        iCamera = GameObject.Find("Main Camera").transform;       // получение ссылки на transform камеры

        audioSo = iCamera.GetComponent<AudioSource>();          //получение источника звука (на камере)

        animat = GetComponent<Animator>();


        // Loaded as stored; the stored value is always written clamped to 0..3.
        ostalosHP = PlayerPrefs.GetInt("HP");
        // A delta of 0 only redraws the hearts. If the last death was an explosion (vzorvalsaLi is
        // static and survives a scene reload), it also plays the reverse explosion, once: the flag
        // is cleared right after. It must run after audioSo and the hearts are found.
        MinusJizn(0, false);
        vzorvalsaLi = false;


        zvezdochki = PlayerPrefs.GetInt("zvezdi");
        SmenaCvetaZvezdi();



        // Applies the saved head, face and body choices before the first frame.
        VSborShmotok();
    }

    /// <summary>
    /// Application.isEditor is true only when running inside the Unity editor, so any built player,
    /// not only Android, takes the touch path.
    /// </summary>
    void Update() {
        if (Application.isEditor) {           // управление на PC (стрелки тоже работают, так как реализовано через Horizontal)
                                              //        GetAxis("Horizontal") - перса в сторону влево/вправо
                                              //        GetMouseButtonDown(0) - работает как "Перепрыгнуть"
                                              //        GetMouseButtonDown(1) - работает как "Выстрелить"
            Upravlenie_PC();
        }
        else     // управление на Андроиде: движение стрелками на экране, прыжок и выстрел кнопками A и B
        {
            Upravlenie_Android();
        }




        // Falling below y = -9 counts as losing one heart, with no explosion. MinusJizn then turns
        // off this component and destroys the object when the hearts left are 2 or fewer, so in
        // those cases it does not run again.
        if (transform.position.y < -9f) {
            MinusJizn(-1, false);
            audioSo.PlayOneShot(padenieZv);

            // Random.Range with ints excludes the upper bound, so it returns 0 or 1: an
            // interstitial is requested half the time.
            if (Random.Range(0, 2) == 1) {
                AdmobMIRETRA_Interstitial._showInterstitial();
            }
        }


    }
    void Upravlenie_PC() {
        RaycastHit hit;
        // Ray of 0.66 straight down on the noBonus layers. On a hit the jump count resets every
        // frame, with no grace time unlike the touch path.
        if (Physics.Raycast(luch.position, -Vector3.up, out hit, 0.66f, noBonus)) { // луч направленный от центра перса вниз для проверки зануления колличества разрешенных прыжков; если фигня не зашибись работает, то уменьшать первую цифру
            animat.SetBool("zemlya", true);   // перс находится на земле
            vPolete = false;
            dvaprijka = 0;
        }
        else {
            animat.SetBool("zemlya", false);  // перс не находится на земле
            vPolete = true;

        }
        // The two empty branches are the blocking cases: a wall within 0.66 on the side the axis
        // points to skips the step. Otherwise x moves by axis × 5 × deltaTime, up to 5 units per
        // second, and y and z are left to physics.
        if (Physics.Raycast(luch.position, Vector3.right, out hit, 0.66f, maska_vpered_reverse) && Input.GetAxis("Horizontal") > 0) {
        }
        else if (Physics.Raycast(luch.position, -Vector3.right, out hit, 0.66f, maska_vpered_reverse) && Input.GetAxis("Horizontal") < 0) {
        }
        else {
            controller.position = new Vector3(controller.position.x + Input.GetAxis("Horizontal") * Time.deltaTime * 5f, controller.position.y, controller.position.z);
        }
        // Left mouse button jumps, at most twice before touching ground again.
        if (Input.GetMouseButtonDown(0) && !(dvaprijka >= 2))   // кнопка прыжок; (число прыжков 2 или 1)
        {

            // Falling momentum is removed so the impulse always gives the full height. When
            // rising, the vertical speed is halved and added to, so the second jump is not stacked
            // on top of the first. Horizontal velocity is zeroed in both cases.
            if (controller.velocity.y < 0) {
                controller.velocity = new Vector3(0f, 0f, 0f); // если начало падать, то обнуляю вектор velocity (падения), чтоб не было оочень сильного прыжка
            }
            else {
                controller.velocity = new Vector3(0, controller.velocity.y / 2, 0);    // если уже пошел наверх, то просто дооужно уменьшить скорость крыльев для второго джамба(допустимо в два раза меньше, чем для первого)

            }

            animat.SetTrigger("prijok");
            effectPrijka.Play();
            audioSo.PlayOneShot(jumpe);

            // Impulse mode applies the whole 11.875 as a single velocity change, divided by the
            // Rigidbody's mass.
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);   // добавление физического прыжка
            dvaprijka++;

        }
        // Right mouse button shoots without spending a star, unlike Stralyaet.
        if (Input.GetMouseButtonDown(1))   // кнопка "выстрелить ракетой" 
        {

            animat.SetTrigger("piu");
            if (right)   // в направлении взлгяда перса
            {
                Transform patron = Instantiate(snarad_zvezda, zvezdaPos.position, Quaternion.Euler(0, 0, 5)); // новый снаряд
                Destroy(patron.gameObject, 2);
            }
            else {
                Transform patron = Instantiate(snarad_zvezda, zvezdaPos.position, Quaternion.Euler(0, 180, 5)); // новый снаряд
                Destroy(patron.gameObject, 2);
            }
            audioSo.PlayOneShot(piupiu);
        }

        // Only the camera's x follows the character, offset by camPosX; its height and depth are
        // never changed here.
        iCamera.position = new Vector3(this.transform.position.x + camPosX, iCamera.position.y, iCamera.position.z);   // камера ездит за перссом		

        Povorot();
        Razbivaet();

    }

    /// <summary>
    /// Touch path. Each touch is raycast from the camera up to 3 units, and a collider named "&gt;"
    /// or "&lt;" counts as a held arrow. The second touch is checked before the first, so with two
    /// fingers on arrows axisHodbi can be stepped twice in one frame.
    /// </summary>
    void Upravlenie_Android() {
        if (Input.touchCount > 0) {
            if (Input.touchCount > 1) {
                RaycastHit hit5;
                Ray _ray5 = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
                if (Physics.Raycast(_ray5, out hit5, 3f)) {
                    if (hit5.collider.name == ">" || hit5.collider.name == "<") {
                        if (hit5.collider.name == ">") {
                            najatoPravo();
                        }
                        else {
                            najatoLevo();
                        }
                    }
                    else {
                        napravlenie = 0;
                    }
                }
            }
            else {
                // With a single touch, direction starts at none. The first touch then sets it, but
                // if its ray hits nothing the value from the step above is kept.
                napravlenie = 0;
            }
            Ray _ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;
            if (Physics.Raycast(_ray, out hit, 3f)) {
                if (hit.collider.name == ">" || hit.collider.name == "<") {
                    if (hit.collider.name == ">") {
                        najatoPravo();
                    }
                    else {
                        najatoLevo();
                    }
                }
                else {
                    napravlenie = 0;
                }
            }
        }
        else {
            napravlenie = 0;
        }
        // Releasing the arrows eases the axis back, from 1 to 0 in 0.2 seconds.
        if (napravlenie == 0) {
            axisHodbi = Mathf.MoveTowards(axisHodbi, 0, 5 * Time.deltaTime);
        }


        RaycastHit hit2;
        if (Physics.Raycast(luch.position, -Vector3.up, out hit2, 0.66f, noBonus)) { // луч направленный от центра перса вниз для проверки зануления колличества разрешенных прыжков; если фигня не зашибись работает, то уменьшать первую цифру
            animat.SetBool("zemlya", true);   // перс находится на земле
            vPolete = false;

            // Resets the jump count only after the 0.1 s grace following a first jump has run out.
            if (vPrijke < 0) {
                dvaprijka = 0;
            }
        }
        else {
            animat.SetBool("zemlya", false);  // перс не находится на земле
            vPolete = true;

        }
        // Counted down every frame, so it stays negative between jumps and the reset above then
        // applies whenever grounded.
        vPrijke -= Time.deltaTime;
        // The same wall blocking as the editor path, driven by the smoothed axisHodbi instead of
        // the input axis.
        if (Physics.Raycast(luch.position, Vector3.right, out hit2, 0.66f, maska_vpered_reverse) && axisHodbi > 0) {
        }
        else if (Physics.Raycast(luch.position, -Vector3.right, out hit2, 0.66f, maska_vpered_reverse) && axisHodbi < 0) {
        }
        else {
            controller.position = new Vector3(controller.position.x + axisHodbi * Time.deltaTime * 5f, controller.position.y, controller.position.z);
        }
        iCamera.position = new Vector3(this.transform.position.x + camPosX, iCamera.position.y, iCamera.position.z);   // камера ездит за перссом		



        PovorotAndro();
        Razbivaet();
    }

    /// <summary>
    /// Sets the held direction and steps the axis one frame's worth (5 × deltaTime) toward it.
    /// Example at 60 fps: from 0 the axis reaches 1 after about 12 frames.
    /// </summary>
    void najatoPravo() {
        napravlenie = 1;
        axisHodbi = Mathf.MoveTowards(axisHodbi, napravlenie, 5 * Time.deltaTime);
    }

    void najatoLevo() {
        napravlenie = -1;
        axisHodbi = Mathf.MoveTowards(axisHodbi, napravlenie, 5 * Time.deltaTime);
    }

    /// <summary>
    /// Bound to the "A" button in Start. It follows the editor jump path, and also arms the vPrijke
    /// grace time on the first jump only, so the ground ray cannot reset the count during takeoff.
    /// </summary>
    public void Prigaet() {
        if (dvaprijka < 2) {
            if (dvaprijka == 0) {
                vPrijke = 0.1f;
            }
            dvaprijka++;

            if (controller.velocity.y < 0) {
                controller.velocity = new Vector3(0f, 0f, 0f); // если начало падать, то обнуляю вектор velocity (падения), чтоб не было оочень сильного прыжка
            }
            else {
                controller.velocity = new Vector3(0, controller.velocity.y / 2, 0);    // если уже пошел наверх, то просто дооужно уменьшить скорость крыльев для второго джамба(допустимо в два раза меньше, чем для первого)

            }

            animat.SetTrigger("prijok");
            audioSo.PlayOneShot(jumpe);
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);   // добавление физического прыжка

            effectPrijka.Play();
        }
    }

    /// <summary>
    /// Bound to the "B" button. Each shot costs one star and does nothing at 0. The count is saved
    /// and the button fades before the projectile spawns.
    /// </summary>
    public void Stralyaet() {
        if (zvezdochki > 0) {
            zvezdochki = Mathf.Clamp(zvezdochki - 1, 0, 3);
            PlayerPrefs.SetInt("zvezdi", zvezdochki);
            SmenaCvetaZvezdi();

            animat.SetTrigger("piu");
            // right holds the last facing set by Povorot/PovorotAndro. A right-facing shot spawns
            // at yaw 0, a left-facing one at yaw 180, both with a 5° z tilt, and each is removed
            // after 2 seconds.
            if (right)   // в направлении взлгяда перса
            {
                Transform patron = Instantiate(snarad_zvezda, zvezdaPos.position, Quaternion.Euler(0, 0, 5)); // новый снаряд
                Destroy(patron.gameObject, 2);
            }
            else {
                Transform patron = Instantiate(snarad_zvezda, zvezdaPos.position, Quaternion.Euler(0, 180, 5)); // новый снаряд
                Destroy(patron.gameObject, 2);
            }
            audioSo.PlayOneShot(piupiu);
        }
    }


    // для анимации
    bool right = true;
    /// <summary>
    /// Turning for the touch path. Outside the ±0.1 dead zone it picks the target yaw (90 right,
    /// 270 left), eases the camera lead toward that side and sets the lean. Inside it they all keep
    /// their last values.
    /// </summary>
    void PovorotAndro() {        // повороты перса влево и вправо по кнопке (интервал -0.1 и 0.1 для того, чтоб можно было зарелаксировать если вроде как по фану жмешь)
        if (axisHodbi > 0.1f) {
            rotete = 90.0f;	// поворт вправо

            camPosX = Mathf.Lerp(camPosX, posCamToPers, 1f * Time.deltaTime);

            // Both branches make otklon equal to -5 × |axis|, so the x rotation -otklon is a
            // forward lean of up to 5 degrees in either direction.
            otklon = -axisHodbi * 5;

            right = true;
        }
        else if (axisHodbi < -0.1f) {
            rotete = 270.0f;  // поворт влево

            camPosX = Mathf.Lerp(camPosX, -posCamToPers, 1f * Time.deltaTime);

            otklon = axisHodbi * 5;

            right = false;
        }

        // The "beg" animator parameter gets the walking speed without its sign.
        floatbeg = axisHodbi;

        if (floatbeg < 0)
            floatbeg *= -1;

        animat.SetFloat("beg", floatbeg);  // установление анимации
        // The yaw is lerped toward rotete at 5 × deltaTime per frame, starting from eulerAngles.y,
        // which is reported in 0..360. A turn between 90 and 270 therefore goes through 180.
        transform.eulerAngles = new Vector3(-otklon,   // наклон по курсу (как несется)
                                   Mathf.Lerp(transform.eulerAngles.y, rotete, 5f * Time.deltaTime),  // вычисление поворота перса
                                   0f);
    }

    /// <summary>
    /// The same as PovorotAndro, reading the raw "Horizontal" input axis instead of the smoothed
    /// touch axis.
    /// </summary>
    void Povorot() {        // повороты перса влево и вправо по кнопке (интервал -0.1 и 0.1 для того, чтоб можно было зарелаксировать если вроде как по фану жмешь)
        if (Input.GetAxis("Horizontal") > 0.1f) {
            rotete = 90.0f;	// поворт вправо

            camPosX = Mathf.Lerp(camPosX, posCamToPers, 1f * Time.deltaTime);

            otklon = -Input.GetAxis("Horizontal") * 5;

            right = true;
        }
        else if (Input.GetAxis("Horizontal") < -0.1f) {
            rotete = 270.0f;  // поворт влево

            camPosX = Mathf.Lerp(camPosX, -posCamToPers, 1f * Time.deltaTime);

            otklon = Input.GetAxis("Horizontal") * 5;

            right = false;
        }

        floatbeg = Input.GetAxis("Horizontal");

        if (floatbeg < 0)
            floatbeg *= -1;


        animat.SetFloat("beg", floatbeg);  // установление анимации
        transform.eulerAngles = new Vector3(-otklon,   // наклон по курсу (как несется)
                                   Mathf.Lerp(transform.eulerAngles.y, rotete, 5f * Time.deltaTime),  // вычисление поворота перса
                                   0f);
    }

    /// <summary>
    /// Shows the star count as the alpha of the "B" button: 0 → 0.23, 1 → 0.63, 2 → 0.73, 3 → 0.83.
    /// Any other count leaves the color as it is.
    /// </summary>
    void SmenaCvetaZvezdi() {
        if (zvezdochki == 0) {
            be.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.2274f);
        }
        else if (zvezdochki == 1) {
            be.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.6274f);
        }
        else if (zvezdochki == 2) {
            be.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.7274f);
        }
        else if (zvezdochki == 3) {
            be.color = new Color(0.9254f, 0.9254f, 0.9254f, 0.8274f);
        }
    }

    // луч (для определения препятствий, которые находятся над персом) 
    void Razbivaet() {
        // Only while airborne: a ray of 1.32 upward on all layers finds a "kamen" or "korobka"
        // block hit from below. It enables that block's own script, stops the upward motion (z is
        // zeroed too) and clears anything standing on top.
        RaycastHit hit3;
        if (vPolete && Physics.Raycast(luch.position, Vector3.up, out hit3, 1.32f)) {
            if (hit3.transform.tag == "kamen") {
                hit3.transform.GetComponent<kamenuka>().enabled = true;
                controller.velocity = new Vector3(controller.velocity.x, 0, 0);
                SmertRibiNaKamne();
                audioSo.PlayOneShot(kamenHit);

            }
            else if (hit3.transform.tag == "korobka") {
                hit3.transform.GetComponent<korobka>().enabled = true;
                controller.velocity = new Vector3(controller.velocity.x, 0, 0);
                SmertRibiNaKamne();
                audioSo.PlayOneShot(boxHit);


            }

        }
    }

    /// <summary>
    /// Looks 2.75 up from the ray origin on the maska layers, which is past the block just struck,
    /// for an enemy standing on it. A spiked turtle gets Smert, loses a child object at path 0/2
    /// and tumbles before being destroyed after 3 seconds. A fish gets a spin and its own Smert.
    /// </summary>
    void SmertRibiNaKamne() { // чтоб не оставлять объекты, которые находятся над препятстивем (банально для эстетства, нормальный человек на это не обратил бы внимания)
        RaycastHit hit2;
        if (Physics.Raycast(luch.position, Vector3.up, out hit2, 2.75f, maska)) {
            print(hit2.transform.name);
            if (hit2.collider.tag == "ul_shipi") {
                hit2.transform.GetComponent<cherepaha>().Smert();
                Destroy(hit2.transform.GetChild(0).GetChild(2).gameObject);
                hit2.transform.GetComponent<Rigidbody>().AddTorque(60f, 0f, 0f, ForceMode.Impulse);
                Destroy(hit2.transform.gameObject, 3.0f);
            }
            if (hit2.collider.tag == "riba_konec" || hit2.collider.tag == "riba_zubi") {
                hit2.transform.GetComponent<Rigidbody>().AddTorque(30f, 0f, 0f, ForceMode.Impulse);
                hit2.transform.GetComponent<riba1>().Smert();
            }
        }
    }

    /// <summary>
    /// One branch per tag, checked in order. Stomping an enemy's weak part (shell, fish tail,
    /// jellyfish, octopus, caterpillar, star boss) zeroes velocity and gives the same 11.875 upward
    /// impulse as a jump. Touching a harmful part calls MinusJizn(-1, true).
    /// </summary>
    void OnTriggerEnter(Collider other)     //триггер коллизии
    {
        if (other.tag == "coin")    // сбора монет
        {
            Destroy(other.gameObject);      // уничтожить монетку

            audioSo.PlayOneShot(monetkaPik);        // музыкальный файлец

            // The coin total is saved to PlayerPrefs only in MinusJizn and Vkl_Shop, so coins
            // gathered since the last death live only in memory.
            coins++;

            coins1.text = coins.ToString();
            coins2.text = coins.ToString();
        }
        else if (other.tag == "zvezda") {
            zvezdochki = Mathf.Clamp(zvezdochki + 1, 0, 3);
            PlayerPrefs.SetInt("zvezdi", zvezdochki);
            SmenaCvetaZvezdi();
            Destroy(other.gameObject);

            audioSo.PlayOneShot(zvezdaPik);
        }
        else if (other.tag == "burger") {
            // Clamped at 3, then the three hearts are redrawn in place. Example: 2 hearts → 3, all
            // full. At 3 the burger is still eaten but adds nothing.
            ostalosHP = Mathf.Clamp(ostalosHP + 1, 0, 3);

            if (ostalosHP == 1) {
                jizn1.sprite = serdce_full;
                jizn2.sprite = serdce_null;
                jizn3.sprite = serdce_null;
            }
            else if (ostalosHP == 2) {
                jizn1.sprite = serdce_full;
                jizn2.sprite = serdce_full;
                jizn3.sprite = serdce_null;
            }
            else if (ostalosHP > 2) {
                jizn1.sprite = serdce_full;
                jizn2.sprite = serdce_full;
                jizn3.sprite = serdce_full;
            }
            PlayerPrefs.SetInt("HP", Mathf.Clamp(ostalosHP, 0, 3));


            Destroy(other.gameObject);

            audioSo.PlayOneShot(burgerPik);
        }
        else if (other.tag == "ul_pancer") {
            // First stomp on a turtle shell: the tag becomes "ul_vdome", so the next touch on it
            // takes that branch below instead of this one.
            other.transform.tag = "ul_vdome";
            other.transform.parent.parent.GetComponent<cherepaha>().Smert();

            controller.velocity = new Vector3(0f, 0f, 0f);
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);


        }
        else if (other.tag == "ul_shipi") {
            MinusJizn(-1, true);
        }
        else if (other.tag == "ul_vdome") {

            // The shell's tag is cleared before Destroy, which only takes effect at the end of the
            // frame. The turtle two levels up still gets its spin and is destroyed after 2
            // seconds.
            other.transform.tag = "Untagged";
            Destroy(other.transform.gameObject);
            other.transform.parent.parent.GetComponent<Rigidbody>().AddTorque(60f, 0f, 0f, ForceMode.Impulse);
            Destroy(other.transform.parent.parent.gameObject, 2);

            audioSo.PlayOneShot(naVragaHit);

        }
        else if (other.tag == "riba_konec") {
            other.transform.parent.parent.GetComponent<Rigidbody>().AddTorque(30f, 0f, 0f, ForceMode.Impulse);
            other.transform.parent.parent.GetComponent<riba1>().Smert();

            controller.velocity = new Vector3(0f, 0f, 0f);
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);

            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "riba_zubi") {
            MinusJizn(-1, true);
        }
        else if (other.tag == "checkpoint") {    // чекппинт

            // Each checkpoint collider is disabled once handled, so it fires only once. "finish"
            // copies the coin count to the win screen and shows it; "vkl_obj" turns on its first
            // child.
            if (other.name == "finish") {
                finCoin1.text = coins.ToString();
                finCoin2.text = coins.ToString();

                menuViigral.SetActive(true);
                menuInterfeis.SetActive(false);
                audioSo.PlayOneShot(finishZvuk);
                other.transform.GetComponent<BoxCollider>().enabled = false;
            }
            else if (other.name == "vkl_obj") {
                other.transform.GetChild(0).gameObject.SetActive(true);
                other.transform.GetComponent<BoxCollider>().enabled = false;
            }
            else {
                // Any other checkpoint name is parsed as a number with int.Parse, which throws a
                // FormatException when the name is not an integer.
                other.transform.parent.GetComponent<save_optimisations>().Optimisacia(int.Parse(other.name));     // сохранение позиций и обновление чекпоинта + архивирование 
                other.transform.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else if (other.tag == "medusa_shipi") {
            MinusJizn(-1, true);
        }
        else if (other.tag == "medusa") {
            // The jellyfish script sits four parents above the trigger. After its Smert the body
            // is made non-kinematic with gravity on, so it falls.
            other.transform.parent.parent.parent.parent.GetComponent<medusa>().Smert();

            controller.velocity = new Vector3(0f, 0f, 0f);
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
            other.transform.parent.parent.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
            other.transform.parent.parent.parent.parent.GetComponent<Rigidbody>().useGravity = true;
        }
        else if (other.tag == "plastina_parent") {
            if (other.name == "stopkit") {
                // Platform parenting: "stopkit" detaches, "collkit" attaches and is not undone by
                // OnTriggerExit, and any other platform attaches and is left again on exit.
                this.transform.parent = null;
            }
            else if (other.name == "collkit") {
                kit = other.transform;
                transform.parent = kit;

            }
            else {
                transform.parent = other.transform;                      // перс встает на движущуюся платформу
                // Sets mojno on the platform parent's plastina_pravo_levo1, when it has one and
                // the trigger is not "koleso".
                if (other.name != "koleso" && other.transform.parent.GetComponent<plastina_pravo_levo1>() != null) {
                    other.transform.parent.GetComponent<plastina_pravo_levo1>().mojno = true;
                }

            }
        }
        else if (other.tag == "start_pili") {
            // Passes this trigger's name to the saw's circularka3 as nomspawna and then enables
            // that script.
            GameObject.Find("cirkularkaFull").GetComponent<circularka3>().nomspawna = other.name;
            GameObject.Find("cirkularkaFull").GetComponent<circularka3>().enabled = true;
        }
        else if (other.tag == "osminog") {
            other.transform.parent.parent.parent.parent.parent.parent.parent.parent.GetComponent<Boss_Osminog>().MinusJizn();

            controller.velocity = new Vector3(0f, 0f, 0f);
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "ribaSTrubi") {
            MinusJizn(-1, true);
        }
        else if (other.tag == "gusenica") {
            // The caterpillar's trigger is turned off first, so it is not hit twice. Its animation
            // and script stop and it falls under gravity until destroyed after 4 seconds.
            other.GetComponent<BoxCollider>().enabled = false;
            other.transform.parent.parent.parent.GetComponent<Animator>().enabled = false;
            other.transform.parent.parent.parent.GetComponent<gusenica_scr>().enabled = false;
            other.transform.parent.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
            other.transform.parent.parent.parent.GetComponent<Rigidbody>().useGravity = true;
            Destroy(other.transform.parent.parent.parent.gameObject, 4f);

            controller.velocity = new Vector3(0f, 0f, 0f);
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);
        }
        else if (other.tag == "kamen_razlom") {
            audioSo.PlayOneShot(kamenHit);
            // Enables the kamenuka_razlom script on the trigger's parent; no bounce is applied.
            other.transform.parent.GetComponent<kamenuka_razlom>().enabled = true;
        }
        else if (other.tag == "boss_zvezda") {
            other.transform.parent.parent.parent.GetComponent<boss_zvezda>().MinusJizn();

            controller.velocity = new Vector3(0f, 0f, 0f);
            controller.AddForce(Vector3.up * 11.875f, ForceMode.Impulse);
            audioSo.PlayOneShot(naVragaHit);

        }
    }

    /// <summary>
    /// Leaving any moving platform except "collkit" unparents the character.
    /// </summary>
    void OnTriggerExit(Collider other) {    // триггер на выход из коллизии
        if (other.tag == "plastina_parent" && other.name != "collkit")        	// движущая платформа
        {
            transform.parent = null;                    // перс схади с новой платформы
        }
    }

    /// <summary>
    /// plusHP is +1, -1 or 0; vzvriv means the death shows the explosion. On -1 the heart is taken,
    /// physics frozen and coins saved. Then the new count decides: below 0 saves everything, shows
    /// the defeat menu and removes the character; 0 to 2 enables perezapuskUrovna on the camera,
    /// hides interface child 4 and removes the character. With 0, nothing is taken; if vzorvalsaLi
    /// is set and hearts are 0-2, the reverse explosion plays. Every call ends by redrawing the
    /// hearts.
    /// </summary>
    void MinusJizn(int plusHP, bool vzvriv) {
        if (plusHP == 1) { //                                                                                  хаваем бургер
            ostalosHP = Mathf.Clamp(ostalosHP++, 0, 3);

            PlayerPrefs.SetInt("HP", ostalosHP);
        }
        else if (plusHP == -1) { //                                                                            ловим пора5жение
            ostalosHP--;
            // Example: 0 hearts → -1 in memory, saved as 0, which takes the defeat branch below.
            // From 3 → 2 it takes the restart branch.
            PlayerPrefs.SetInt("HP", Mathf.Clamp(ostalosHP, 0, 3));


            // Freezing physics here keeps the body from moving while it is being destroyed.
            controller.isKinematic = true;


            PlayerPrefs.SetInt("coins", coins);

            if (ostalosHP < 0) {
                if (vzvriv) {
                    // The explosion is unparented first, so it survives Destroy of this object.
                    vzriv.parent = null;
                    vzriv.gameObject.SetActive(true);
                    audioSo.PlayOneShot(vzrivHit);
                    vzorvalsaLi = true;

                    if (Random.Range(0, 2) == 1) {
                        AdmobMIRETRA_Interstitial._showInterstitial();
                    }
                }
                // Saves HP (clamped to 0), coins and stars before this object goes away.
                Vkl_Shop();

                // Destroy runs at the end of the frame; disabling the component stops Update, and
                // with it the fall check, from running again first.
                Destroy(this.gameObject);
                this.enabled = false;

                menuProigral.SetActive(true);
                menuInterfeis.SetActive(false);
            }
            else if (ostalosHP == 0) {
                if (vzvriv) {
                    vzriv.parent = null;
                    vzriv.gameObject.SetActive(true);
                    audioSo.PlayOneShot(vzrivHit);
                    vzorvalsaLi = true;

                    if (Random.Range(0, 2) == 1) {
                        AdmobMIRETRA_Interstitial._showInterstitial();
                    }
                }

                // The three restart branches for 0, 1 and 2 hearts left do the same work.
                GameObject.Find("Main Camera").transform.GetComponent<perezapuskUrovna>().enabled = true;
                GameObject.Find("interface").transform.GetChild(4).gameObject.SetActive(false);
                Destroy(this.gameObject);
                this.enabled = false;
            }
            else if (ostalosHP == 1) {
                if (vzvriv) {
                    vzriv.parent = null;
                    vzriv.gameObject.SetActive(true);
                    audioSo.PlayOneShot(vzrivHit);
                    vzorvalsaLi = true;

                    if (Random.Range(0, 2) == 1) {
                        AdmobMIRETRA_Interstitial._showInterstitial();
                    }
                }

                GameObject.Find("Main Camera").transform.GetComponent<perezapuskUrovna>().enabled = true;
                GameObject.Find("interface").transform.GetChild(4).gameObject.SetActive(false);
                Destroy(this.gameObject);
                this.enabled = false;
            }
            else if (ostalosHP == 2) {
                if (vzvriv) {
                    vzriv.parent = null;
                    vzriv.gameObject.SetActive(true);
                    audioSo.PlayOneShot(vzrivHit);
                    vzorvalsaLi = true;

                    if (Random.Range(0, 2) == 1) {
                        AdmobMIRETRA_Interstitial._showInterstitial();
                    }
                }

                GameObject.Find("Main Camera").transform.GetComponent<perezapuskUrovna>().enabled = true;
                GameObject.Find("interface").transform.GetChild(4).gameObject.SetActive(false);
                Destroy(this.gameObject);
                this.enabled = false;
            }
            else if (ostalosHP > 2) {
            }
        }
        else if (ostalosHP == 0 && vzorvalsaLi) {
            // The reverse explosion plays only when the previous death exploded; the flag is read
            // here and cleared by Start.
            vzriv2.gameObject.SetActive(true);
            audioSo.PlayOneShot(vzrivRiverse);
        }
        else if (ostalosHP == 1 && vzorvalsaLi) {
            vzriv2.gameObject.SetActive(true);
            audioSo.PlayOneShot(vzrivRiverse);
        }
        else if (ostalosHP == 2 && vzorvalsaLi) {
            vzriv2.gameObject.SetActive(true);
            audioSo.PlayOneShot(vzrivRiverse);
        }

        // Hearts are shown for 0..3; a count below 1, including -1, shows none full.
        if (ostalosHP < 1) {
            jizn1.sprite = serdce_null;
            jizn2.sprite = serdce_null;
            jizn3.sprite = serdce_null;
        }
        else if (ostalosHP == 1) {
            jizn1.sprite = serdce_full;
            jizn2.sprite = serdce_null;
            jizn3.sprite = serdce_null;
        }
        else if (ostalosHP == 2) {
            jizn1.sprite = serdce_full;
            jizn2.sprite = serdce_full;
            jizn3.sprite = serdce_null;
        }
        else if (ostalosHP > 2) {
            jizn1.sprite = serdce_full;
            jizn2.sprite = serdce_full;
            jizn3.sprite = serdce_full;
        }

    }


    /// <summary>
    /// This reloads the saved coins, HP and stars and redraws the display.
    /// </summary>
    public void Perezapusk() {
        // Public, so it can be called from elsewhere in the game. It goes through MinusJizn(0,
        // false) for the hearts, which also plays the reverse explosion if vzorvalsaLi is set at
        // that moment.
        coins = PlayerPrefs.GetInt("coins");
        ostalosHP = PlayerPrefs.GetInt("HP");
        zvezdochki = PlayerPrefs.GetInt("zvezdi");

        coins1.text = coins.ToString();
        coins2.text = coins.ToString();



        MinusJizn(0, false);
        SmenaCvetaZvezdi();

    }

    /// <summary>
    /// Public; writes HP clamped to 0..3, coins and stars to PlayerPrefs. MinusJizn also calls it
    /// on defeat.
    /// </summary>
    public void Vkl_Shop() {
        PlayerPrefs.SetInt("HP", Mathf.Clamp(ostalosHP, 0, 3));
        PlayerPrefs.SetInt("coins", coins);            // при смерти сохраняем остальос жищинки и монетки
        PlayerPrefs.SetInt("zvezdi", zvezdochki);
    }

    /// <summary>
    /// Applies saved outfit choices; a missing key reads as 0. Head 0 hides items 2-4 and head 1-3
    /// shows just one of them. Face picks item 0 or 1 along with skin material 0 or 1. Body picks
    /// item 5 or 6. A value outside those ranges leaves that group as it is in the scene.
    /// </summary>
    void VSborShmotok() {
        int head = PlayerPrefs.GetInt("head");
        int face = PlayerPrefs.GetInt("face");
        int body = PlayerPrefs.GetInt("body");

        if (head == 0) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(false);
            veshi[4].SetActive(false);
        }
        else if (head == 1) {
            veshi[2].SetActive(true);
            veshi[3].SetActive(false);
            veshi[4].SetActive(false);
        }
        else if (head == 2) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(true);
            veshi[4].SetActive(false);
        }
        else if (head == 3) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(false);
            veshi[4].SetActive(true);
        }

        if (face == 0) {
            veshi[0].SetActive(true);
            veshi[1].SetActive(false);
            persTelo.material = skini_persa[0];
        }
        else if (face == 1) {
            veshi[0].SetActive(false);
            veshi[1].SetActive(true);
            persTelo.material = skini_persa[1];
        }

        if (body == 0) {
            veshi[5].SetActive(true);
            veshi[6].SetActive(false);
        }
        else if (body == 1) {
            veshi[5].SetActive(false);
            veshi[6].SetActive(true);
        }
    }
}

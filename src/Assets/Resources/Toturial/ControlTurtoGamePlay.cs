/*
 * Shows tutorial overlays chosen by id. setupViTriSang freezes time (timeScale 0) and, for most
 * ids, writes a PlayerPrefs flag. It then either spawns a separate first-game tutorial prefab (id
 * 6) or shows a highlight box at a fixed spot and/or a line of dialogue. While dialogue is up, the
 * gameplay touch control is turned off. clickSceneTur is the tap handler: it advances, closes, or
 * resumes time and touch input depending on the stored id.
 */
using UnityEngine;

public class ControlTurtoGamePlay : MonoBehaviour
{
    /// <summary>
    /// Static handle to the most recent instance; Awake overwrites it, so other code can start a
    /// tutorial step by id without holding a reference.
    /// </summary>
    static ControlTurtoGamePlay instance;
    static public ControlTurtoGamePlay Instance
    {
        get { return instance; }
    }

    public Transform vitriSang;
    public tk2dTextMesh txtHoiThoai;
    public tk2dUIMask depMask;
    public BoxCollider boxDefMask;
    public GameObject hoiThoai;
    public tk2dSlicedSprite khoangXam;

    public int idTur;

    void Awake()
    {
        // A newer instance wins: the previous one's whole GameObject is destroyed, so at most one
        // overlay stays registered.
        if (instance != null)
            Destroy(instance.gameObject);
        instance = this;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setupViTriSang(int idTur)
    {
        gameObject.SetActive(true);
        // Time stays frozen until the default branch of clickSceneTur sets it back to 1.
        Time.timeScale = 0;
        // Stored so clickSceneTur knows which step a tap belongs to.
        this.idTur = idTur;

        float xLocSang = 0, yLocSang = 0,
            widthSang = 0, heightSang = 0;
        string noiDungHoiThoai = string.Empty;

        bool isActiveSangVaXam = false;
        bool isActiveHoiThoai = false;

        // Both parts start hidden, so an id not listed in the switch shows nothing while time is
        // still frozen.
        vitriSang.gameObject.SetActive(false);
        hoiThoai.SetActive(false);

        switch (idTur)
        {
            case 6:
                // Id 6 hands off to a prefab loaded from Resources, parented under the gameplay
                // root, then hides this overlay.
                GameObject a = Instantiate(Resources.Load("Toturial/turFirstGame")) as GameObject;
                a.transform.parent = MainGamePlay.Instance.parentGamePlay;
                a.GetComponent<ControlFirstTurGame>().setupXh();
                gameObject.SetActive(false);
                break;
            case 7:
                noiDungHoiThoai = "This is your target counter. You will have to kill 20 zombies for now. Go for it.";
                isActiveSangVaXam = true;
                isActiveHoiThoai = true;

                // Ids 7 to 11 share one highlight rectangle, 170 by 86, placed at local (-525,
                // 134).
                xLocSang = -525;
                yLocSang = 134;

                widthSang = 170;
                heightSang = 86;

                // Each of ids 7 to 14 sets its own PlayerPrefs key to 1 when shown.
                PlayerPrefs.SetInt("turtFirstPlay", 1);
                break;
            case 8:
                noiDungHoiThoai = "Good job! Next we should... What? Got bored already? Want a new gun? Fine, go visit the shop.";
                isActiveSangVaXam = true;
                isActiveHoiThoai = true;

                xLocSang = -525;
                yLocSang = 134;

                widthSang = 170;
                heightSang = 86;

                PlayerPrefs.SetInt("firstWin", 1);
                break;
            case 9:
                PlayerPrefs.SetInt("firstDeff", 1);

                noiDungHoiThoai = "This is Defense mission. Protect me until reinforcement comes.";
                isActiveSangVaXam = true;
                isActiveHoiThoai = true;

                xLocSang = -525;
                yLocSang = 134;

                widthSang = 170;
                heightSang = 86;
                break;
            case 10:
                PlayerPrefs.SetInt("firstRun", 1);
                noiDungHoiThoai = "We have to reach the base at the end of the road. Try your best to protect her.";
                isActiveSangVaXam = true;
                isActiveHoiThoai = true;

                xLocSang = -525;
                yLocSang = 134;

                widthSang = 170;
                heightSang = 86;
                break;
            case 11:
                PlayerPrefs.SetInt("firstTonTai", 1);
                noiDungHoiThoai = ". Our ship willpickup you soon. Try to stay alive until then.";
                isActiveSangVaXam = true;
                isActiveHoiThoai = true;

                xLocSang = -525;
                yLocSang = 134;

                widthSang = 170;
                heightSang = 86;
                break;
            case 12:
                PlayerPrefs.SetInt("firstEndless", 1);
                noiDungHoiThoai = "How long can you survive? How much resource you can earn? Test your strength here.";
                // Ids 12 to 14 show only the dialogue, without the highlight box.
                isActiveSangVaXam = false;
                isActiveHoiThoai = true;
                break;
            case 13:
                PlayerPrefs.SetInt("firstJacson", 1);
                noiDungHoiThoai = "There's a rumour about a delicatedserial killer lately, becareful.";
                isActiveSangVaXam = false;
                isActiveHoiThoai = true;
                break;
            case 14:
                PlayerPrefs.SetInt("firstBoss", 1);
                noiDungHoiThoai = "There are weird noises coming from under the ground, I don't have a good feeling about this...";
                isActiveSangVaXam = false;
                isActiveHoiThoai = true;
                break;
            default:
                break;
        }

        if (idTur == 6)
        {
            hoiThoai.SetActive(false);
            vitriSang.gameObject.SetActive(false);
            MainGamePlay.Instance.touchCtr.gameObject.SetActive(false);
        }
        else
        {
            if (isActiveSangVaXam)
            {
                vitriSang.gameObject.SetActive(true);

                // The mask, its collider and the grey sprite get the same width and height, so the
                // visible cut-out, its hit area and its frame line up.
                depMask.size = new Vector2(widthSang, heightSang);
                boxDefMask.size = new Vector3(widthSang, heightSang, boxDefMask.size.z);
                khoangXam.dimensions = new Vector2(widthSang, heightSang);

                // Only x and y are moved; the existing z is kept.
                vitriSang.localPosition = new Vector3(xLocSang, yLocSang, vitriSang.localPosition.z);
            }

            if (isActiveHoiThoai)
            {
                hoiThoai.SetActive(true);
                txtHoiThoai.text = noiDungHoiThoai;

                // Gameplay touch input stays off while dialogue is shown; it is re-enabled only by
                // the default branch of clickSceneTur.
                MainGamePlay.Instance.touchCtr.gameObject.SetActive(false);
            }
        }
        
    }

    public void clickSceneTur()
    {
        switch (idTur)
        {
            case 1:
                // Step 1 chains straight to the next id instead of closing.
                setupViTriSang(idTur+1);
                break;
            case 8:
                // Step 8 only hides the overlay; time scale and touch control are left as they
                // are.
                gameObject.SetActive(false);
                break;
            default:
                // Every other step resumes time, turns touch input back on and hides the overlay.
                Time.timeScale = 1;
                MainGamePlay.Instance.touchCtr.gameObject.SetActive(true);
                gameObject.SetActive(false);
                break;
        }
    }

    public void clickMaskTur()
    {

    }
}

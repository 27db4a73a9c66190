/*
 * Holds shared excavator references as a singleton set in Awake. At start it puts the hand and arm
 * sliders at 1 and the full-arm slider at 0, and hides the bucket dirt. Each LateUpdate it empties
 * a bucket that is tilted into the drop range with dirt that did not land in the truck's exit
 * point, and tells the player to pick it up again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExcavatorController : MonoBehaviour
{
    public static ExcavatorController Instance;
    public GameObject Excavator;
    public GameObject ExcavatorBody;

    public GameObject ExcavatorHandDirt;
    public GameObject GameFailMenu;
    public HelpManager helpManager;

    public GameObject ExcavatorHand;
    public float MaxExcavatorHandAngle;
    public float MinExcavatorHandAngle;
    public Slider ExcavatorHandSlider;
    public Transform ExcavatorHandLIVER;
    public float lerpedHandSliderValue;
    public float speedHandSlider;

    public GameObject ExcavatorArm;
    public float MaxExcavatorArmAngle;
    public float MinExcavatorArmAngle;
    public Slider ExcavatorArmSlider;
    public Transform ExcavatorArmLIVER;
    public float lerpedArmSliderValue;
    public float speedArmSlider;


    public GameObject ExcavatorFullArm;
    public float MaxExcavatorFullArmAngle;
    public float MinExcavatorFullArmAngle;
    public Slider ExcavatorFullArmSlider;
    public Transform ExcavatorFullArmLIVER;
    public float lerpedFullArmSliderValue;
    public float speedFullArmSlider;


    public GameObject ExcavatorBase;
    public float MaxExcavatorBaseAngle;
    public float MinExcavatorBaseAngle;
    public Slider ExcavatorBaseSlider;
    public Transform ExcavatorBaseLIVER;
    public float lerpedBaseSliderValue;
    public float speedBaseSlider;
    public float Diff;
    public bool isDropped = true;
    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        ExcavatorHandSlider.value = 1;
        ExcavatorArmSlider.value = 1;
        ExcavatorFullArmSlider.value = 0;
        ExcavatorHandDirt.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {
        // LateUpdate follows the physics step's trigger callbacks in a frame. A drop inside
        // ExitPointCollsion's trigger has therefore already set the flag and hidden the dirt
        // before this check.
        if (ExcavatorControllsDigging.HasHandDropedDown && ExcavatorHandDirt.activeSelf && !ExitPointCollsion.isDirtThrownProperly)
        {
            Debug.Log("Dirt thrown improperly");
            
            helpManager.manageDetailHelp("You thrown the snow! Pick up the snow again");

            ExcavatorHandDirt.SetActive(false);
            
        }
    }
}

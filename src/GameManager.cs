/*
 * Keeps one shared, in-memory set of game state that any script can read and change: flags for
 * each cleaning step (dirt, tyres, soap, water, towel, shiner, cracks), selected items and
 * colours, and sticker, smiley and add-on positions. Callers reach it only through Instance, which
 * creates the object on first use. Nothing in this class saves or loads values, so all fields
 * return to their defaults when the app restarts.
 */
#define ENABLE_LOGS
using UnityEngine;



/// <summary>
/// GameManager class to keep/fetch game data
/// </summary>
public class GameManager {
	/// <summary>
	/// Stays null until Instance is first read.
	/// </summary>
	private static GameManager instance;

	public bool b_FirstTimeGame;
	public bool b_IsFirstTime;
	public bool b_ratingDialogShown;

	/// <summary>
	/// This class never changes these step flags; calling code must set and reset them itself.
	/// </summary>
	public bool b_OneDirtDone 	= false;
	public bool b_TwoDirtDone 	= false;
	public bool b_ThreeDirtDone = false;
	public bool b_FourDirtDone 	= false;
	public bool b_FiveDirtDone  = false;
	public bool b_SixDirtDone 	= false;
	public bool b_DirstCompleted = false;

	public bool b_SecondTyreDone = false;
	public bool b_ThirdTyreDone = false;
	public bool b_FirstTyreDone = false;
	public bool b_AllTyreDone 	= false;

	public bool b_SoapFirstPos 		= false;
	public bool b_SoapCompleted		= false;
	public bool b_SoapUpdateStopper = false;

	public bool b_WaterShowerDone  = false;
	public bool b_WaterShowerFirst = false;
	public bool b_WaterCompleted 	= false;

	public bool b_TowelDone 	= false;
	public bool b_TowelCompleted  = false;

	public bool b_ShinerDone 	= false;
	public bool b_ShinerCompleted = false;

	public bool b_CrackFirstDone = false;
	public bool b_CrackSecondDone = false;
	public bool b_AllCrackDone = false;

	public bool b_ExitDialogEnable;
	public bool b_BtnEnabled;

	public int i_SelectedSticker = 0;
	public int i_SelectedAddon 	 = 0;
	public int i_SelectedLight	 = 0;
	public int i_SelectedSmiley = 0;
	public int i_SelectedBg = 0;

	public int count = 0;
	public int vehicle_selection;
	/// <summary>
	/// Truck, car, colour and tyre selections start at 1, while sticker, add-on, light, smiley and
	/// background start at 0.
	/// </summary>
	public int i_TruckNo    = 1;
	public int i_TruckColorNo    = 3;
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;

	public float f_StickerX;
	public float f_StickerY;
	public float f_SmileyX;
	public float f_SmileyY;
	public float f_AddonX;
	public float f_AddonY;

	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;

	public bool isCarrotEnabled = false;

	public bool b_IsTimeEnable = false;

	public string s_DialogObjectName = string.Empty;

	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;

	public GameObject HandObject;
	public bool firstTime = false;
	public bool MyObject = false;
	
	public bool convair = true;
	public bool shoot = false;
	public bool stop = false;
	public int targetHit = 0;
	public int hit_count = 0;

	/// <summary>
	/// Private, so Instance is the only way to get an object.
	/// </summary>
	private GameManager() {
	}

	//Creating Instance of GameManager class
	public static GameManager Instance {
		get {
			// The first read creates the object. Each later read returns that same object, so
			// every caller shares its field values.
			if(instance == null)
				instance = new GameManager();
			
			return instance;
		}
	}
}

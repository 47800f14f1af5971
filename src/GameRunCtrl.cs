/*
 * Scene controller for a chase level, reached through the static GetSingle. Start loads item
 * counts from PlayerPrefs, spawns the level and police car from Resources when unassigned, applies
 * the saved light and control settings, and wires the buttons. Update advances the clock, pauses
 * on Escape and maps the chosen control scheme onto the police car's inputs. The other methods
 * handle pause, scene changes and the end screens, resetting the time scale to 1 before leaving.
 */
using UnityEngine;
using WelbeVel.Rateme;

public class GameRunCtrl : MonoBehaviour {

	public static GameRunCtrl _single;
	
	public SmoothFollow mainCamera;
	
	public TimeManagerCtrl timeManager;
	
	public PoliceCar policeCar;
	public MissionCtrl mission;
	
	public InGameUI ui;
	
	public Loading leaveGameLoading;
	
	public ItemButton boostButton;
	public ItemButton oliButton;
	public ItemButton empButton;
	
	public Transform buttonTransfrom;
	
	public int contrlType = 0;
	
	public float gametime = 0;
	
	public int hircarTims = 0;
	
	public bool iswin = false;
	
	public bool hasWin = false;
	
	/// <summary>
	/// Set in Awake so other components can reach it through GetSingle in their Start, which runs
	/// after every Awake in the scene.
	/// </summary>
	void Awake() {
		_single = this;
	}
	
	void Start () {
		// An interstitial ad is requested; any exception is caught and logged so setup continues.
		try
		{
			Debug.Log("开启广告");
			ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
		}
		catch
		{
			Debug.Log("开启广告 Error");
		}
		boostButton.SetNumber(PlayerPrefs.GetInt("Boost",0));
		oliButton.SetNumber(PlayerPrefs.GetInt("Oil",0));
		empButton.SetNumber(PlayerPrefs.GetInt("Emp",0));
		if(mission == null) {
			// Prefab names come from Main: "Level" plus the level number, e.g. Level3, and the
			// selected car name.
			mission = (Instantiate(Resources.Load("Level"+Main.Sington().nowLevel)) as GameObject).GetComponent<MissionCtrl>();
		}
		
		if(policeCar == null) {
			policeCar = (Instantiate(Resources.Load(Main.Sington().nowCar)) as GameObject).GetComponent<PoliceCar>();
		}
		
		Main.Sington().PlayMusic("bgm");
		
		timeManager = TimeManagerCtrl.Init();
		
	
		
		ui.minimap.policeCar = policeCar.transform;
		// Lights default to on when the key was never saved.
		if(PlayerPrefs.GetInt("IsLightOn",1) == 1) {
			ui.lightButton.IsOn = true;
			policeCar.PlaySound();
		} else {
			ui.lightButton.IsOn = false;
			policeCar.StopSound();
		}
		
		// When a Setting instance exists, its Init is used instead of calling FreshControlType
		// here.
		if(Setting.GetInstance() != null) {
			Setting.GetInstance().Init();
		} else {
			FreshControlType();
		}
		boostButton.GetComponent<tk2dUIItem>().OnClick += OnBoost;
		oliButton.GetComponent<tk2dUIItem>().OnClick += OnOil;
		empButton.GetComponent<tk2dUIItem>().OnClick += OnEmp;
		ui.lightButton.OnToggle += OnLight;
	}
	
	public void FreshControlType() {
			// Scheme 0 uses the on-screen direction pad, 1 gas and brake buttons with tilt, and 2
			// adds left and right buttons and raises the item buttons; other values change
			// nothing.
			contrlType = PlayerPrefs.GetInt("Ctrl",1);
		if(policeCar == null) {
			Debug.Log("policeCar is null");
		}
		if(policeCar.car == null) {
			Debug.Log("policeCar.car is null");
		}
		if(contrlType == 0) {
			ui.carDir.gameObject.SetActive(true);
			ui.gasButton.gameObject.SetActive(false);
			ui.breakButton.gameObject.SetActive(false);
			ui.leftButton.gameObject.SetActive(false);
			ui.rightButton.gameObject.SetActive(false);
			policeCar.car.mobileController = true;
			policeCar.car.useAccelerometerForSteer = true;
			
			
			buttonTransfrom.localPosition = new Vector3(-6.483f,0.1f,0);
			
		} 
		
		if(contrlType == 1) {
			ui.carDir.gameObject.SetActive(false);
			ui.gasButton.gameObject.SetActive(true);
			ui.breakButton.gameObject.SetActive(true);
			ui.leftButton.gameObject.SetActive(false);
			ui.rightButton.gameObject.SetActive(false);
			policeCar.car.mobileController = true;
			policeCar.car.useAccelerometerForSteer = true;
			
			buttonTransfrom.localPosition = new Vector3(-6.483f,0.1f,0);
		}
		
		if(contrlType == 2) {
			ui.carDir.gameObject.SetActive(false);
			ui.gasButton.gameObject.SetActive(true);
			ui.breakButton.gameObject.SetActive(true);
			
			ui.leftButton.gameObject.SetActive(true);
			ui.rightButton.gameObject.SetActive(true);
			policeCar.car.mobileController = true;
			policeCar.car.useAccelerometerForSteer = true;
			
			buttonTransfrom.localPosition = new Vector3(-6.483f,1.18f,0);
		}
	}
	
	void Update () {
		gametime += Time.deltaTime;
		ui.SetTime((int)gametime);
		if(Input.GetKeyDown(KeyCode.Escape)){
			Pause();
		}
		
		
		if(contrlType == 0) {
			// Steering eases toward the pad's x at 10 per second, or back to 0 inside the 0.1 dead
			// zone; releasing the pad zeroes motor and steer.
			if(ui.carDir.isTouch){
				policeCar.car.motorInput = ui.carDir.yinput;
				if(Mathf.Abs(ui.carDir.xinput) > 0.1f){
					policeCar.car.targetStreet = Mathf.MoveTowards(policeCar.car.targetStreet,ui.carDir.xinput,10.0f*Time.deltaTime);
				} else {
					policeCar.car.targetStreet = Mathf.MoveTowards(policeCar.car.targetStreet,0,10.0f*Time.deltaTime);
				}
			} else{
				policeCar.car.motorInput = 0;
				policeCar.car.steerInput = 0;
			}
		}
		
		if(contrlType == 2) {
			policeCar.car.motorInput = ui.motodir;
	
			policeCar.car.targetStreet = Mathf.MoveTowards(policeCar.car.targetStreet,ui.steerdir,5.0f*Time.deltaTime);
		}
		
		if(contrlType == 1) {
			policeCar.car.motorInput = ui.motodir;
			// Under the editor flag, keyboard axes replace both tilt and the on-screen gas value.
			if(Main.Sington().PcEditor) {
				policeCar.car.motorInput = Input.GetAxis("Vertical");
				policeCar.car.targetStreet = Input.GetAxis("Horizontal");
			} else {
				policeCar.car.targetStreet = Input.acceleration.x;
			}
		}
	}
	
	/// <summary>
	/// Decrements the saved count, starts the cooldown, applies the effect, then refreshes the
	/// label; SetNumber runs after UseItem so a count reaching 0 kills the cooldown tween and keeps
	/// the button masked.
	/// </summary>
	void OnBoost() {
		if(boostButton.isCanUse){
			int number = PlayerPrefs.GetInt("Boost",0)-1;
			PlayerPrefs.SetInt("Boost",number);
			boostButton.UseItem();
			policeCar.Boost();
			boostButton.SetNumber(number);
		}
	}
	
	void OnOil() {
		if(oliButton.isCanUse){
			int number = PlayerPrefs.GetInt("Oil",0)-1;
			PlayerPrefs.SetInt("Oil",number);
			oliButton.UseItem();
			policeCar.PutOil();
			oliButton.SetNumber(number);
		}
	}
	
	void OnEmp() {
		if(empButton.isCanUse){
			int number = PlayerPrefs.GetInt("Emp",0)-1;
			PlayerPrefs.SetInt("Emp",number);
			empButton.UseItem();
			policeCar.PutEMP();
			empButton.SetNumber(number);
		}
	}
	
	void OnLight(tk2dUIToggleButton evt) {
		if(evt.IsOn) {
			PlayerPrefs.SetInt("IsLightOn",1);
			policeCar.PlaySound();
		} else {
			PlayerPrefs.SetInt("IsLightOn",0);
			policeCar.StopSound();
		}
	}
	
	void Pause() {
		mainCamera.SetBlur();
		UITweenCtrl.SingTon().Show("Pause");
		ui.inUI.transform.localScale = Vector3.zero;
		// Zeroes the time scale and hides the in-game UI by scaling it to zero; Continue reverses
		// both.
		TimeManager.scale = 0;
	}
	
	void Continue() {
		mainCamera.SetNoBlur();
		UITweenCtrl.SingTon().Hide("Pause");
		ui.inUI.transform.localScale = Vector3.one;
		TimeManager.scale = 1;
	}
	
	void PlayAgain() {
		TimeManager.scale = 1;
		LoadCurrentLevel();
	}
	
	public static void LoadCurrentLevel() {
		ChangeScene.StartChange("Loading");
	}
	
	void NextLevel() {
		// With levels left, nowLevel advances and the player returns to car select; after the last
		// level the cover scene loads.
		if(Main.Sington().nowLevel<Main.Sington().TotalLevelCount){
			Main.Sington().nowLevel++;
			MainMenu();	
		}else{
			TimeManager.scale = 1;
			leaveGameLoading.LeaveGame("Cover");
		}
	}
	
	void MainMenu() {
		TimeManager.scale = 1;
		leaveGameLoading.LeaveGame("CarSelect");
	}
	
	void SelectLevel() {
		TimeManager.scale = 1;
		leaveGameLoading.LeaveGame("LevelSelect");
	}
	
	/// <summary>
	/// Hides the in-game UI and shows the lose info, then five seconds later blurs the camera and
	/// opens the game-over menu.
	/// </summary>
	public void GameOver() {
		ui.inUI.transform.localScale = Vector3.zero;
		ui.pause.transform.localScale = Vector3.zero;
		ui.loseinfo.Show();
		Invoke("ShowGameOver",5.0f);
	}
	
	void ShowGameOver() {
		try
		{
			Debug.Log("开启广告");
			ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
		}
		catch
		{
			Debug.Log("开启广告 Error");
		}
		mainCamera.SetBlur();
		ui.loseinfo.transform.localScale = new Vector3(1,0,1);
		UITweenCtrl.SingTon().Show("GameOver");
	}
	
	public void GameWin() {
		// hasWin makes this run only once even when several callers report the win.
		if(hasWin){
			return;
		}
		hasWin = true;
		policeCar.SetDamageFlag(false);
		
		ui.inUI.transform.localScale = Vector3.zero;
		ui.pause.transform.localScale = Vector3.zero;
		Main.Sington().Play2DSound("Win",1.0f,1,0);
		Invoke("ShowGameWin",3.0f);
	}
	
	void ShowGameWin() {
		try
		{
			Debug.Log("开启广告");
			ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
		}
		catch
		{
			Debug.Log("开启广告 Error");
		}
		mainCamera.SetBlur();
		UITweenCtrl.SingTon().Show("GameWin");
		ui.winmenu.ShowInfo();
	}
	
	public static GameRunCtrl GetSingle() {
		return _single;
	} 
	
	public void SkipMissionInfo() {
		mission.Skip();
	}
	
	[ContextMenu("AddLevelId")]
	public void AddLevelId()
	{
    // Editor context-menu action that completes a level under a random id and shows a tip from the
    // callback.
    RatemeLevelHandler.GetInstance().CompleteLevel(Random.Range(int.MinValue,int.MaxValue).ToString(),()=>{
    
			MessageBox.ShowTip("Show Button", "OK", null);
    });	
	}
}

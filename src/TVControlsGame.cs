/*
 * Drives remote and gamepad navigation for a pause menu, an in-game item bar, a death prompt, a
 * no-offer death prompt and a golden bone prompt. The public *Activate methods set a screen flag
 * and SelectionNo, and play "TVHighlight" on the chosen button and "TVNormal" on the others. Each
 * frame, Update runs the block for each screen flag that is set. A block calls UpdateControlStates
 * to turn input into at most one pressed-button flag, then moves the selection or fires the chosen
 * action on MainLoop, NGUIMessages or the character controllers. ReTime starts a short lockout
 * after most handled presses, so a held stick moves one step at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class TVControlsGame : MonoBehaviour {

	/// <summary>
	/// Screen flags: each one enables its block in Update. The matching *Activate methods set them,
	/// and the screen's own actions or AllScreensReset clear them.
	/// </summary>
	public bool TVPauseScreen=false;
	public bool TVGameScreen=false;
	public bool TVGoldenBoneScreen=false;
	public bool TVDieScreen=false;
	public bool TVDieNoOfferScreen=false;
	public bool CanPress=true;
	/// <summary>
	/// Fetched in Awake for playerId and read for the "A", "B", "X", "Y", shoulder, "Horizontal"
	/// and "Vertical" inputs.
	/// </summary>
	public Rewired.Player player;
	public int playerId = 0; // The Rewired player id of this character
	public Vector3 LeftJoystick;
	public Vector3 RightJoystick;
	/// <summary>
	/// Index of the highlighted button, and its meaning depends on the open screen. Pause: 0
	/// Resume, 1 Home, 2 Options, 3 Quest, 4 Tracker. Item bar: slots 0 to 10. Death and golden
	/// bone prompts: 0 yes, 1 no.
	/// </summary>
	public int SelectionNo=0;
	/// <summary>
	/// Lockout length, counted in UpdateControlStates calls; Awake sets it to 13. ResponseTimeCount
	/// counts it down, and input is read only when the count is 0.
	/// </summary>
	public int ResponseTimeCountMax=0;
	int ResponseTimeCount=0;
	[Header("Buttons & Control States")]
	public bool A_Button_Pressed=false;
	public bool B_Button_Pressed=false;
	public bool X_Button_Pressed=false;
	public bool Y_Button_Pressed=false;
	public bool Left_Button_Pressed=false;
	public bool Right_Button_Pressed=false;
	public bool Up_Button_Pressed=false;
	public bool Down_Button_Pressed=false;
	[Header("Game Screen")]
	public bool CanPressLeftShoulder=false;
	public bool CanPressRightShoulder=false;
	/// <summary>
	/// Bounds of the two item groups on the bar: 0..FirstMaxNo and SecondMinNo..SecondMaxNo. A
	/// shoulder step does not move the index when it already equals one of these values.
	/// CompoundBowButtonActivate sets FirstMaxNo and MediKitsButtonActivate sets the second pair;
	/// until those run, all four are 0.
	/// </summary>
	public int FirstMinNo;
	public int FirstMaxNo;
	public int SecondMinNo;
	public int SecondMaxNo;
	/// <summary>
	/// While ArcheryHit is true the item bar ignores everything but B, and B clears it.
	/// ArcheryCanPress is set true on that press.
	/// </summary>
	public bool ArcheryHit=false;
	public bool ArcheryCanPress=false;
	[Header("Weapons Pistol Replacements")]
	public Animation PistolCompoundAni;
	public Animation PistolCrossbowAni;
	[Header("Weapons Standard")]
	public Animation CompoundBowAni;
	public Animation CrossBowAni;
	[Header("Weapons Others")]
	public Animation WhistleAni;
	public Animation StrapsAni;
	public Animation NightGooglesAni;
	public Animation CampFireAni;
	public Animation AddLogsAni;
	public Animation MirrorAni;
	public Animation ProxMinesAni;
	public Animation MediKitsAni;
	public Animation GasCansAni;
	[Header("Die Screen")]
	public Animation DieYesButtonAni;
	public Animation DieNoButtonAni;
	public Animation DieNoOfferButtonAni;
	[Header("Golden Bone Screen")]
	public Animation BoneYesButtonAni;
	public Animation BoneNoButtonAni;
	[Header("Pause Screen")]
	public Animation PauseResumeButtonAni;
	public Animation PauseHomeButtonAni;
	public Animation PauseOptionsButtonAni;
	public Animation PauseQuestButtonAni;
	public Animation PauseTrackerButtonAni;
	[Header("SFX")]
	public AudioSource ButtonSound;
	public AudioSource ButtonClickSound;
	[Header("Outside Scripts")]
	public MainLoop MainLoop;
	public AIHumanCharacterController AIHumanCharacterController;
	public AHorseCharacterController AHorseCharacterController;
	public NightVisionEffect NightVisionEffect;
	public AIZipLineController AIZipLineController;
	public NGUIMessages NGUIMessages;
	// Use this for initialization
	void Awake(){
		
		// Awake reads MainLoop and CompoundBowAni, so both must be assigned before the component
		// wakes.
		player = Rewired.ReInput.players.GetPlayer(playerId);
		//Animation Lets off so they dont all be used at once
		CompoundBowAni.enabled = false;
		if(MainLoop.AmazonTVVersion){
			ResponseTimeCountMax = 13;
		}else{
			ResponseTimeCountMax = 13;
		}
	}
	/// <summary>
	/// Reads at most one input per call, in this priority: the remote's JoystickButton0, Escape and
	/// arrow keys when MainLoop.AmazonTVVersion is set; then Rewired A, B, X, Y; then the left
	/// stick. The first match sets its flag and returns, so later sources are ignored in that call.
	/// </summary>
	void UpdateControlStates(){

		A_Button_Pressed=false;
		B_Button_Pressed=false;
		X_Button_Pressed=false;
		Y_Button_Pressed=false;
		Left_Button_Pressed=false;
		Right_Button_Pressed=false;
		Up_Button_Pressed=false;
		Down_Button_Pressed=false;

		// Counts down the lockout begun by ReTime. After ReTime sets 13, the 13th following call
		// brings the count to 0 and reads input again, so a held stick repeats once every 13
		// calls.
		if(ResponseTimeCount>0){
			ResponseTimeCount-=1;
		}
		if(ResponseTimeCount==0){
			if(MainLoop.AmazonTVVersion==true){

				// GetKeyDown, like Rewired's GetButtonDown below, is true only in the frame the
				// key goes down, so holding a button does not repeat it.
				if(Input.GetKeyDown(KeyCode.JoystickButton0)){
					A_Button_Pressed=true;
					return;
				}else if(Input.GetKeyDown(KeyCode.Escape)){
					B_Button_Pressed=true;
					return;
				}else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
					Left_Button_Pressed=true;
					return;
				}else if (Input.GetKeyDown(KeyCode.RightArrow)) {
					Right_Button_Pressed=true;
					return;
				}else if (Input.GetKeyDown(KeyCode.UpArrow)) {
					Up_Button_Pressed=true;
					return;
				}else if (Input.GetKeyDown(KeyCode.DownArrow)) {
					Down_Button_Pressed=true;
					return;
				}
				
			}
			
			if(player.GetButtonDown("A")){
				A_Button_Pressed=true;
				return;
			}else if(player.GetButtonDown("B")){
				B_Button_Pressed=true;
				return;
			}else if(player.GetButtonDown("X")){
				X_Button_Pressed=true;
				return;
			}else if(player.GetButtonDown("Y")){
				Y_Button_Pressed=true;
				return;
			}
			
			
			// Axes are clamped to -1..1 before the thresholds are applied.
			LeftJoystick.x=(Mathf.Clamp(player.GetAxis("Horizontal"),-1f,1f));
			LeftJoystick.y=(Mathf.Clamp(player.GetAxis("Vertical"),-1f,1f));
			
			
			// Horizontal is tested before vertical and needs a stronger push. For example, x =
			// -0.6 with y = 0.6 gives Up, while x = -0.8 gives Left whatever y is. The stick is
			// read as a level, not an edge, so only the lockout keeps it from firing on every
			// call.
			if(LeftJoystick.x!=0){
				if(LeftJoystick.x<-0.7f){
					Left_Button_Pressed=true;
					return;
				}else if(LeftJoystick.x>0.7f){
					Right_Button_Pressed=true;
					return;
				}
			}
			if(LeftJoystick.y!=0){
				if(LeftJoystick.y>0.5f){
					Up_Button_Pressed=true;
					return;
				}else if(LeftJoystick.y<-0.5f){
					Down_Button_Pressed=true;
					return;
				}
			}
		}
		
	}
	/// <summary>
	/// Handlers in Update call this before a move or an action, so the same held input is not acted
	/// on again for ResponseTimeCountMax calls.
	/// </summary>
	void ReTime(){
		ResponseTimeCount=ResponseTimeCountMax;
	}
	// Update is called once per frame
	void Update () {
		// Pause moves form two columns. Up/Down walk Resume (0), Home (1), Options (2), and
		// separately Tracker (4) and Quest (3). Right goes from Resume or Home to Tracker and from
		// Options to Quest. Left goes from Quest to Options and from Tracker to Resume.
		if(TVPauseScreen==true){

			
			UpdateControlStates();
		
			
			
			if(Up_Button_Pressed==true){
				if(SelectionNo==1){
					ReTime();
					PauseResumeButtonActivate();
					return;
				}else if(SelectionNo==2){
					ReTime();
					PauseHomeButtonActivate();
					return;
				}else if(SelectionNo==3){
					ReTime();
					PauseTrackerButtonActivate();
					return;
				}
				//Up
			}
			if(Down_Button_Pressed==true){
				if(SelectionNo==0){
					ReTime();
					PauseHomeButtonActivate();
					return;
				}else if(SelectionNo==1){
					ReTime();
					PauseOptionsButtonActivate();
					return;
				}else if(SelectionNo==4){
					ReTime();
					PauseQuestButtonActivate();
					return;
				}
				//Down
			}
			if(Right_Button_Pressed==true){
				if(SelectionNo==0 || SelectionNo==1){
					ReTime();
					PauseTrackerButtonActivate();
					return;
				}else if(SelectionNo==2){
					ReTime();
					PauseQuestButtonActivate();
					return;
				}
				//Right
			}
			if(Left_Button_Pressed==true){
				if(SelectionNo==3){
					ReTime();
					PauseOptionsButtonActivate();
					return;
				}else if(SelectionNo==4){
					ReTime();
					PauseResumeButtonActivate();
					return;
				}
				//Left
			}
			// Every choice except Tracker (4) clears the pause flag; Tracker toggles the tracker
			// and keeps the menu open. During the tutorial, Resume ends the tutorial instead of
			// sending PauseResumeClicked.
			if(A_Button_Pressed==true){
				//Fire
				if(SelectionNo==0){
					ReTime();
					if(MainLoop.Tutorial==true){
						MainLoop.TutorialEnd();
					}else{
						NGUIMessages.PauseResumeClicked();
					}
					TVPauseScreen=false;
					return;
				}else if(SelectionNo==1){
					ReTime();
					MainLoop.GameFadeOut();
					TVPauseScreen=false;
					return;
				}else if(SelectionNo==2){
					ReTime();
					MainLoop.OptionsClicked();
					TVPauseScreen=false;
					return;
				}else if(SelectionNo==3){
					ReTime();
					NGUIMessages.QuestClicked();
					TVPauseScreen=false;
					return;
				}else if(SelectionNo==4){
					ReTime();
					MainLoop.TrackerToggle();
					return;
				}
			}
			// B resumes without calling ReTime.
			if(B_Button_Pressed==true){
				NGUIMessages.PauseResumeClicked();
				TVPauseScreen=false;
				return;
			}
			// Y is read straight from Rewired, so it resumes even while the lockout is still
			// counting down.
			if(player.GetButtonDown("Y")){
				NGUIMessages.PauseResumeClicked();
				TVPauseScreen=false;
				return;
			}
		}
		//Pause Screen Over
		if(TVGameScreen==true){

				
			UpdateControlStates();
			
			// While an arrow hit is pending, the block returns every frame. Only a B press read
			// after the lockout calls ArrowTouchScreen and clears ArcheryHit.
			if(ArcheryHit==true){
				if(B_Button_Pressed==true){
					ReTime();
					ArcheryCanPress=true;
					AIHumanCharacterController.ArrowTouchScreen();
					ArcheryHit=false;
				}
				return;
			}

			// Shoulder buttons are read straight from Rewired and skip the lockout. Left raises
			// the index and Right lowers it. The guards keep Left from running at 10 and Right
			// from running at 0.
			if(player.GetButtonDown("LeftTopShoulder") && SelectionNo<10){
				WeaponsLeftSelect();
				return;
			}
			if(player.GetButtonDown("RightTopShoulder") && SelectionNo>0){
				WeaponsRightSelect();
				return;
			}
			// Y uses the item in the current slot. Slots 0 and 1 use the pistol when its item
			// object is active, then rerun their highlight; for slot 0 that also recomputes
			// FirstMaxNo.
			if(player.GetButtonDown("Y")){
				if(SelectionNo==0){
					if(AIHumanCharacterController.ItemPistolCompoundObj.activeSelf==true){
						AIHumanCharacterController.UsePistol();
					}else{
						AIHumanCharacterController.UseCompoundBow();
					}
					CompoundBowButtonActivate();
					return;
				}else if(SelectionNo==1){
					if(AIHumanCharacterController.ItemPistolObj.activeSelf==true){
						AIHumanCharacterController.UsePistol();
					}else{
						AIHumanCharacterController.UsePistolCrossbow();
					}
					CrossBowButtonActivate();
					return;
				}else if(SelectionNo==2){
					AHorseCharacterController.Whistle();
					return;
				}else if(SelectionNo==3){
					AIZipLineController.ZipLineStrapOnSetUp();
					return;
				}else if(SelectionNo==4){
					AIHumanCharacterController.NightVisionToggle();
					NightVisionEffect.GooglesOn();
					return;
				}else if(SelectionNo==5){
					// Building a fire moves the highlight to Add Logs (slot 6).
					AIHumanCharacterController.BuildCampFire();
					AddLogButtonActivate();
					return;
				}else if(SelectionNo==6){
					AIHumanCharacterController.AddLogCampFire();
					return;
				}else if(SelectionNo==7){
					// Slot 7 is highlighted through MirrorAni but calls UsePortal.
					AIHumanCharacterController.UsePortal();
					return;
				}else if(SelectionNo==8){
					AIHumanCharacterController.UseProxMine();
					return;
				}else if(SelectionNo==9){
					AIHumanCharacterController.UseMediKit();
					return;
				}else if(SelectionNo==10){
					AIHumanCharacterController.UseGasCanister();
					return;
				}
			}
		}
		// Death prompt: 0 plays the death ad and clears every screen flag, and 1 returns to the
		// menu. Left and Right only switch from the opposite side.
		if(TVDieScreen==true){
			UpdateControlStates();
			
			if(Right_Button_Pressed==true && SelectionNo==0){
				ReTime();
				DieNoButtonActivate();
				return;
				//Right
			}
			if(Left_Button_Pressed==true && SelectionNo==1){
				ReTime();
				DieYesButtonActivate();
				return;
				//Left
			}
			if(A_Button_Pressed==true){
				if(SelectionNo==0){
					ReTime();
					MainLoop.PlayDieAd();
					AllScreensReset();
					return;
				}else if(SelectionNo==1){
					ReTime();
					MainLoop.GameToMenu();
					return;
				}
			}
			
		}
		// Golden bone prompt: 0 calls BoneGoldYes then GoBuyGoldenTicket, and 1 calls BoneGoldNo.
		// Either choice clears the golden bone flag.
		if(TVGoldenBoneScreen==true){
			UpdateControlStates();
			
			if(Right_Button_Pressed==true && SelectionNo==0){
				ReTime();
				GoldenBoneNoButtonActivate();
				return;
				//Right
			}
			if(Left_Button_Pressed==true && SelectionNo==1){
				ReTime();
				GoldenBoneYesButtonActivate();
				return;
				//Left
			}
			if(A_Button_Pressed==true){
				if(SelectionNo==0){
					ReTime();
					MainLoop.OurAIHumanCharController.BoneGoldYes();
					MainLoop.GoBuyGoldenTicket();
					TVGoldenBoneScreen=false;
					return;
				}else if(SelectionNo==1){
					ReTime();
					MainLoop.OurAIHumanCharController.BoneGoldNo();
					TVGoldenBoneScreen=false;
					return;
				}
			}
			
		}
		// Only A is handled here, and it returns to the menu.
		if(TVDieNoOfferScreen==true){
			UpdateControlStates();
			if(A_Button_Pressed==true){
				ReTime();
				MainLoop.GameToMenu();
				return;
			}
		}
	}
	/// <summary>
	/// Steps the selection down by one unless SelectionNo already equals FirstMinNo or SecondMinNo.
	/// It then falls through the checks from 9 to 0: each slot whose item object is inactive lowers
	/// the index again, and the first active one is highlighted. The checks must stay in descending
	/// order for this cascade to work. Slot 0 has no check, so the walk ends there at worst.
	/// Example: from 6 with Campfire and Goggles inactive and Straps active, the index goes 6→5→4→3
	/// and Straps is highlighted.
	/// </summary>
	public void WeaponsRightSelect(){
		if(MainLoop.TVVersion==false){return;}
		if((SelectionNo!=FirstMinNo) && (SelectionNo!=SecondMinNo)){
			SelectionNo-=1;
		}
		if(SelectionNo==9){
			if(AIHumanCharacterController.ItemMediKitObj.activeSelf==true){
				MediKitsButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==8){
			if(AIHumanCharacterController.ItemMinesObj.activeSelf==true){
				ProxMinesButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}if(SelectionNo==7){
			if(AIHumanCharacterController.ItemMirrorObj.activeSelf==true){
				MirrorButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==6){
			if(AIHumanCharacterController.TVAddLogsButtonObj.activeSelf==true){
				AddLogButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==5){
			if(AIHumanCharacterController.TVCampFireButtonObj.activeSelf==true){
				BuildCampFireButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==4){
			if(AIHumanCharacterController.TVNightGooglesButtonObj.activeSelf==true){
				NightGooglesButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==3){
			if(AIHumanCharacterController.ItemStrapObj.activeSelf==true){
				StrapButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==2){
			if(AIHumanCharacterController.ItemWhistleObj.activeSelf==true){
				WhistleButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==1){
			if(AIHumanCharacterController.ItemPistolCrossbowObj.activeSelf==true || AIHumanCharacterController.ItemPistolObj.activeSelf==true){
				CrossBowButtonActivate();
			}else{
				SelectionNo-=1;
			}
		}
		if(SelectionNo==0){
			CompoundBowButtonActivate();
		}
	}
	
	/// <summary>
	/// Mirror of WeaponsRightSelect: it steps up unless SelectionNo equals FirstMaxNo or
	/// SecondMaxNo, then cascades upward through slots 1 to 10 in ascending order, skipping
	/// inactive items. Example with FirstMaxNo 4: from 1, with no whistle or straps and goggles
	/// active, the index goes 1→2→3→4 and Goggles is highlighted. Pressing again at 4 leaves it
	/// there.
	/// </summary>
	public void WeaponsLeftSelect(){
		if(MainLoop.TVVersion==false){return;}
		if((SelectionNo!=FirstMaxNo) && (SelectionNo!=SecondMaxNo)){
			SelectionNo+=1;
		}
		if(SelectionNo==1){
			if(AIHumanCharacterController.ItemPistolCrossbowObj.activeSelf==true || AIHumanCharacterController.ItemPistolObj.activeSelf==true){
				CrossBowButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		if(SelectionNo==2){
			if(AIHumanCharacterController.ItemWhistleObj.activeSelf==true){
				WhistleButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		if(SelectionNo==3){
			if(AIHumanCharacterController.ItemStrapObj.activeSelf==true){
				StrapButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		if(SelectionNo==4){
			if(AIHumanCharacterController.TVNightGooglesButtonObj.activeSelf==true){
				NightGooglesButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		if(SelectionNo==5){
			if(AIHumanCharacterController.TVCampFireButtonObj.activeSelf==true){
				BuildCampFireButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		if(SelectionNo==6){
			if(AIHumanCharacterController.TVAddLogsButtonObj.activeSelf==true){
				AddLogButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		if(SelectionNo==7){
			if(AIHumanCharacterController.ItemMirrorObj.activeSelf==true){
				MirrorButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		if(SelectionNo==8){
			if(AIHumanCharacterController.ItemMinesObj.activeSelf==true){
				ProxMinesButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}if(SelectionNo==9){
			if(AIHumanCharacterController.ItemMediKitObj.activeSelf==true){
				MediKitsButtonActivate();
			}else{
				SelectionNo+=1;
			}
		}
		// Slot 10 is the top. Without a gas can, the selection is handed to WeaponsRightSelect,
		// which steps from 10 back down to the nearest active slot below.
		if(SelectionNo==10){
			if(AIHumanCharacterController.ItemGasCanObj.activeSelf==true){
				GasCansButtonActivate();
			}else{
				WeaponsRightSelect();
			}
		}
	}
	
	
	
	/// <summary>
	/// Highlights slot 0 and recomputes FirstMaxNo as the highest of slots 2 to 6 whose object is
	/// active, or 1 if none is. The checks run in ascending order so the last match wins; for
	/// example, with the whistle and goggles active, FirstMaxNo ends at 4.
	/// </summary>
	public void CompoundBowButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		FirstMinNo=0;
		FirstMaxNo=1;
		if(AIHumanCharacterController.ItemWhistleObj.activeSelf==true){
			FirstMaxNo=2;
		}
		if(AIHumanCharacterController.ItemStrapObj.activeSelf==true){
			FirstMaxNo=3;
		}
		if(AIHumanCharacterController.TVNightGooglesButtonObj.activeSelf==true){
			FirstMaxNo=4;
		}
		if(AIHumanCharacterController.TVCampFireButtonObj.activeSelf==true){
			FirstMaxNo=5;
		}
		if(AIHumanCharacterController.TVAddLogsButtonObj.activeSelf==true){
			FirstMaxNo=6;
		}
		TVGameScreen=true;
		SelectionNo=0;
		// WeaponsAllOff runs before the highlight, so the highlight is the last cross-fade queued
		// on this button.
		WeaponsAllOff();
		if(AIHumanCharacterController.ItemCompoundBowBigObj.activeSelf==true){
			PistolCompoundAni.enabled=false;
			PistolCompoundAni.enabled=true;
			PistolCompoundAni.CrossFade("TVHighlight");
		}else{
			// Toggling enabled also re-enables the component that Awake switched off.
			CompoundBowAni.enabled=false;
			CompoundBowAni.enabled=true;
			CompoundBowAni.CrossFade("TVHighlight");
		}
	}
	/// <summary>
	/// Same pattern for slot 1, using the pistol crossbow button when ItemPistolCrossbowBigObj is
	/// active. It leaves the group bounds alone.
	/// </summary>
	public void CrossBowButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGameScreen=true;
		SelectionNo=1;
		WeaponsAllOff();
		if(AIHumanCharacterController.ItemPistolCrossbowBigObj.activeSelf==true){
			PistolCrossbowAni.enabled=false;
			PistolCrossbowAni.enabled=true;
			PistolCrossbowAni.CrossFade("TVHighlight");
		}else{
			CrossBowAni.enabled=false;
			CrossBowAni.enabled=true;
			CrossBowAni.CrossFade("TVHighlight");
		}
		
	}	
	/// <summary>
	/// Slots 2 to 8 and slot 10 share one pattern: set the game-screen flag, set SelectionNo to the
	/// slot, fade every item button to normal, then highlight this one.
	/// </summary>
	public void WhistleButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGameScreen=true;
		WhistleAni.enabled=false;
		WhistleAni.enabled=true;
		SelectionNo=2;
		WeaponsAllOff();
		WhistleAni.CrossFade("TVHighlight");
	}	
	public void StrapButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGameScreen=true;
		StrapsAni.enabled=false;
		StrapsAni.enabled=true;
		SelectionNo=3;
		WeaponsAllOff();
		StrapsAni.CrossFade("TVHighlight");
	}
	public void NightGooglesButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGameScreen=true;
		NightGooglesAni.enabled=false;
		NightGooglesAni.enabled=true;
		SelectionNo=4;
		WeaponsAllOff();
		NightGooglesAni.CrossFade("TVHighlight");
	}
	public void BuildCampFireButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGameScreen=true;
		CampFireAni.enabled=false;
		CampFireAni.enabled=true;
		SelectionNo=5;
		WeaponsAllOff();
		CampFireAni.CrossFade("TVHighlight");
	}
	public void AddLogButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGameScreen=true;
		AddLogsAni.enabled=false;
		AddLogsAni.enabled=true;
		SelectionNo=6;
		WeaponsAllOff();
		AddLogsAni.CrossFade("TVHighlight");
	}
	public void MirrorButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGameScreen=true;
		MirrorAni.enabled=false;
		MirrorAni.enabled=true;
		SelectionNo=7;
		WeaponsAllOff();
		MirrorAni.CrossFade("TVHighlight");
	}
	
	public void ProxMinesButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		ProxMinesAni.enabled=false;
		TVGameScreen=true;
		ProxMinesAni.enabled=true;
		SelectionNo=8;
		WeaponsAllOff();
		ProxMinesAni.CrossFade("TVHighlight");
	}
	
	/// <summary>
	/// Also recomputes the second group. SecondMinNo starts at 7 and rises by one for each of the
	/// mirror and mines that is inactive. SecondMaxNo is 10 when a gas can is active, otherwise 9.
	/// With mirror, mines and gas can all active, the group is 7..10.
	/// </summary>
	public void MediKitsButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		SecondMinNo=7;
		SecondMaxNo=9;
		if(AIHumanCharacterController.ItemMirrorObj.activeSelf==false){
			SecondMinNo+=1;
		}
		
		if(AIHumanCharacterController.ItemMinesObj.activeSelf==false){
			SecondMinNo+=1;
		}
		
		if(AIHumanCharacterController.ItemGasCanObj.activeSelf==true){
			SecondMaxNo=10;
		}
		
		
		MediKitsAni.enabled=false;
		TVGameScreen=true;
		MediKitsAni.enabled=true;
		SelectionNo=9;
		WeaponsAllOff();
		MediKitsAni.CrossFade("TVHighlight");
	}
	public void GasCansButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		GasCansAni.enabled=false;
		TVGameScreen=true;
		GasCansAni.enabled=true;
		SelectionNo=10;
		WeaponsAllOff();
		GasCansAni.CrossFade("TVHighlight");
	}
	
	/// <summary>
	/// Fades every item button, both pistol variants included, to "TVNormal". It does not touch the
	/// pause or prompt buttons or SelectionNo.
	/// </summary>
	public void WeaponsAllOff(){
		PistolCompoundAni.CrossFade("TVNormal");
		PistolCrossbowAni.CrossFade("TVNormal");
		CrossBowAni.CrossFade("TVNormal");
		CompoundBowAni.CrossFade("TVNormal");
		WhistleAni.CrossFade("TVNormal");
		StrapsAni.CrossFade("TVNormal");
		NightGooglesAni.CrossFade("TVNormal");
		CampFireAni.CrossFade("TVNormal");
		AddLogsAni.CrossFade("TVNormal");
		MirrorAni.CrossFade("TVNormal");
		ProxMinesAni.CrossFade("TVNormal");
		MediKitsAni.CrossFade("TVNormal");
		GasCansAni.CrossFade("TVNormal");
	}
	/// <summary>
	/// With every flag cleared, Update ignores input until an *Activate method sets one again.
	/// </summary>
	public void AllScreensReset(){
		TVPauseScreen=false;
		TVGameScreen=false;
		TVGoldenBoneScreen=false;
		TVDieScreen=false;
		TVDieNoOfferScreen=false;
	}
	//Golden Screen
	public void GoldenBoneYesButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVGoldenBoneScreen=true;
		CanPress=false;
		SelectionNo=0;
		BoneYesButtonAni.CrossFade("TVHighlight");
		BoneNoButtonAni.CrossFade("TVNormal");
	}	
	/// <summary>
	/// Only moves the highlight to No and does not set the screen flag. Being private, it is
	/// reached only from the open prompt.
	/// </summary>
	void GoldenBoneNoButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		SelectionNo=1;
		BoneNoButtonAni.CrossFade("TVHighlight");
		BoneYesButtonAni.CrossFade("TVNormal");
	}	
	//Die Screen
	public void DieYesButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVDieScreen=true;
		CanPress=false;
		SelectionNo=0;
		DieYesButtonAni.CrossFade("TVHighlight");
		DieNoButtonAni.CrossFade("TVNormal");
	}	
	void DieNoButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		SelectionNo=1;
		DieNoButtonAni.CrossFade("TVHighlight");
		DieYesButtonAni.CrossFade("TVNormal");
	}	
	/// <summary>
	/// Leaves SelectionNo unchanged, since this screen handles only A.
	/// </summary>
	public void DieNoOfferButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		CanPress=false;
		TVDieNoOfferScreen=true;
		DieNoOfferButtonAni.CrossFade("TVHighlight");
	}	
	//Pause Screen
	public void PauseResumeButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		TVPauseScreen=true;
		TVGameScreen=false;
		SelectionNo=0;
		PauseResumeButtonAni.CrossFade("TVHighlight");
		PauseHomeButtonAni.CrossFade("TVNormal");
		PauseOptionsButtonAni.CrossFade("TVNormal");
		PauseQuestButtonAni.CrossFade("TVNormal");
		PauseTrackerButtonAni.CrossFade("TVNormal");
	}
	/// <summary>
	/// Also sets the pause flag, so it can open the menu with Home already selected.
	/// </summary>
	public void PauseHomeButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		CanPress=false;
		TVPauseScreen=true;
		TVGameScreen=false;
		SelectionNo=1;
		PauseHomeButtonAni.CrossFade("TVHighlight");
		PauseResumeButtonAni.CrossFade("TVNormal");
		PauseOptionsButtonAni.CrossFade("TVNormal");
		PauseQuestButtonAni.CrossFade("TVNormal");
		PauseTrackerButtonAni.CrossFade("TVNormal");
	}	
	/// <summary>
	/// Options, Quest and Tracker are private and only move the highlight within an open menu. Each
	/// one fades back at least the buttons it can be reached from.
	/// </summary>
	void PauseOptionsButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		SelectionNo=2;
		PauseOptionsButtonAni.CrossFade("TVHighlight");
		PauseHomeButtonAni.CrossFade("TVNormal");
		PauseQuestButtonAni.CrossFade("TVNormal");
	}	
	void PauseQuestButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		SelectionNo=3;
		PauseQuestButtonAni.CrossFade("TVHighlight");
		PauseHomeButtonAni.CrossFade("TVNormal");
		PauseOptionsButtonAni.CrossFade("TVNormal");
		PauseTrackerButtonAni.CrossFade("TVNormal");
	}	
	void PauseTrackerButtonActivate(){
		if(MainLoop.TVVersion==false){return;}
		SelectionNo=4;
		PauseTrackerButtonAni.CrossFade("TVHighlight");
		PauseResumeButtonAni.CrossFade("TVNormal");
		PauseHomeButtonAni.CrossFade("TVNormal");
		PauseQuestButtonAni.CrossFade("TVNormal");
	}	
}

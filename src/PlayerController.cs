/*
 * Drives the first-person player from input each frame: movement and yaw, weapon animation, firing
 * and reloading, fire-mode toggling, cursor and help toggles, and weapon switching with the scroll
 * wheel. Weapons are scene objects tagged PlayerWeapon; only the one at CurrentWeaponIndex stays
 * active, and a switch plays its dropout clip, then a coroutine swaps to the new weapon once that
 * clip's length has passed. Each frame ends by copying the active weapon's ammo counts into public
 * fields that the HUD reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour {
	
	[HideInInspector]
	public int CurrentAmmoInClip;
	[HideInInspector]
	public int CurrentAmmoInPocket;
	public GameObject MainWeaponGO;
	public int CurrentWeaponIndex;
	public float PlayerMoveSpeed=10f;

	public List <GameObject> WeaponsList = new List <GameObject>();
	private Weapon MainWeaponSCRIPT;
	private Animation WeaponAnimation;
	private bool WeaponChanging;
	private CharacterController MyPlayerController;
	private Transform PlayerTransform;
	private Vector3 Movement;
	private bool ShotAnim;
	private bool ReloadAnim;
	
	private bool ShowGameInstructions;
	
	void Start () {
		
		WeaponsList.AddRange(GameObject.FindGameObjectsWithTag(TagsManager.PlayerWeapon));
		// CurrentWeaponIndex must be a valid index into the found weapons before this line runs.
		MainWeaponGO = WeaponsList[CurrentWeaponIndex];
		MainWeaponSCRIPT = MainWeaponGO.GetComponent<Weapon>();
		// Called after MainWeaponSCRIPT is set, because HideWeapons uses that script's dropout
		// clip name for every weapon.
		HideWeapons();
		WeaponAnimation = MainWeaponGO.animation;
		PlayerTransform = transform;
		MyPlayerController = GetComponent<CharacterController>();
		
	}
	
	void Update () {
		
		float MoveFactor_H = Input.GetAxis("Horizontal");
		float MoveFactor_V = Input.GetAxis("Vertical");
		
		// Walk or idle clips only blend while no reload or switch is running, so those clips are
		// not interrupted.
		if(!MainWeaponSCRIPT.Reloading && !WeaponChanging){
			if(MoveFactor_H!=0 || MoveFactor_V !=0){
				WeaponAnimation.CrossFade(MainWeaponSCRIPT.WalkAnimName,0.33f,PlayMode.StopAll);
			}
			else if(MoveFactor_H == 0 || MoveFactor_V == 0){
				WeaponAnimation.CrossFade(MainWeaponSCRIPT.IdleAnimName,0.33f,PlayMode.StopAll);
			}
		}
		
		PlayerMovement(MoveFactor_V,MoveFactor_H);
		// Yaw turns the whole player by 12 degrees per unit of mouse X input.
		PlayerTransform.Rotate(0f, Input.GetAxis("Mouse X")*12, 0f);
		
		ShotAnim = Input.GetButton("Fire1");
		ReloadAnim = Input.GetKeyDown(KeyCode.R);
		
		if(ShotAnim && MainWeaponGO != null){
			MainWeaponSCRIPT.Shooting();
		}
		
		if(ReloadAnim && MainWeaponGO != null){
			MainWeaponSCRIPT.WeaponReload();
		}
		
		if(Input.GetKeyDown(KeyCode.K)){
			Screen.showCursor = !Screen.showCursor;
			Screen.lockCursor = !Screen.lockCursor;
		}
		
		// Only the weapon object named "AutoRifle" can toggle single-shot mode.
		if(Input.GetKeyDown(KeyCode.X) && (MainWeaponGO.name == "AutoRifle")){
			MainWeaponSCRIPT.SingleShotMode = !MainWeaponSCRIPT.SingleShotMode;
		}
		
		if(Input.GetKeyDown(KeyCode.I)){
			ShowGameInstructions = !ShowGameInstructions;
		}
		
		if(Input.GetAxis("Mouse ScrollWheel")>0){
			CurrentWeaponIndex++;
			// Wraps forward: with 3 weapons, index 2 becomes 3, which is above 2, so it returns to
			// 0.
			if(CurrentWeaponIndex> WeaponsList.Count-1){
				CurrentWeaponIndex = 0;
			}
			// Once wrap mode stops the dropout at its end, and its length is the delay before the
			// swap; a scroll during a change cancels the pending swap and starts it anew.
			WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].wrapMode = WrapMode.Once;
			WeaponAnimation.Play(MainWeaponSCRIPT.DropoutAnimName, PlayMode.StopAll);
			WeaponChanging = true;
			StopAllCoroutines();
			StartCoroutine(WeaponChange(WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].length));
		}
		if(Input.GetAxis("Mouse ScrollWheel")<0){
			CurrentWeaponIndex--;
			// Wraps backward: index 0 becomes -1, so it goes to the last weapon, Count - 1.
			if(CurrentWeaponIndex<0){
				CurrentWeaponIndex = WeaponsList.Count-1;
			}
			WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].wrapMode = WrapMode.Once;
			WeaponAnimation.Play(MainWeaponSCRIPT.DropoutAnimName, PlayMode.StopAll);
			WeaponChanging = true;
			StopAllCoroutines();
			StartCoroutine(WeaponChange(WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].length));
		}
		
		// Mirrored here each frame for SimpleGUI, which reads these fields in LateUpdate.
		CurrentAmmoInClip = MainWeaponSCRIPT.CurrentAmmoInClip;
		CurrentAmmoInPocket = MainWeaponSCRIPT.CurrentAmmoInPocket;
	}
	
	void OnGUI(){
		if(ShowGameInstructions){
			// Rows sit at height divided by 1.7 down to 1.2; on a 1080 px screen that gives about
			// 635, 675, 720, 771, 831 and 900 px from the top.
			GUI.TextField(new Rect(Screen.width/25f, Screen.height/1.7f, 280, 20), "Use 'WSAD' - Movement",50);
			GUI.TextField(new Rect(Screen.width/25f, Screen.height/1.6f, 280, 20), "Use 'LeftMouseButton' - Shooting",50);
			GUI.TextField(new Rect(Screen.width/25f, Screen.height/1.5f, 280, 20), "Use 'MouseScrollWheel' - Change Weapon",50);
			GUI.TextField(new Rect(Screen.width/25f, Screen.height/1.4f, 280, 20), "Press 'R' - Reload Weapon",50);
			GUI.TextField(new Rect(Screen.width/25f, Screen.height/1.3f, 280, 20), "Press 'X' - Change Shooting Mode",50);
			GUI.TextField(new Rect(Screen.width/25f, Screen.height/1.2f, 280, 20), "Press 'K' - Show and Hide Mouse Cursor",50);
		}
		else{
			GUI.TextField(new Rect(Screen.width/25f, Screen.height/1.1f, 280, 20), "Press 'I' - Show and Hide Game Instructions",50);
		}
	}
	
	
	IEnumerator WeaponChange(float ChangeTime){
		yield return new WaitForSeconds(ChangeTime);
		// Runs after the dropout delay: it clears the changing flag, hides the old weapon, shows
		// the new one and refreshes the cached script and animation.
		WeaponChanging = false;
		MainWeaponGO.SetActive(false);
		MainWeaponGO = WeaponsList[CurrentWeaponIndex];
		MainWeaponGO.SetActive(true);
		MainWeaponSCRIPT = MainWeaponGO.GetComponent<Weapon>();
		WeaponAnimation= MainWeaponGO.animation;
		// Rewinding makes the drop-in clip start from its first frame.
		WeaponAnimation.Rewind(MainWeaponSCRIPT.DropinAnimName);
		WeaponAnimation.Play(MainWeaponSCRIPT.DropinAnimName, PlayMode.StopAll);
	}
	
	void HideWeapons(){
		for(int i = 0; i<WeaponsList.Count;i++){
		 if(i!=CurrentWeaponIndex){
			WeaponsList[i].animation.Play(MainWeaponSCRIPT.DropoutAnimName, PlayMode.StopAll);
		 	WeaponsList[i].SetActive(false);
		     }
		}
	}
		
	void PlayerMovement(float MoveFactor_V, float MoveFactor_H){
		
		// Input is scaled by speed and then by frame time, and gravity, tripled, is added after
		// scaling, so it is not multiplied by the input.
		Movement +=(PlayerTransform.forward*MoveFactor_V*PlayerMoveSpeed);
		Movement +=(PlayerTransform.right*MoveFactor_H*PlayerMoveSpeed);
		Movement *= Time.deltaTime;
		Movement +=(Physics.gravity*Time.deltaTime*3);
		MyPlayerController.Move(Movement);
	}
}

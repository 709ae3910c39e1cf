/*
 * Builds the HUD from child GUI elements: Awake sizes and places a crosshair and text labels from
 * the object's own viewport position and the screen size, then resets that position so the pixel
 * offsets apply from the screen origin. LateUpdate runs after the controllers' Update calls and
 * writes the player's ammo and health into the labels.
 */
using UnityEngine;

public class SimpleGUI : MonoBehaviour {
	private PlayerController PlayerCtrl;
	private Health PlayerHlth;
	private string CurrentAmmoCP;
	private string CurrentAmmoPT;
	private int CurrentHealth;
	private GUITexture CrossAim;
	private GUIText AProj;
	private GUIText ADev;
	private GUIText CAmmo;
	private GUIText CHealth;
	private Vector2 CA_Position;
	private float SizeTransformX;
	private float SizeTransformY;
	private float SizePixelX;
	private float SizePixelY;
	private float CrossAimSize = 2.2f;
	private float CASize;
	private int FontSize;
	
	void Awake () {
		// Children are found by exact name, so renaming them in the scene breaks this lookup.
		CrossAim = transform.FindChild("crossaimgo").GetComponent<GUITexture>();
		AProj = transform.FindChild("AProj").GetComponent<GUIText>();
		ADev = transform.FindChild("ADev").GetComponent<GUIText>();
		CAmmo= transform.FindChild("CAmmo").GetComponent<GUIText>();
		CHealth= transform.FindChild("CHealth").GetComponent<GUIText>();
		
		// The crosshair side is 4.4% of screen width, so a 1920 px wide screen gives about 84 px.
		CASize = (CrossAimSize/50)*Screen.width;
		SizePixelX = Screen.width/100f;
		SizePixelY = Screen.height/100f;
		SizeTransformX = transform.position.x*100;
		SizeTransformY = transform.position.y*100;
		
		// position.x times 100 times width/100 is position.x times width in pixels: on a 1920 px
		// screen with x of 0.5 that is 960, minus CASize/10 of about 8.4, so about 951.6.
		CA_Position = new Vector2(SizePixelX*SizeTransformX - CASize/10,SizePixelY*SizeTransformY - CASize/10);
		CrossAim.pixelInset = new Rect(CA_Position.x, CA_Position.y, CASize, CASize);
		ADev.pixelOffset = new Vector2(CA_Position.x,CA_Position.y);
		AProj.pixelOffset = new Vector2(CA_Position.x,CA_Position.y);
		CAmmo.pixelOffset = new Vector2(CA_Position.x,CA_Position.y);
		CHealth.pixelOffset = new Vector2(CA_Position.x,CA_Position.y);
		
		// Text scales with the crosshair: about 84 px divided by 1.4 gives font size 60.
		FontSize = (int)(CASize/1.4f);
		AProj.fontSize = FontSize;
		ADev.fontSize = FontSize;
		CAmmo.fontSize = FontSize;
		CHealth.fontSize = FontSize;
		
		transform.position = Vector3.zero;
		
		PlayerCtrl = GameObject.FindGameObjectWithTag(TagsManager.Player).GetComponent<PlayerController>();
		PlayerHlth = GameObject.FindGameObjectWithTag(TagsManager.Player).GetComponent<Health>();
	}
	
	void LateUpdate () {
		CurrentAmmoPT = PlayerCtrl.CurrentAmmoInPocket.ToString();
		CurrentAmmoCP = PlayerCtrl.CurrentAmmoInClip.ToString();
		CurrentHealth = (int)PlayerHlth.CurrentHealth;
		
		CAmmo.text = "Ammo: "+CurrentAmmoCP+" / "+CurrentAmmoPT;
		CHealth.text = "Health: "+CurrentHealth.ToString();
	}
}

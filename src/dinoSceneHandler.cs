/*
 * Spawns the dinosaurs for the game scene once, at Start, based on MainMenuHandler.levelSelected
 * chosen in the menu. For levels 1 to 8 it sets the skybox and instantiates a fixed list of
 * prefabs. Each goes at the position of a marker found by its absolute hierarchy path,
 * /LevelN/DinoK/Location or /LevelN/BigDinoK/Location, with identity rotation. playerAI later
 * compares its own spawn position with the same markers to pick its waypoint tags, so the markers
 * and this mapping must stay in step. Any other levelSelected value spawns nothing and leaves the
 * skybox unchanged.
 */
using UnityEngine;

public class dinoSceneHandler : MonoBehaviour {

	// mobs that can be instantiated on previous loadings
	public GameObject spinosaurus;
	public GameObject brontosaurus;
	public GameObject carnotaurus;
	public GameObject ankylosaurus_exp4;
	public GameObject stegosaurus;
	public GameObject triceratops;
	public GameObject tiranosaurus;
	public GameObject velociraptor;
	
	// skyboxes for each loading
	public Material morningSunny;
	public Material blueLining;
	public Material greenLining;
	public Material volcanic;
	
	// the location we find for instantiate the mobs
	private GameObject location;
	
	private void Start (){
		ActivateObjects();
	}
		
	private void Update () {
	}
	
	// activate the mobs based on the name of the loading and where we want them to instantiate
	private void ActivateObjects(){
		if(MainMenuHandler.levelSelected==1){
			RenderSettings.skybox=morningSunny;
			location=GameObject.Find("/Level1/Dino1/Location");
			Instantiate(spinosaurus,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level1/Dino2/Location");
			Instantiate(brontosaurus,location.transform.position,Quaternion.identity);
		}else if(MainMenuHandler.levelSelected==2){
			RenderSettings.skybox=morningSunny;
			location=GameObject.Find("/Level2/Dino1/Location");
			Instantiate(brontosaurus,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level2/Dino2/Location");
			Instantiate(spinosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level2/Dino3/Location");
			Instantiate(brontosaurus,location.transform.position,Quaternion.identity);
		}else if(MainMenuHandler.levelSelected==3){
			RenderSettings.skybox=blueLining;
			location=GameObject.Find("/Level3/Dino1/Location");
			Instantiate(spinosaurus,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level3/Dino2/Location");
			Instantiate(carnotaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level3/Dino3/Location");
			Instantiate(brontosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level3/Dino4/Location");
			Instantiate(carnotaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level3/Dino5/Location");
			Instantiate(spinosaurus,location.transform.position,Quaternion.identity);
			
		}else if(MainMenuHandler.levelSelected==4){
			RenderSettings.skybox=blueLining;
			location=GameObject.Find("/Level4/Dino1/Location");
			Instantiate(stegosaurus,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level4/Dino2/Location");
			Instantiate(brontosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level4/Dino3/Location");
			Instantiate(stegosaurus,location.transform.position,Quaternion.identity);
		}else if(MainMenuHandler.levelSelected==5){
			RenderSettings.skybox=greenLining;
			location=GameObject.Find("/Level5/Dino1/Location");
			Instantiate(brontosaurus,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level5/Dino2/Location");
			Instantiate(spinosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level5/Dino3/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level5/Dino4/Location");
			Instantiate(stegosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level5/Dino5/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level5/Dino6/Location");
			Instantiate(stegosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level5/Dino7/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);
		}else if(MainMenuHandler.levelSelected==6){
			RenderSettings.skybox=greenLining;
			location=GameObject.Find("/Level6/Dino1/Location");
			Instantiate(tiranosaurus,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level6/Dino2/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level6/Dino3/Location");
			Instantiate(tiranosaurus,location.transform.position,Quaternion.identity);
			// The BigDino markers take the ankylosaurus_exp4 and velociraptor prefabs, while the
			// Dino markers take the others.
			location=GameObject.Find("/Level6/BigDino1/Location");
			Instantiate(ankylosaurus_exp4,location.transform.position,Quaternion.identity);
			
		}else if(MainMenuHandler.levelSelected==7){
			RenderSettings.skybox=volcanic;
			location=GameObject.Find("/Level7/Dino1/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level7/Dino2/Location");
			Instantiate(tiranosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level7/Dino3/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level7/Dino4/Location");
			Instantiate(tiranosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level7/BigDino1/Location");
			Instantiate(ankylosaurus_exp4,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level7/BigDino2/Location");
			Instantiate(velociraptor,location.transform.position,Quaternion.identity);
		}else if(MainMenuHandler.levelSelected==8){
			RenderSettings.skybox=volcanic;
			location=GameObject.Find("/Level8/Dino1/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);		
			location=GameObject.Find("/Level8/Dino2/Location");
			Instantiate(carnotaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level8/Dino3/Location");
			Instantiate(brontosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level8/Dino4/Location");
			Instantiate(tiranosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level8/Dino5/Location");
			Instantiate(carnotaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level8/Dino6/Location");
			Instantiate(triceratops,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level8/Dino7/Location");
			Instantiate(tiranosaurus,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level8/BigDino1/Location");
			Instantiate(ankylosaurus_exp4,location.transform.position,Quaternion.identity);
			location=GameObject.Find("/Level8/BigDino2/Location");
			Instantiate(velociraptor,location.transform.position,Quaternion.identity);
		}
	}
}

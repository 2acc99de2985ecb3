/*
 * End-of-level button: the player's first trigger entry shows smoke, plays the press animation and
 * stops the level timer, then ends the level 0.4 s later.
 */
using UnityEngine;

public class ButtonStopScript : MonoBehaviour {
	public Animator myAnimator;
	public MeshRenderer buttonMesh;
	public Material redMaterial;

	private LevelDataScript levelData;
	private bool CanBePushed=true;
	private bool pushed;
    public GameObject goSmoke;

	void Awake(){
		levelData = GameObject.Find ("LevelData").GetComponent<LevelDataScript>();
	}
	void Start () {	
	}
	
	public void ChangeColor(){
		CanBePushed = true;
		buttonMesh.material = redMaterial;
	}
	
	void OnTriggerEnter(Collider other){
		// pushed is never cleared, so the level can end only once per object.
		if(pushed || !CanBePushed){
			return;
		}
		if(other.tag == "Player"){
            goSmoke.SetActive(true);
            pushed = true;
            myAnimator.Play ("button_anim");
            levelData.StopTimer();
            Invoke("LateEnd", 0.4f);
		}
	}

    private void LateEnd()
    {
        levelData.EndLevel();
    }
}

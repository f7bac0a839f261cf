using UnityEngine;

public class FinishTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision col)
    {
        Debug.LogError(col.gameObject.tag);
        // Only Player-tagged objects not named AI_Player complete the level, so the AI bike
        // crossing the line is ignored.
        if (col.gameObject.tag == "Player" && col.gameObject.name != "AI_Player")
        {
            InGameUIManager.Obj.ShowLevelCompletePage();
        }
    }
}

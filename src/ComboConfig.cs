/*
 * A component that holds a public combo name and private strings for a combo's animation, key,
 * label, hit, replay and key-action data.
 */
using UnityEngine;
//输入连招编辑器

public class ComboConfig : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

    public string strComboName = "";
    private string strComboAniName = "";
    private string strComboKeyName = "";
    private string strComboLabel = "";
    private string strComboHit = "";
    private string strReplayJson = "";
    private string strKeyact = "";

    public void OnDecodeCombo()
    {
        
    }
    public void SaveCombo()
    {
        
    }
}

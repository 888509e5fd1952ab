/*
 * On enable, shows GlobalVars.award in the label, but only once a PlayerPrefs key named after this
 * object exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardConfirm : MonoBehaviour {

    public Text t_award;

    void OnEnable() {
        if (PlayerPrefs.HasKey(gameObject.name))
        {
            t_award.text = "+ " + GlobalVars.award.ToString();
        }
    }
}

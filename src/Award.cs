using UnityEngine;
using UnityEngine.UI;

public class Award : MonoBehaviour
{
    public string award_name;
    public int money;

    public Text t_text;

    void OnEnable()
    {
        t_text.text = "+ " + money.ToString();

        // The object name is the saved key, so an award claimed once stays hidden on later visits.
        if (PlayerPrefs.HasKey(gameObject.name))
        {
            gameObject.SetActive(false);
        }
    }

    public void UseAward()
    {
        // Records the amount; the coins are granted when Awards sees the app resume.
        FindObjectOfType<Awards>().to_be_awarded = money;
        GlobalVars.award = money;
        gameObject.SetActive(false);
        PlayerPrefs.SetInt(gameObject.name, 1);
        PlayerPrefs.Save();
    }
}

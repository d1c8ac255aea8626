/*
 * Shows the saved cash with a dollar sign every frame, and shows 520 when no cash has been saved
 * yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class cashCalculate : MonoBehaviour {

    private Text _cashTxt;
	void Start()
    {
        _cashTxt = GetComponent<Text>();
    }
	void Update () 
    {
        _cashTxt.text=PlayerPrefs.GetFloat(Constant._Cash,520).ToString()+" $";
	}
}

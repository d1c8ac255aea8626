using UnityEngine;
using UnityEngine.UI;
public class EnemyHealth : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
     }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Sets the bar fill to the current-to-max ratio. For example, currentHealth 50 and maxHealth
    /// 200 gives a fill of 0.25.
    /// </summary>
    public void showCurrentHealth(float currentHealth, float maxHealth)
    {
        GetComponent<Image>().fillAmount = currentHealth / maxHealth;
    }

}

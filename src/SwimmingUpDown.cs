using Invector.CharacterController.Actions;
using UnityEngine;

public class SwimmingUpDown : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Sets static flags on vSwimming. Nothing in this class ever resets them.
    /// </summary>
    public void swimUp()
    {

        vSwimming.isswimUp = true;

    }

    public void swimDown()
    {

        vSwimming.isswimDown = true;
    }
}

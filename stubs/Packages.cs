// Small working replacements for the character, vehicle, minimap and tween packages these scripts
// call, with the called members only; written from their callers here.
using UnityEngine;
using UnityEngine.UI;

namespace Invector
{
    public class vDamage { }

    public interface vIMeleeFighter { }
}

namespace Invector.ItemManager
{
    public class vItem { }

    public class vItemSlot { }
}

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public float currentHealth = 100f;
    }
}

namespace Invector.CharacterController.Actions
{
    /// <summary>Swimming: while a swim-up or swim-down press is set, the swimmer rises or sinks, then it clears.</summary>
    public class vSwimming : MonoBehaviour
    {
        public static bool isswimUp, isswimDown;
        const float verticalSpeed = 5f;

        void Update()
        {
            float dir = (isswimUp ? 1 : 0) - (isswimDown ? 1 : 0);
            transform.position = transform.position + Vector3.up * (dir * verticalSpeed * Time.deltaTime);
            isswimUp = isswimDown = false;
        }
    }
}

namespace DG.Tweening
{
}

public class vThirdPersonCamera : MonoBehaviour { }

/// <summary>Vehicle camera: follows playerCar from behind while enabled.</summary>
public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    Vector3 offset = new Vector3(0, 3, -6);

    void Update()
    {
        if (playerCar == null) return;
        transform.position = playerCar.position + playerCar.rotation * offset;
        transform.LookAt(playerCar.position);
    }
}

/// <summary>Vehicle: speed in km/h, worked out from how far the car moved in the frame.</summary>
public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    Vector3 lastPosition;

    void Start() => lastPosition = transform.position;

    void Update()
    {
        speed = Time.deltaTime > 0 ? Vector3.Distance(transform.position, lastPosition) / Time.deltaTime * 3.6f : 0f;
        lastPosition = transform.position;
    }
}

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public void HideItem() => enabled = false;
}

/// <summary>Tweens: only the camera fade, an overlay faded from an amount to clear over a time.</summary>
public class iTween : MonoBehaviour
{
    static Image overlay;
    float from, time, elapsed;

    public static GameObject CameraFadeAdd()
    {
        if (overlay == null) overlay = new GameObject("iTween Camera Fade").AddComponent<Image>();
        return overlay.gameObject;
    }

    public static void CameraFadeFrom(float amount, float time)
    {
        iTween fade = CameraFadeAdd().AddComponent<iTween>();
        fade.from = amount;
        fade.time = time;
        overlay.color = new Color(0, 0, 0, amount);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        overlay.color = new Color(0, 0, 0, elapsed >= time ? 0 : from * (1 - elapsed / time));
        if (elapsed >= time) Destroy(this);
    }
}

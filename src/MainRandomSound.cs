/*
 * A one-shot timer: once enabled, it waits intervalTime, then plays sound "000:019" unless one of
 * several other effects is playing, and invokes OnTrigger. It then disables itself until isEnable
 * is set again.
 */
using UnityEngine;

public class MainRandomSound : MonoBehaviour
{
    private bool isRun = false;

    /// <summary>
    /// Assigning either value restarts the count from zero.
    /// </summary>
    public bool isEnable
    {
        set
        {
            currentTime = 0;
            isRun = value;
        }
        get
        {
            return isRun;
        }
    }

    public string soundKey = string.Empty;
    public ED_Void OnTrigger;

    [Tooltip("間格時間")]
    public float intervalTime = 10;

    public float currentTime = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isRun)
        {
            if(currentTime>= intervalTime)
            {
                // Disabling first makes the trigger fire once per enabling.
                isEnable = false;
                // The fallback sound is skipped while any of these effects is still playing, but
                // OnTrigger is invoked either way.
                if (Common.IsPlaySoundEffect("000:013") ||
                  Common.IsPlaySoundEffect("000:014") ||
                  Common.IsPlaySoundEffect("000:020") ||
                  Common.IsPlaySoundEffect("000:021") ||
                  Common.IsPlaySoundEffect("000:022") ||
                  Common.IsPlaySoundEffect("000:023") ||
                  Common.IsPlaySoundEffect("000:024"))
                { }
                else
                {
                    Common.PlaySoundEffect("000:019");
                }
            
                if (OnTrigger != null)
                {
                    OnTrigger();
                }
            }


            // This runs after a trigger in the same frame too, so currentTime ends at one step
            // rather than zero until the next enable.
            currentTime += Time.fixedDeltaTime;
        }
        
    }
}

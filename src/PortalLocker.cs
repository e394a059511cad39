using UnityEngine;

public class PortalLocker : MonoBehaviour
{
    public GameObject portalLocker;
    // Start is called before the first frame update
    void Start()
    {
        portalLocker.active = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Threshold is inclusive; nothing here turns the barrier back on.
        if(gameObject.GetComponent<Status>().hp <= 100)
        {
            portalLocker.active = false;
        }
    }
}

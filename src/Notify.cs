/*
 * Holds a scene-wide instance set in Awake and passes notification scheduling and cancelling by id
 * to LocalNotification; HasPermission always reports true.
 */
using UnityEngine;

public class Notify : MonoBehaviour
{
    public static Notify instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
	
	}

    public bool HasPermission()
    {
        return true;
    }
	public void GetPermission()
    {

    }

    public void ScheduleNotification(int id,float delay,string title, string message)
    {
        // The cast drops the fraction, so a delay of 2.9 becomes 2.
        long notificationDelay = (long)delay;

        LocalNotification.SendNotification(id, notificationDelay, title, message, true, true, true);
    }
    
    public void CancelNotification(int id)
    {
        LocalNotification.CancelNotification(id);
    }

}

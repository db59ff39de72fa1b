// Small working replacement of NGUI's UIEventTrigger and EventDelegate. NGUI's input would call
// OnClick on a touch; here the example's tap command does.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public static UIEventTrigger current;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public void OnClick()
    {
        current = this;
        for (int i = 0; i < onClick.Count; i++) onClick[i].Execute();
        current = null;
    }
}

public class EventDelegate
{
    public delegate void Callback();

    Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public void Execute() => callback();
}

using System;
[System.Serializable]
public class DoorInfo : UnityEngine.MonoBehaviour {
    DoorScript doorScript;
    public virtual  void Start() {
        // Requires a DoorScript on the same GameObject, since OnGUI reads it without checking.
        doorScript = this.gameObject.GetComponent<DoorScript>();
    }
    public virtual  void OnGUI() {
        // OnGUI can run several times per frame, so the row offsets start again from zero on each
        // call.
        int counter = 0;
        int counter2 = 0;
        int counter3 = 0;
        if (doorScript.enter) {
            if (!doorScript.Lock) {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 400, 23), Boo.Lang.Runtime.RuntimeServices.op_Addition("DOOR INFO:  ", this.gameObject.name));
                // Drawn in the same rect as the title, so it underlines that line.
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 400, 23), "_______________________________________________________");
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 20, 400, 20), Boo.Lang.Runtime.RuntimeServices.op_Addition("Door Type:\t\t\t  ", doorScript.DoorType.ToString()));
                if (doorScript.openStyle==OpenStyle.Automatic) {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 40, 400, 20), Boo.Lang.Runtime.RuntimeServices.op_Addition("Open Style:   \t  ", doorScript.openStyle.ToString()));
                }
                else {
                    // The key is only shown for styles other than Automatic.
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 40, 400, 20), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Open Style:   \t  ", doorScript.openStyle.ToString()), "  - press  "), " ( "), doorScript.key), " ) "), "  to open/close the door"));
                };
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 60, 400, 20), Boo.Lang.Runtime.RuntimeServices.op_Addition("Open Direction:   ", doorScript.openDir.ToString()));
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 80, 400, 23), "Trigger Tags:   ");
                // Tag rows are numbered from 1 and placed 20 px apart, starting at y = 100.
                for (int tagIndex = 0; tagIndex < doorScript.tags.Length; tagIndex++) {
                    counter += 20;
                    counter2++;
                    counter3 += 20;
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 80 + counter3, 400, 20), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition((object)counter2, " - "), doorScript.tags[tagIndex].ToString()));
                };
                // Placed below the last tag row at 90 + 20 per tag. With no tags it falls at 90,
                // just under the header.
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 90 + counter, 400, 23), "_______________________________________________________");
            }
            else {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 400, 23), "This door is locked");
            };
        };
    }
    public virtual void Main() { }
}
